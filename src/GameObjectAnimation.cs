using System.Collections;
using UnityEngine;

/// <summary>
/// Hides its object by scaling it down to nothing over animationTime; played in reverse it shows it again.
/// </summary>
public class GameObjectAnimation : MonoBehaviour
{
    public float animationTime = 0.4f;

    private Vector3 shownScale;
    // 0 shown, 1 hidden.
    private float hidden = 0f;
    private IEnumerator running;

    void Awake()
    {
        shownScale = transform.localScale;
    }

    public void Play()
    {
        Animate(1f);
    }

    public void PlayReverse()
    {
        Animate(0f);
    }

    private void Animate(float to)
    {
        if (running != null)
        {
            StopCoroutine(running);
        }
        running = AnimateTo(to);
        StartCoroutine(running);
    }

    private IEnumerator AnimateTo(float to)
    {
        float from = hidden, elapsedTime = 0f;
        while (elapsedTime < animationTime)
        {
            yield return null;
            elapsedTime += Time.deltaTime;
            hidden = Mathf.Lerp(from, to, elapsedTime / animationTime);
            transform.localScale = shownScale * (1f - hidden);
        }
    }
}
