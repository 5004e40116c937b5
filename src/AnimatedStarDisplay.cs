using IAP;
using ParkingGame;
using ParkingGame.Levels;
using ParkingGame.Scoring;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

// Displays all scores for each difficulty of
// the current game mode and vehicle, with a
// fading transition between them. Used on
// main menu.

public class AnimatedStarDisplay : MonoBehaviour
{
    // Reference to a prefab containing a star display.
    public StarDisplay starDisplay;
    // The game mode to display star scores for.
    public GameMode gameMode;
    // The vehicle type to display star scores for.
    public VehicleType vehicleType;
    // All of the star displays created by this component.
    private StarDisplay[] starLabels;

    // These variables control the animation's timing.
    private float animationTime = 1f;
    private float displayTime = 3f;

    // The number of stars for each level.
    private int starsPerLevel = 3;
    
    // Maps game difficulty enum values onto UI labels.
    private Dictionary<GameDifficulty, string> difficultyDisplayName = new Dictionary<GameDifficulty, string>
    {
        { GameDifficulty.Normal,"Normal" },
        { GameDifficulty.Fun,   "Fun" },
        { GameDifficulty.Kids,  "Easy" },
        { GameDifficulty.Baby,  "Invincible" }
    };
    
    // Initializes the star labels and start the score fading animation.
    private void Start()
    {
        // Removing the handler first keeps InitStarLables registered only once on the reload
        // event.
        LevelScoreDataManager.Instance.ScoreReloadHandler -= InitStarLables;
        LevelScoreDataManager.Instance.ScoreReloadHandler += InitStarLables;
        InitStarLables();
        if (starLabels != null)
        {
            // Most stars first. OrderBy is stable, so equal counts keep their dictionary order.
            starLabels = starLabels.OrderBy(x => -x.StarCount).ToArray();

            // A single label stays visible and is never animated.
            if (starLabels.Length > 1)
            {
                // Initially hide all star displays except the first.
                for (int i = 1; i < starLabels.Length; i++)
                    starLabels[i].Opacity = 0;

                // Start animating.
                StartCoroutine(AnimateStars());
            }
        }
    }


    // Leaves the reload event, so a later reload doesn't reach this destroyed component.
    private void OnDestroy()
    {
        if (LevelScoreDataManager.Instance != null)
            LevelScoreDataManager.Instance.ScoreReloadHandler -= InitStarLables;
    }

    // Initializes the star label components based on
    // the current scores.
    public void InitStarLables()
    {
        Dictionary<GameDifficulty, int> starCounts = new Dictionary<GameDifficulty, int>();
        foreach (GameDifficulty diff in System.Enum.GetValues(typeof(GameDifficulty)))
        {
            int stars = StoreManager.Instance.GetCurrentStarCount(gameMode, diff, vehicleType);
            if (stars > 0)
                starCounts[diff] = stars;
        }

        // When no difficulty has stars, a single Normal label showing zero is still displayed, so
        // there is always at least one label.
        if (starCounts.Count == 0)
            starCounts[GameDifficulty.Normal] = 0;

        if (starCounts.Count > 0)
        {
            // The array follows the count of difficulties. Later reloads reuse the existing
            // displays and destroy the ones no longer needed.
            for (int j = starCounts.Count; starLabels != null && j < starLabels.Length; j++)
                Destroy(starLabels[j].gameObject);
            System.Array.Resize(ref starLabels, starCounts.Count);

            int i = 0;
            foreach (KeyValuePair<GameDifficulty, int> diff in starCounts)
            {
                // We create the display objects as needed here.
                if (starLabels[i] == null)
                {
                    starLabels[i] = Instantiate(starDisplay);
                }
                // Every label takes the prefab's local position and scale, so all of them stack on
                // the same spot and only opacity tells them apart.
                starLabels[i].transform.parent        = transform;
                starLabels[i].transform.localPosition = starDisplay.transform.localPosition;
                starLabels[i].transform.localScale    = starDisplay.transform.localScale;

                string name;
                if (!difficultyDisplayName.TryGetValue(diff.Key, out name))
                    name = diff.Key.ToString();
                starLabels[i].Title = name.ToUpper();
                starLabels[i].StarCount = diff.Value;
                // Maximum possible star count.
                starLabels[i].StarMax = LevelDataManager.Instance.GetLevelList(gameMode).Length * starsPerLevel;
                i++;
            }
        }

        // Disable the prefab if we shifted objects to
        // another location. It'll get destroyed along
        // with this component, which is why we hold a
        // reference to it.
        starDisplay.gameObject.SetActive(false);
    }

    // The score animation loop.
    private IEnumerator AnimateStars()
    {
        // Show the more important forst star first for a little bit.
        yield return StartCoroutine(Util.WaitForSecondsRealTime(displayTime/2));

        int index = 0;
        while (true)
        {
            // Wait a bit so we can read any label.
            yield return StartCoroutine(Util.WaitForSecondsRealTime(displayTime));
            // A reload may have left fewer labels.
            index %= starLabels.Length;
            // Fade out current score, fade in next score.
            StartCoroutine(ChangeOpacity(starLabels[index], 0, animationTime));
            // The fade-out runs alongside this fade-in, and only the fade-in is awaited.
            yield return StartCoroutine(ChangeOpacity(starLabels[GetNextIndex(index)], 1, animationTime));
            index = GetNextIndex(index);
        }
    }

    private int GetNextIndex(int index)
    {
        // Wraps around, so with 3 labels index 2 is followed by 0.
        return (index + 1) % starLabels.Length;
    }

    // Animates the opacity change in a star label.
    private IEnumerator ChangeOpacity(StarDisplay display, float to, float time)
    {
        // Real time keeps the fade running even when Time.timeScale is 0.
        float elapsedTime = 0, startTime = Time.realtimeSinceStartup;
        while (elapsedTime < time)
        {
            // Lerping from the current opacity eases the change, because the start value moves
            // closer to the target every frame.
            display.Opacity = Mathf.Lerp(display.Opacity, to, elapsedTime / time);
            elapsedTime = Time.realtimeSinceStartup - startTime;
            yield return 0;
        }

        // The loop exits before t reaches 1, so this sets the exact final value.
        display.Opacity = to;
    }
}
