/*
 * Tests smaller game parts one at a time inside a started level: the Timer component, the
 * held-button inputs, camera cycling, spline cleanup, the door with its hint and tip, and the
 * PlayerPrefs helpers for bools and progress. Objects the scene lacks are built with Scenes.Make,
 * and their fields are set with Scenes.Set.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class PartsTests
{
    [Fact]
    public void TheLevelTimerCountsDownInMinutesAndSecondsAndEndsTheLevelAtZero()
    {
        Play.StartLevel(1);
        GameObject clock = Scenes.Make("Clock", null, default, typeof(Text), typeof(Timer));
        // The new clock's Text is handed to its Timer through Scenes.Set before the count starts
        // at 62.
        Scenes.Set(clock.GetComponent<Timer>(), "timerText", clock.GetComponent<Text>());
        clock.GetComponent<Timer>().LevelTimer = 62;
        Play.Do("wait 2.05");
        Assert.Equal("01:01", Play.Text("Clock"));

        // The clock reads 00:00 by 8.15 s with no result yet; the loss and its reason follow
        // within another 1.2 s, and the clock stays at 00:00.
        Play.Do("wait 6.1");
        Assert.Equal("00:00", Play.Text("Clock"));
        Assert.Null(Play.Game.gameStatus);

        Play.Do("wait 1.2");
        Assert.Equal("your time is up", Play.Text("ReasonText"));
        Assert.True(Play.Shown("LevelFail"));
        Assert.Equal("00:00", Play.Text("Clock"));
    }

    [Fact]
    public void TheMobileControlsInputRisesWhileHeldAndFallsWhenReleased()
    {
        Play.StartLevel(1);
        var button = Play.Get<ButtonUIController>("AccelButton");
        var bike = Play.Get<BikeMobileControl>("CarControls");
        Play.Do("down AccelButton", "call CarControls OnAccelPressedDown", "call CarControls OnRightPressedDown", "wait 0.1");
        // The asserts fix the rates: the button input moves 0.5 each 0.1 s, holds at 1 and falls
        // back the same way on release; the bike input rises 0.2 in the first 0.1 s and may
        // overshoot 1 by up to 0.05.
        Assert.Equal(0.5f, button.GetInput, 3);
        Assert.Equal(0.2f, bike.BikeInput, 3);
        Assert.Equal(0.2f, bike.BikeSteerInput, 3);

        Play.Do("wait 0.5");
        Assert.Equal(1, button.GetInput);
        Assert.InRange(bike.BikeInput, 1, 1.05f);

        Play.Do("up AccelButton", "call CarControls OnAccelPressedUp", "call CarControls OnRightPressedUp", "call CarControls OnLeftPressedDown", "wait 0.1");
        Assert.Equal(0.5f, button.GetInput, 3);
        Assert.Equal(0.5f, bike.BikeInput, 2);
        Assert.True(bike.BikeSteerInput < 1);

        Play.Do("call CarControls OnLeftPressedUp", "call CarControls OnReversePressedDown", "wait 0.4");
        Assert.Equal(0, button.GetInput);
        Assert.Equal(0, bike.BikeSteerInput);
        Assert.True(bike.BikeInput < 0);
    }

    [Fact]
    public void CCyclesTheCameras()
    {
        Play.StartLevel(1);
        Play.Do("key C");
        Assert.False(Play.Get<Camera>("MainCamera").enabled);
        Assert.True(Play.Get<Camera>("TopCamera").enabled);

        Play.Do("key C");
        Assert.True(Play.Get<Camera>("MainCamera").enabled);
        Assert.False(Play.Get<Camera>("TopCamera").enabled);
    }

    [Fact]
    public void OnlyTheCurrentLevelsSplineStays()
    {
        Play.StartLevel(1);
        Play.Do("wait 0.6");
        Assert.NotNull(Play.Find("Spline1"));
        Assert.Null(Play.Find("Spline2"));
    }

    [Fact]
    public void TheDoorOpensAndClosesTheHintSlidesFadesHidesAndResetsAndTheTipHidesItself()
    {
        Play.StartLevel(1);
        Play.Do("call Door DoorOpen", "wait 1");
        // One second into DoorOpen the door is between 1 and 2.99 along z, still moving, while the
        // hint slides up and fades.
        Assert.InRange(Play.Find("Door").transform.localPosition.z, 1, 2.99f);
        Assert.True(Play.Get<RectTransform>("Hint").anchoredPosition.y > 0);
        Assert.True(Play.Get<Image>("Hint").color.a < 1);
        Assert.True(Play.Shown("Tip"));

        Play.Do("wait 2.1", "call Door DoorClose", "wait 2.1");
        Assert.Equal(0, Play.Find("Door").transform.localPosition.z, 3);
        Assert.False(Play.Shown("Hint") || Play.Shown("Tip"));
        // Once hidden, the hint is put back at y 0 with alpha 0.
        Assert.Equal(0, Play.Get<RectTransform>("Hint").anchoredPosition.y);
        Assert.Equal(0, Play.Get<Image>("Hint").color.a);
    }

    [Fact]
    public void StoredBoolsReadTheirDefaultsUntilSet()
    {
        PlayerPrefs.DeleteAll();
        Assert.False(PlayerPrefsBool.GetBool("flag"));
        Assert.True(PlayerPrefsBool.GetBool("flag", true));

        PlayerPrefsBool.SetBool("flag", false);
        Assert.False(PlayerPrefsBool.GetBool("flag", true));
        PlayerPrefsBool.SetBool("flag", true);
        Assert.True(PlayerPrefsBool.GetBool("flag"));
    }

    [Fact]
    public void ProgressIsSavedAndLoadedWithTheFirstLevelUnlockedByDefault()
    {
        PlayerPrefs.DeleteAll();
        GameDataHelper.LoadProgress();
        Assert.Equal(1, GameSaveData.Instance.unlockLevel);
        Assert.Equal(0, GameSaveData.Instance.Stars);

        GameSaveData.Instance.unlockLevel = 4;
        GameSaveData.Instance.Stars = 7;
        // SaveProgress also writes the unlock level under LEVEL_COUNTER_TO_UNLOCK, the key that
        // level selection reads for its locks.
        GameDataHelper.SaveProgress();
        GameSaveData.Instance.unlockLevel = 1;
        GameSaveData.Instance.Stars = 0;
        GameDataHelper.LoadProgress();
        Assert.Equal(4, GameSaveData.Instance.unlockLevel);
        Assert.Equal(7, GameSaveData.Instance.Stars);
        Assert.Equal(4, PlayerPrefs.GetInt(AppConstants.LEVEL_COUNTER_TO_UNLOCK));
    }
}
