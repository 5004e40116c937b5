/*
 * Checks the ad managers' message handlers, the logger's debug switch and the rate dialog's stars
 * in a fresh scene that the constructor builds before each test. Console output is captured
 * through Scene.Output, so log lines, toasts and opened URLs are checked as printed text.
 * UseParameters writes a parameters file and points PM_PARAMETERS_FILE at it before the logger
 * reads its configuration, and DebugLogShows checks whether a PMLogger.Log call prints. The one
 * test that turns PMLogger.DEBUG off sets it back in a finally block, because the static value
 * stays in place for the tests that follow.
 */
using System;
using System.Collections.Generic;
using System.IO;
using PM;
using PM.RateThisApp;
using PM.Utils;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

public class AdsLoggingTests
{
    /// <summary>
    /// xUnit makes a new instance for each test, so Scene.New clears the scene, saved prefs and the
    /// cleared singletons before every test.
    /// </summary>
    public AdsLoggingTests()
    {
        Scene.New();
    }

    /// <summary>
    /// A null argument clears the variable, so the logger finds no parameters file; any other text
    /// goes into a new temp file whose path is published.
    /// </summary>
    private static void UseParameters(string lines)
    {
        string path = null;
        if (lines != null)
        {
            path = Path.GetTempFileName();
            File.WriteAllText(path, lines);
        }
        Environment.SetEnvironmentVariable("PM_PARAMETERS_FILE", path);
    }

    /// <summary>
    /// True when a debug-level line reaches the console, found by capturing output around a single
    /// Log call.
    /// </summary>
    private static bool DebugLogShows()
    {
        return Scene.Output(() => PMLogger.Log("probe")).Contains("probe");
    }

    [Fact]
    public void SdkMessagesRaiseTheirEventsAndLogWhenDebugIsSet()
    {
        // ForceDebugLog turns debug logging on even after PM_DEBUG_ON=FALSE, as the load test
        // shows, so the tapped handler's log line appears in the captured output.
        LoggerInitializer.ForceDebugLog();
        AOLManager manager = Scene.Add<AOLManager>("AOLManager");
        List<string> raised = new List<string>();
        manager.AOLInterstitialAdDidDisplayEvent += () => raised.Add("interstitial displayed");
        manager.AOLInterstitialAdTappedEvent += () => raised.Add("interstitial tapped");
        manager.AOLBannerClosedEvent += () => raised.Add("banner closed");
        manager.AOLVideoEndEvent += () => raised.Add("video ended");

        // SendMessage calls each handler by its method name; every handler must raise its own
        // event, in the order the messages are sent.
        string output = Scene.Output(() =>
        {
            manager.gameObject.SendMessage("InterstitialAdDidDisplay", "");
            manager.gameObject.SendMessage("InterstitialAdTapped", "");
            manager.gameObject.SendMessage("InlineAdClosed", "");
            manager.gameObject.SendMessage("VideoAdDidDismiss", "");
        });
        Assert.Equal(new[] { "interstitial displayed", "interstitial tapped", "banner closed", "video ended" }, raised);
        Assert.Contains("AOLManager : Interstitial Ad Tapped", output);

        // With DEBUG off the handler must still raise its event, taking the count from four to
        // five, but print nothing.
        PMLogger.DEBUG = false;
        try
        {
            Assert.Equal("", Scene.Output(() => manager.gameObject.SendMessage("InterstitialAdTapped", "")));
            Assert.Equal(5, raised.Count);
        }
        finally
        {
            // Put back whether or not an assertion failed, so later tests start from the same
            // logger state.
            PMLogger.DEBUG = PMVersion.IsDevelopment;
        }
    }

    [Fact]
    public void AdBuddizListenerCachesOnEachEnableAndToastsAFailedLoadsCause()
    {
        // Disabling and then re-enabling the listener must print the caching line once per enable,
        // and a failToLoadAd message must toast its argument.
        GameObject listenerObject = new GameObject("AdBuddiz");
        string output = Scene.Output(() =>
        {
            AdBuddizListener listener = listenerObject.AddComponent<AdBuddizListener>();
            listener.enabled = false;
            listener.enabled = true;
            listenerObject.SendMessage("failToLoadAd", "NO_NETWORK");
        });
        // Splitting on the phrase and subtracting one counts how often it appears: two appearances
        // give three pieces.
        Assert.Equal(2, output.Split("caching ads").Length - 1);
        Assert.Contains("AdBuddiz toast: NO_NETWORK", output);
    }

    [Fact]
    public void LoggerSetUpAtLoadHidesDebugUnlessForced()
    {
        // A file that sets the flag to FALSE, followed by a full assembly load, leaves debug
        // logging off; ForceDebugLog then overrides that in both directions.
        UseParameters("PM_DEBUG_ON=FALSE\n");
        EngineHost.Load(typeof(AOLManager).Assembly);
        Assert.False(DebugLogShows());

        LoggerInitializer.ForceDebugLog();
        Assert.True(DebugLogShows());

        LoggerInitializer.ForceDebugLog(false);
        Assert.False(DebugLogShows());
    }

    /// <summary>
    /// Without a parameters file debug logging stays on; with one, the value is compared
    /// case-sensitively, so only upper-case TRUE turns it on.
    /// </summary>
    [Theory]
    [InlineData(null, true)]
    [InlineData("PM_DEBUG_ON=TRUE\n", true)]
    [InlineData("PM_DEBUG_ON=true\n", false)]
    public void DebugLogShowsWithoutParametersOrWithExactlyTrue(string parameters, bool shows)
    {
        UseParameters(parameters);
        LoggerInitializer.InitializeLoggerConfig();
        Assert.Equal(shows, DebugLogShows());
    }

    /// <summary>
    /// Builds a rate dialog with five Image stars as its children, each with a PMRTAStar that
    /// points back to the dialog and holds its number, from 1 to 5.
    /// </summary>
    private static PMRTAStar[] RateDialog()
    {
        PMRTA dialog = Scene.Add<PMRTA>("RateThisApp");
        dialog.storeUrl = "market://details?id=game";
        dialog.stars = new Image[5];
        PMRTAStar[] stars = new PMRTAStar[5];
        for (int i = 0; i < 5; i++)
        {
            dialog.stars[i] = Scene.Add<Image>("Star" + (i + 1), dialog);
            stars[i] = dialog.stars[i].gameObject.AddComponent<PMRTAStar>();
            stars[i].RTA = dialog;
            stars[i].starNo = (byte)(i + 1);
        }
        return stars;
    }

    [Fact]
    public void HoveringAStarLightsUpToItAndReleasingRatesWithIt()
    {
        PMRTAStar[] stars = RateDialog();
        PMRTA dialog = stars[0].RTA;
        // Hovering star 4 (index 3) lights it and leaves star 5 dim; releasing on it prints the
        // store URL being opened and hides the dialog.
        stars[3].OnPointerEnter(new PointerEventData());
        Assert.Equal(dialog.litColor, dialog.stars[3].color);
        Assert.Equal(dialog.dimColor, dialog.stars[4].color);

        string output = Scene.Output(() => stars[3].OnPointerUp(new PointerEventData()));
        Assert.Contains("Application.OpenURL: market://details?id=game", output);
        Assert.False(dialog.gameObject.activeSelf);
    }

    [Fact]
    public void ReleasingAfterLeavingTheStarsDoesNotRate()
    {
        PMRTAStar[] stars = RateDialog();
        // Leaving the star dims the stars again, so a release after that must not rate, and the
        // dialog stays active.
        stars[4].OnPointerEnter(new PointerEventData());
        stars[4].OnPointerExit(new PointerEventData());
        Assert.Equal(stars[0].RTA.dimColor, stars[0].RTA.stars[0].color);

        stars[4].OnPointerUp(new PointerEventData());
        Assert.True(stars[0].RTA.gameObject.activeSelf);
    }

    [Fact]
    public void ARatingBelowTheThresholdClosesWithoutTheStore()
    {
        // A three-star release closes the dialog without opening the store, while four stars open
        // it, so the cut-off lies between three and four.
        PMRTAStar[] stars = RateDialog();
        stars[2].OnPointerEnter(new PointerEventData());
        string output = Scene.Output(() => stars[2].OnPointerUp(new PointerEventData()));
        Assert.DoesNotContain("OpenURL", output);
        Assert.False(stars[0].RTA.gameObject.activeSelf);
    }
}
