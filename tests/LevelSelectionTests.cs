/*
 * Opens the level selection scene through fresh launches. It checks level locks, paging between
 * the two groups of level buttons, the back key and button, the loading of a chosen level, and the
 * order of interstitial ad calls written to the log.
 */
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class LevelSelectionTests
{
    [Fact]
    public void LevelsPastTheSavedUnlockAreLockedFromTheFirstVisitOfALaunch()
    {
        Play.Launch("LevelSelection");
        Assert.True(Play.Get<Button>("Level1").interactable);
        Assert.False(Play.Shown("Lock1"));
        Assert.False(Play.Get<Button>("Level2").interactable);
        Assert.True(Play.Find("Lock2").activeSelf);

        // Unlocked relaunches with the saved unlock level at 2, so the second button becomes
        // interactable and its lock hides.
        Play.Unlocked(2);
        Assert.True(Play.Get<Button>("Level2").interactable);
        Assert.False(Play.Find("Lock2").activeSelf);
    }

    [Fact]
    public void NavigationPagesBetweenTheGroupsAndBackGoesToTheMainMenu()
    {
        Play.Launch("LevelSelection");
        Assert.False(Play.Shown("GroupTwo") || Play.Shown("LeftNav"));

        Play.Do("click RightNav");
        Assert.True(Play.Shown("GroupTwo") && Play.Shown("LeftNav"));
        Assert.False(Play.Shown("GroupOne") || Play.Shown("RightNav"));

        Play.Do("click LeftNav");
        Assert.True(Play.Shown("GroupOne") && Play.Shown("RightNav"));
        Assert.False(Play.Shown("GroupTwo") || Play.Shown("LeftNav"));

        Play.Do("click Back", "wait 0.02");
        Assert.Equal("MainMenu", SceneManager.GetActiveScene().name);
    }

    [Theory]
    [InlineData("LinuxPlayer", "LevelSelection")]
    [InlineData("Android", "MainMenu")]
    public void TheBackKeyLeavesOnlyOnPhones(string platform, string scene)
    {
        Play.Launch("LevelSelection", "platform " + platform, "key Escape", "wait 0.02");
        Assert.Equal(scene, SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void PickingALevelFillsTheLoadingBarAndOpensThatLevel()
    {
        Play.Launch("LevelSelection", "click Level1");
        Assert.True(Play.Shown("LoadingBG"));

        // Loading spans two 0.02 s waits: the bar fills first while the scene is still
        // LevelSelection, and GamePlay is active only after the second.
        Play.Do("wait 0.02");
        Assert.Equal(1, Play.Get<Image>("LoadingSlider").fillAmount);
        Assert.Equal("LevelSelection", SceneManager.GetActiveScene().name);

        Play.Do("wait 0.02");
        Assert.Equal("GamePlay", SceneManager.GetActiveScene().name);
        Assert.Equal(1, Play.Game.currentLevel);
        Assert.Equal(GAMESTATE.GAMEPLAYSTART_STATE, Play.Game.gamestate);
    }

    [Fact]
    public void AnInterstitialIsRequestedBeforeASceneChangeAndShownAtPauseLevelEndAndLevelSelection()
    {
        Play.Launch("LevelSelection", "click Level1", "wait 0.1", "click PauseButton", "click Resume");
        Play.Do("move Car -20 0 0", "wait 1.2", "click Retry", "wait 0.1", "move Car -20 0 0", "wait 1.2");
        Play.Do("click Menu", "wait 0.02", "scene LevelSelection");
        // Read against the steps: opening level selection finds no ad ready, Level1 requests one,
        // pause shows it, the first loss finds none, Retry requests, the second loss shows, Menu
        // requests and reopening level selection shows.
        Assert.Equal(new[]
        {
            "no interstitial ready", "interstitial requested", "interstitial shown", "no interstitial ready",
            "interstitial requested", "interstitial shown", "interstitial requested", "interstitial shown",
        }, Regex.Matches(Play.Log.ToString(), "Ads: (.*)\n").Select(m => m.Groups[1].Value));
    }
}
