/*
 * Checks the main menu scene from fresh launches: what the first launch records in PlayerPrefs,
 * the sound toggle, the choice of control scheme, the more-games store links for each platform,
 * and the turning skybox.
 */
using UnityEngine;
using Xunit;

public class MainMenuTests
{
    [Fact]
    public void FirstLaunchRecordsTheFlagAndTheFirstLevelAndALaterLaunchChangesNothing()
    {
        Play.Launch("MainMenu");
        Assert.True(PlayerPrefsBool.GetBool(AppConstants.IS_FIRST_TIME));
        Assert.Equal(1, PlayerPrefs.GetInt(AppConstants.LEVEL_COUNTER_TO_UNLOCK));

        PlayerPrefs.SetInt(AppConstants.LEVEL_COUNTER_TO_UNLOCK, 3);
        // Reopening the scene once the first-launch flag is set must not reset the unlock counter.
        Play.Do("scene MainMenu");
        Assert.Equal(3, PlayerPrefs.GetInt(AppConstants.LEVEL_COUNTER_TO_UNLOCK));
    }

    [Fact]
    public void SoundButtonTurnsTheGamesAudioOffAndOnWithItsIcon()
    {
        Play.Launch("MainMenu", "click SoundButton");
        Assert.True(AudioListener.pause);
        Assert.Equal("SoundOff", Play.Get<UnityEngine.UI.Image>("SoundButton").sprite.name);

        Play.Do("click SoundButton");
        Assert.False(AudioListener.pause);
        Assert.Equal("SoundOn", Play.Get<UnityEngine.UI.Image>("SoundButton").sprite.name);
    }

    [Fact]
    public void ChoosingAControlMarksOnlyThatOne()
    {
        Play.Launch("MainMenu");
        Assert.Equal("Selected", Sprite("ArrowButton"));

        // isTilt and isSteering never hold together; with neither set the arrow controls count as
        // chosen, and only the chosen button shows the Selected sprite.
        Play.Do("click TiltButton");
        Assert.True(Play.Game.isTilt);
        Assert.Equal(new[] { "Unselected", "Selected", "Unselected" }, new[] { Sprite("ArrowButton"), Sprite("TiltButton"), Sprite("SteeringButton") });

        Play.Do("click SteeringButton");
        Assert.True(Play.Game.isSteering);
        Assert.False(Play.Game.isTilt);
        Assert.Equal(new[] { "Unselected", "Unselected", "Selected" }, new[] { Sprite("ArrowButton"), Sprite("TiltButton"), Sprite("SteeringButton") });

        Play.Do("click ArrowButton");
        Assert.False(Play.Game.isSteering || Play.Game.isTilt);
        Assert.Equal(new[] { "Selected", "Unselected", "Unselected" }, new[] { Sprite("ArrowButton"), Sprite("TiltButton"), Sprite("SteeringButton") });
    }

    /// <summary>
    /// Reads the sprite name on a button's Image, which the menu swaps to mark a choice.
    /// </summary>
    private static string Sprite(string button) => Play.Get<UnityEngine.UI.Image>(button).sprite.name;

    [Fact]
    public void MoreGamesOpensTheStorePageOfItsEntryForThePlatform()
    {
        Play.Launch("MainMenu", "platform Android", "click MoreGame1", "platform IPhonePlayer", "click MoreGame2", "platform LinuxPlayer", "click MoreGame2");
        Assert.Contains("OpenURL https://play.google.com/store/apps/details?id=com.example.game1\n", Play.Log.ToString());
        Assert.Contains("OpenURL https://itunes.apple.com/app/id100000002\n", Play.Log.ToString());
        // Elsewhere the inspector's selectAndroid chooses the Android store.
        Assert.Contains("OpenURL https://play.google.com/store/apps/details?id=com.example.game2\n", Play.Log.ToString());
    }

    [Fact]
    public void SkyBoxTurnsWithTime()
    {
        Play.Launch("MainMenu", "wait 2");
        // The skybox's _Rotation follows Time.time to three decimals, so it has turned about one
        // unit per second by the 2 s mark.
        Assert.Equal(Time.time, RenderSettings.skybox.GetFloat("_Rotation"), 3);
        Assert.True(Time.time > 2);
    }
}
