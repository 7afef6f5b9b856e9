/*
 * Checks GameManager's level flow through played scenes: a level's starting state, free mode,
 * winning and its stars, the countdown loss, pause and added time, the scene buttons and switching
 * vehicles. Each test starts from a fresh launch through Play, so prefs and shared singletons
 * begin cleared, apart from the unlock level that StartLevel saves. Results are read from
 * GameManager, PlayerPrefs, GameSaveData and the UI.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class GameControllerTests
{
    [Fact]
    public void ALevelStartsAtItsSpawnWithItsObjectivesInstructionCoinsAndCountdown()
    {
        Play.StartLevel(2);
        // Level two spawns the car at 0 0 10 and keeps no Level1 object; its checkpoint stays
        // hidden while the pickup is the open task.
        Assert.Equal(new Vector3(0, 0, 10).ToString(), Play.Find("Car").transform.position.ToString());
        Assert.Null(Play.Find("Level1"));
        Assert.Equal(2, Play.Game.objectives);
        Assert.True(Play.Shown("Pickup2"));
        Assert.False(Play.Shown("Checkpoint2"));
        Assert.Equal("0", Play.Text("CoinsText"));

        Play.Do("wait 4");
        Assert.Equal("Park to pick up the passengers", Play.Text("InstructionText"));
        Assert.Equal("2:56", Play.Text("TimerText"));
    }

    [Fact]
    public void FreeModeShowsFreeAndNoLevel()
    {
        Play.Launch("LevelSelection", "platform Android", "click Level1", "wait 3");
        Assert.Equal("FREE", Play.Text("TimerText"));
        Assert.False(Play.Shown("Levels") || Play.Shown("FuelBar"));
        Assert.DoesNotContain("Error", Play.Log.ToString());
    }

    [Fact]
    public void CompletingEveryObjectiveWinsUnlocksTheNextLevelAndAwardsStarsForTheTimeLeft()
    {
        Play.StartLevel(1);
        Play.Do("move Car 0 0 20", "wait 2", "move Car 0 0 40", "wait 4");
        Assert.Equal(0, Play.Game.objectives);
        // With both tasks done the count is 0, but the LevelComplete panel only opens 1.5 s later.
        Assert.False(Play.Shown("LevelComplete"));

        Play.Do("wait 1.5");
        Assert.True(Play.Shown("LevelComplete"));
        Assert.True(Play.Shown("Star1") && Play.Shown("Star2") && Play.Shown("Star3"));
        Assert.Equal(2, PlayerPrefs.GetInt(AppConstants.LEVEL_COUNTER_TO_UNLOCK));
        Assert.Equal(3, PlayerPrefs.GetInt("stars"));
    }

    [Fact]
    public void AWinWithAThirdOfTheTimeLeftGivesTwoStars()
    {
        Play.StartLevel(1);
        // Waiting 97 s before the last task leaves about a third of the time, which is expected to
        // earn two stars rather than three.
        Play.Do("move Car 0 0 20", "wait 97", "move Car 0 0 40", "wait 6");
        Assert.True(Play.Shown("Star2"));
        Assert.False(Play.Shown("Star3"));
        Assert.Equal(2, GameSaveData.Instance.Stars);
    }

    [Fact]
    public void TheCountdownReachingZeroLosesWithItsReasonAfterARefillAtTheStation()
    {
        Play.StartLevel(1);
        Play.Do("wait 70", "move Car 20 0 20", "wait 6");
        Assert.Equal("1:20", Play.Text("TimerText"));

        Play.Do("wait 2");
        Assert.Equal(1, Play.Get<UnityEngine.UI.Image>("FuelFill").fillAmount);
        Assert.True(Play.Shown("FuelRefilled"));

        Play.Do("move Car 0 0 0", "wait 80");
        Assert.Equal("0:00", Play.Text("TimerText"));
        // At 0:00 the level has not failed yet; LevelFail and the time-up reason appear within the
        // next 3 s.
        Assert.False(Play.Shown("LevelFail"));

        Play.Do("wait 3");
        Assert.True(Play.Shown("LevelFail"));
        Assert.Equal("your time is up", Play.Text("ReasonText"));
        Assert.Equal(GAMESTATE.GAMEFAIL_STATE, Play.Game.gamestate);
    }

    [Fact]
    public void PauseFreezesTheLevelUntilResumeAndAddTimerGivesFiveSeconds()
    {
        Play.StartLevel(1);
        Play.Do("wait 1", "click PauseButton", "wait 5");
        Assert.True(Play.Shown("PauseDialog") && AudioListener.pause);
        // Paused, the 5 s wait leaves the timer at 2:29; after Resume, AddTimer and 1 s it reads
        // 2:29 + 5 − 1 = 2:33.
        Assert.Equal("2:29", Play.Text("TimerText"));

        Play.Do("click Resume", "click AddTimeButton", "wait 1");
        Assert.False(Play.Shown("PauseDialog") || AudioListener.pause);
        Assert.Equal("2:33", Play.Text("TimerText"));
    }

    [Fact]
    public void RetryNextLevelAndMainMenuLoadTheirScenes()
    {
        Play.StartLevel(1);
        Play.Do("move Car 0 0 20", "wait 2", "move Car 0 0 40", "wait 6", "click Next");
        // Next shows Loading at once and opens level two 0.02 s later, with the coins carried over
        // from the win.
        Assert.True(Play.Shown("Loading"));
        Play.Do("wait 0.02");
        Assert.Equal(2, Play.Game.currentLevel);
        Assert.True(Play.Shown("Pickup2"));
        Assert.Equal("3", Play.Text("CoinsText"));

        Play.Do("move Car -20 0 0", "wait 1.2", "click Retry", "wait 0.1");
        Assert.Equal("GamePlay", SceneManager.GetActiveScene().name);
        Assert.Equal(2, Play.Game.currentLevel);
        Assert.False(Play.Shown("LevelFail"));

        Play.Do("click PauseButton", "click Menu", "wait 0.02");
        Assert.Equal("MainMenu", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void SwitchingThePlayerHandsTheControlsToTheOtherVehicle()
    {
        Play.StartLevel(1);
        // Index 1 hands the controls to the bike and hides the car's canvas group; an index with
        // no player only logs a message and keeps index 0.
        Play.Do("call GameController SwitchPlayer 1");
        Assert.True(Play.Shown("Bike"));
        Assert.Equal(1, Play.Game.currentPlayerIndex);
        Assert.Equal(0, Play.Get<CanvasGroup>("CarControls").alpha);
        Assert.True(Play.Get<CanvasGroup>("BikeControls").interactable);

        Play.Do("call GameController SwitchPlayer 0 true");
        Assert.False(Play.Shown("Bike"));
        Assert.Equal(1, Play.Get<CanvasGroup>("CarControls").alpha);

        Play.Do("call GameController SwitchPlayer 2");
        Assert.Contains("Player at index #2 does not exist.", Play.Log.ToString());
        Assert.Equal(0, Play.Game.currentPlayerIndex);
    }
}
