/*
 * Tests the menu star counter for Bus levels. Stars saved in PlayerPrefs under ScoreKey are summed
 * per difficulty into one label each under an AnimatedStarDisplay. The constructor registers two
 * Bus levels, so every count is out of six, three per level. Menu builds the score manager and a
 * StarDisplay prefab with title and count labels, then runs a frame so the display creates its
 * labels; ReloadScores rebuilds them after new saves.
 */
using ParkingGame;
using ParkingGame.Levels;
using ParkingGame.Scoring;
using UnityEngine;
using Xunit;

public class StarDisplayTests
{
    public StarDisplayTests()
    {
        Scene.New();
        LevelDataManager levels = Scene.Add<LevelDataManager>("LevelData");
        levels.levelLists = new[] { new LevelDataManager.LevelList { gameMode = GameMode.Bus, levels = new[] { "Bus1", "Bus2" } } };
    }

    private static void SaveStars(GameDifficulty difficulty, string level, int stars)
    {
        // The key takes mode, difficulty, vehicle and level, so each call sets one level's stars
        // for one difficulty.
        PlayerPrefs.SetInt(LevelScoreDataManager.ScoreKey(GameMode.Bus, difficulty, VehicleType.Bus, level), stars);
    }

    private static AnimatedStarDisplay Menu()
    {
        Scene.Add<LevelScoreDataManager>("LevelScores");
        StarDisplay prefab = Scene.Add<StarDisplay>("StarDisplay");
        prefab.titleLabel = Scene.Add<exSpriteFont>("Title", prefab);
        prefab.countLabel = Scene.Add<exSpriteFont>("Count", prefab);
        AnimatedStarDisplay display = Scene.Add<AnimatedStarDisplay>("Stars");
        display.starDisplay = prefab;
        display.gameMode = GameMode.Bus;
        display.vehicleType = VehicleType.Bus;
        EngineHost.Frame(0.1f);
        return display;
    }

    /// <summary>
    /// Finds a child label by its title, or returns null when no child matches.
    /// </summary>
    private static StarDisplay Label(AnimatedStarDisplay display, string title)
    {
        for (int i = 0; i < display.transform.childCount; i++)
        {
            StarDisplay label = display.transform.GetChild(i).GetComponent<StarDisplay>();
            if (label.Title == title)
            {
                return label;
            }
        }
        return null;
    }

    [Fact]
    public void ShowsEachDifficultyWithStarsMostFirstThenFadesToTheNextInRealTime()
    {
        // Kids stars 3 + 2 = 5 show under EASY and Normal's 2 under NORMAL; EASY comes first and
        // is fully opaque, while NORMAL and its label colour are fully transparent.
        SaveStars(GameDifficulty.Normal, "Bus1", 2);
        SaveStars(GameDifficulty.Kids, "Bus1", 3);
        SaveStars(GameDifficulty.Kids, "Bus2", 2);
        AnimatedStarDisplay display = Menu();

        Assert.Equal(2, display.transform.childCount);
        StarDisplay easy = Label(display, "EASY");
        StarDisplay normal = Label(display, "NORMAL");
        Assert.Equal("5/6", easy.countLabel.text);
        Assert.Equal("2/6", normal.countLabel.text);
        Assert.Equal(1f, easy.Opacity);
        Assert.Equal(0f, normal.Opacity);
        Assert.Equal(0f, normal.countLabel.topColor.a);

        // With timeScale at 0, NORMAL is still hidden after 4 s of frames, and by 6 s it has faded
        // in and EASY has faded out, so the fade runs on real time.
        Time.timeScale = 0f;
        Scene.Run(4f);
        Assert.Equal(0f, normal.Opacity);
        Scene.Run(2f);
        Assert.Equal(1f, normal.Opacity);
        Assert.Equal(0f, easy.Opacity);
    }

    [Fact]
    public void NoSavedStarsShowASingleNormalZero()
    {
        // With nothing saved, a single NORMAL label shows 0/6 and is still opaque after 6 s.
        AnimatedStarDisplay display = Menu();

        Assert.Equal(1, display.transform.childCount);
        StarDisplay normal = Label(display, "NORMAL");
        Assert.Equal("0/6", normal.countLabel.text);
        Scene.Run(6f);
        Assert.Equal(1f, normal.Opacity);
    }

    [Fact]
    public void AReloadAfterNewStarsUpdatesTheCounts()
    {
        SaveStars(GameDifficulty.Normal, "Bus1", 1);
        SaveStars(GameDifficulty.Fun, "Bus1", 3);
        AnimatedStarDisplay display = Menu();

        // After ReloadScores, Normal's 1 + 3 shows as 4/6, and Fun's 3 as 3/6 under FUN.
        SaveStars(GameDifficulty.Normal, "Bus2", 3);
        LevelScoreDataManager.Instance.ReloadScores();

        Assert.Equal(2, display.transform.childCount);
        Assert.Equal("4/6", Label(display, "NORMAL").countLabel.text);
        Assert.Equal("3/6", Label(display, "FUN").countLabel.text);
    }

    [Fact]
    public void AReloadAddsALabelForANewDifficultyAndDropsOnesWithoutStars()
    {
        SaveStars(GameDifficulty.Normal, "Bus1", 1);
        SaveStars(GameDifficulty.Kids, "Bus1", 3);
        AnimatedStarDisplay display = Menu();
        Scene.Run(6f);

        // A Fun save adds a third label; clearing all prefs leaves only NORMAL at 0/6, and running
        // on afterwards must cope with the dropped labels.
        SaveStars(GameDifficulty.Fun, "Bus1", 2);
        LevelScoreDataManager.Instance.ReloadScores();
        Assert.Equal(3, display.transform.childCount);
        Assert.Equal("2/6", Label(display, "FUN").countLabel.text);

        PlayerPrefs.DeleteAll();
        LevelScoreDataManager.Instance.ReloadScores();
        Assert.Equal(1, display.transform.childCount);
        Assert.Equal("0/6", Label(display, "NORMAL").countLabel.text);
        Scene.Run(4f);
    }

    [Fact]
    public void AReloadAfterTheMenuIsDestroyedLeavesItAlone()
    {
        AnimatedStarDisplay display = Menu();
        // A reload after the menu's object is destroyed must not throw; finishing is the whole
        // check.
        Object.Destroy(display.gameObject);

        LevelScoreDataManager.Instance.ReloadScores();
    }
}
