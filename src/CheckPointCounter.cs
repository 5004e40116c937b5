/*
 * Shows short on-screen messages through a sprite font that can stay, blink or hide after a delay.
 * Start sets the shared static instance, caches the font's animation and subscribes to the game
 * restart and level-loaded events, which both clear the message through Restart. Each SetMessage
 * overload re-enables the font and stops any running blink and hide coroutines before applying
 * colors and text, so at most one of each runs at a time. The timed overloads then start a
 * coroutine that plays the hide animation and disables the font, and the interval overload starts
 * one that toggles the text on and off.
 */
using UnityEngine;
using System.Collections;
using ParkingGame;

public class CheckPointCounter : MonoBehaviour 
{
	/// <summary>
	/// Only the first CheckPointCounter to run Start sets this; later instances leave it pointing
	/// at the first.
	/// </summary>
	public static CheckPointCounter instance = null;
	public exSpriteFont font;
	GameObjectAnimation fontAnim;
    /// <summary>
    /// Both coroutine fields keep the IEnumerator that was started, because StopCoroutine needs
    /// that same object to stop it.
    /// </summary>
    IEnumerator turnOffCoroutine;
    IEnumerator blinkCoroutine;

	void Start () 
	{
		if(instance == null)
        {
			instance = this;
		}
		if(font == null)
		{
			font = GetComponent<exSpriteFont>();	
		}
		if (ParkingGame.Gameplay.GameManager.Instance != null)
        {
            ParkingGame.Gameplay.GameManager.Instance.GameRestart += HandleGameRestart;
            ParkingGame.Gameplay.GameManager.Instance.LevelLoaded += HandleLevelLoaded;
        }
		// fontAnim may be null; SetFontActive, PlayShowUp and WaitForDeactivation all check it
		// before use.
		fontAnim = font.GetComponent<GameObjectAnimation>();
	}

    private void OnDestroy()
    {
        if (ParkingGame.Gameplay.GameManager.Instance != null)
        {
            ParkingGame.Gameplay.GameManager.Instance.GameRestart -= HandleGameRestart;
            ParkingGame.Gameplay.GameManager.Instance.LevelLoaded -= HandleLevelLoaded;
        }
    }

    public void HandleGameRestart()
    {
        Restart();
    }
    public void HandleLevelLoaded()
    {
        Restart();
    }
    

	/// <summary>
	/// Clears the text and cancels the pending fade and any blink.
	/// </summary>
	public void Restart()
	{
		// Enabling the font also replays the show-up animation when one exists.
		SetFontActive(true);
		font.text = string.Empty;
		TurnOffBlinkCoroutine();

		if (turnOffCoroutine != null)
        {
			StopCoroutine(turnOffCoroutine);
		}
		turnOffCoroutine = null;
	}

	public void SetFontActive(bool enabled)
	{
		font.enabled = enabled;
		// Unity's object-to-bool check also treats a destroyed animation component as absent; the
		// animation plays only when enabling, never when disabling.
		if(fontAnim && enabled)
        {
			PlayShowUp();
		}
	}

	public bool GetFontActive()
	{
		return font.enabled;
	}

	public void SetColors(Color top, Color bottom)
	{
		font.topColor = top;
		font.botColor = bottom;
	}

	public void SetColor(Color targetColor)
	{
		SetColors(targetColor,targetColor);
	}

	public void SetText(string Text)
	{
		font.text = Text;
	}

	public string GetText()
	{
		return font.text;
	}

	public void SetMessage(Color top, Color bottom, string text)
	{
        if (!GetFontActive())
        {
            SetFontActive(true);
        }
        TurnOffBlinkCoroutine();
        TurnOffTurnOffCoroutine();
		SetColors(top,bottom);
		SetText(text);
	}

	public void SetMessage(Color top, Color bottom, string text, float time)
	{
        TurnOffBlinkCoroutine();
        if (!GetFontActive())
        {
            SetFontActive(true);
        }
		SetColors(top,bottom);
		SetText(text);
        TurnOffTurnOffCoroutine();
		turnOffCoroutine = WaitForDeactivation(time);
		StartCoroutine(turnOffCoroutine);

	}

	public void SetMessage(Color targetColor, string text)
	{
        TurnOffBlinkCoroutine();
        if (!GetFontActive())
        {
            SetFontActive(true);
        }
        TurnOffTurnOffCoroutine();
		SetColor(targetColor);
		SetText(text);
	}

	/// <summary>
	/// Argument order picks the behaviour: (Color, float, string) blinks, while (Color, string,
	/// float) hides after the delay.
	/// </summary>
	public void SetMessage(Color targetColor, float intervalTime, string text)
	{
        TurnOffBlinkCoroutine();
        if (!GetFontActive())
        {
            SetFontActive(true);
        }
        SetColor(targetColor);
		SetText(text);
        TurnOffTurnOffCoroutine();
		blinkCoroutine = BlinkText(intervalTime, text);
		StartCoroutine(blinkCoroutine);
	}
	
    public void SetMessage(Color targetColor, string text, float time)
    {
        TurnOffBlinkCoroutine();
        if (!GetFontActive())
        {
            SetFontActive(true);
        }
        SetColor(targetColor);
        SetText(text);
        TurnOffTurnOffCoroutine();
		turnOffCoroutine = WaitForDeactivation(time);
		StartCoroutine(turnOffCoroutine);
	}

	void PlayShowUp()
	{
		if(fontAnim != null)
		{
			// Reverse playback shows the font; WaitForDeactivation plays the same animation
			// forward to hide it.
			fontAnim.PlayReverse();
		}
	}

    void TurnOffBlinkCoroutine()
    {
        if (blinkCoroutine != null)
        {
            StopCoroutine(blinkCoroutine);
        }
        blinkCoroutine = null;
    }

    void TurnOffTurnOffCoroutine()
    {
        if (turnOffCoroutine != null)
        {
            StopCoroutine(turnOffCoroutine);
        }
        turnOffCoroutine = null;
    }
	
   
    /// <summary>
    /// Starts visible and flips after every interval until stopped; with interval 0.5 the text
    /// clears at 0.5 s, returns at 1.0 s, clears at 1.5 s.
    /// </summary>
    IEnumerator BlinkText(float interval, string text)
    {
		bool active = true;
		while(true)
		{
			yield return new WaitForSeconds(interval);
			active = !active;
			if(active)
			{
				font.text = text;
			}
			else
			{
				font.text = string.Empty;
			}		
		}
    }


	IEnumerator WaitForDeactivation(float time)
    {
        yield return new WaitForSeconds(time);
		if(fontAnim != null)
		{
			fontAnim.Play();
			// Waits three quarters of the animation before disabling; animationTime 0.8 gives 0.8
			// - 0.2 = 0.6 s.
			yield return new WaitForSeconds(fontAnim.animationTime - fontAnim.animationTime/4);
		}
		SetFontActive(false);
    }

}
