/*
 * Drives levels one and two through scripted commands and checks how objectives, the pickup
 * cutscene, losses and fuel play out. Each test starts with Play.StartLevel, a fresh launch with
 * that level unlocked, opened from level selection and run for 0.06 s. It then sends "move Car x y
 * z" and "wait seconds" steps and asserts on GameManager fields, shown objects and UI values.
 * Positions and waits follow the layout and timing of the scenes that Scenes.Register builds.
 */
using UnityEngine;
using Xunit;

public class DrivingTests
{
    [Fact]
    public void ACheckpointCompletesATaskAndShowsTheNextObjective()
    {
        Play.StartLevel(1);
        Play.Do("wait 4", "move Car 0 0 20", "wait 0.1");
        Assert.Equal(1, Play.Game.objectives);
        Assert.False(Play.Shown("Checkpoint1"));
        Assert.True(Play.Shown("Parking1"));

        Play.Do("wait 4");
        Assert.Equal("Park on the marks", Play.Text("InstructionText"));
    }

    [Theory]
    [InlineData(1, "Parking1")]
    [InlineData(2, "Pickup2")]
    public void ParkingOnTheMarksEitherWayFillsTheCircleAndLeavingResetsIt(int level, string zone)
    {
        Play.StartLevel(level);
        // 1.5 0 40 is beside the zone, near enough to show its UI but off the marks, so the circle
        // stays empty; the extra 180 below parks on the marks the other way round.
        Play.Do("move Car 0 0 20", "wait 2", "move Car 1.5 0 40", "wait 3");
        Assert.True(Play.Shown(zone + "UI"));
        Assert.Equal(0, Play.Get<UnityEngine.UI.Image>(zone + "Circle").fillAmount);

        Play.Do("move Car 0 0 40 180", "wait 2");
        Assert.InRange(Play.Get<UnityEngine.UI.Image>(zone + "Circle").fillAmount, 0.1f, 0.9f);

        // Leaving the zone before the fill completes hides its UI, empties the circle and leaves
        // canPickUp false.
        Play.Do("move Car 0 0 30", "wait 4");
        Assert.False(Play.Shown(zone + "UI"));
        Assert.Equal(0, Play.Get<UnityEngine.UI.Image>(zone + "Circle").fillAmount);
        Assert.False(Play.Game.canPickUp);

        Play.Do("move Car 0 0 40", "wait 4");
        Assert.True(Play.Game.canPickUp);
        Assert.False(Play.Shown(zone + "Marker"));
        Assert.False(Play.Get<BoxCollider>(zone).enabled);
    }

    [Fact]
    public void APickupPlaysTheCutsceneThenCompletesTheTaskAndPlayResumes()
    {
        Play.StartLevel(2);
        Play.Do("wait 2", "move Car 0 0 40", "wait 4");
        Assert.False(Play.Shown("CarControls") || Play.Shown("MainCamera"));
        Assert.True(Play.Shown("AnimationCamera"));
        Assert.True(GameController.isTimerPaused && Play.Get<Rigidbody>("Car").isKinematic);

        // Timed from arrival at the pickup, the fader and zombie are checked at 5.5 s, the
        // passengers gone at 10.5 s, and the task done with play restored at 11.5 s.
        Play.Do("wait 1.5");
        Assert.Equal(1, Play.Get<UnityEngine.UI.Image>("Fader").color.a);
        Assert.Equal(Vector3.one.ToString(), Play.Find("Zombie1").transform.localScale.ToString());
        Assert.True(Play.Find("Zombie1").transform.position.x < -10);
        Assert.Equal("walkOne", Play.Get<Animator>("Zombie1").LastTrigger);

        Play.Do("wait 5");
        Assert.Equal("Run", Play.Get<Animator>("Passenger2").LastTrigger);
        Assert.False(Play.Find("Passenger1").activeSelf || Play.Find("Passenger2").activeSelf);

        Play.Do("wait 1");
        Assert.Equal(1, Play.Game.objectives);
        Assert.True(Play.Shown("Seated1") && Play.Shown("MainCamera") && Play.Shown("CarControls") && Play.Shown("Checkpoint2"));
        Assert.False(Play.Shown("AnimationCamera") || GameController.isTimerPaused || Play.Get<Rigidbody>("Car").isKinematic);

        Play.Do("move Car 0 0 80", "wait 1.5");
        Assert.True(Play.Shown("GameComplete") && Play.Shown("Star4") && Play.Shown("Star6"));
        Assert.Equal(3, GameSaveData.Instance.unlockLevel);
    }

    [Theory]
    [InlineData(1, "20 0 0", "You Kill the Pedestrian")]
    [InlineData(1, "0 0 -20", "You Kill the Passenger")]
    [InlineData(1, "-20 0 0", null)]
    [InlineData(2, "-10 0 40", null)]
    public void HittingAPedestrianAWaitingPassengerTheWaterOrAZombieLoses(int level, string where, string reason)
    {
        // Rows follow the order of the name: a pedestrian, a waiting passenger, the water, then a
        // zombie on level two; the last two set no reason text, so gameFailReason stays null.
        Play.StartLevel(level);
        Play.Do("move Car " + where, "wait 1.1");
        Assert.Equal("Loose", Play.Game.gameStatus);
        Assert.Equal(reason, Play.Game.gameFailReason);
        Assert.True(Play.Shown("LevelFail"));
    }

    [Fact]
    public void FuelDrainsWarnsAtHalfOpensTheStationsAndRunsOutIntoALossThatARetryStartsAfresh()
    {
        Play.StartLevel(1);
        // In seconds of play: no warning at 66, the warning and the open station by 70, the loss
        // by 129, and after Retry the warning again by 70.
        Play.Do("wait 66");
        Assert.False(Play.Game.fuelOutIndication || Play.Get<BoxCollider>("FuelStation").enabled);

        Play.Do("wait 4");
        Assert.True(Play.Game.fuelOutIndication && Play.Get<BoxCollider>("FuelStation").enabled);
        Assert.Equal(400, Play.Get<RectTransform>("FuelAlert").anchoredPosition.y);
        Assert.StartsWith("yo", Play.Text("FuelAlertText"));

        Play.Do("wait 59");
        Assert.Equal("Ran Out of Fuel", Play.Text("ReasonText"));
        Assert.True(Play.Shown("LevelFail"));

        Play.Do("click Retry", "wait 0.1");
        Assert.False(Play.Game.fuelOutIndication);
        Assert.Null(Play.Game.gameFailReason);
        Play.Do("wait 70");
        Assert.True(Play.Game.fuelOutIndication && Play.Get<BoxCollider>("FuelStation").enabled);
    }
}
