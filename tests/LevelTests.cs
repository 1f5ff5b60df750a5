/*
 * Plays whole levels through the Play helpers and checks the rules seen from outside: timers,
 * tutorial panels, pausing, winning and losing, rings, weapons and the saved controls setting.
 * Each test loads a level by number and feeds it steps such as waits, clicks, keys, axes and
 * touches. It then reads UI text, visibility, components, Time.timeScale and PlayerPrefs.
 * PlayerPrefs and static fields such as gamePlayController.totalRingsToPass and
 * monsterHealth.health survive a level load, so tests set them before calling Level where that
 * matters.
 */
using EVP;
using UnityEngine;
using UnityStandardAssets.Vehicles.Aeroplane;
using Xunit;

public class LevelTests : Play
{
    [Fact]
    public void LevelTwoStartsFrozenBehindItsTaskWithTimerAndRings()
    {
        Level(2);
        Assert.Equal(0, Time.timeScale);
        Assert.Equal(3, gamePlayController.totalRingsToPass);
        Assert.True(Shown("hoop3"));
        // While timeScale is 0, the stub's Time.deltaTime is 0, so three seconds of frames leave
        // the timer at 02:00 until taskResume is clicked.
        Do("wait 3");
        Assert.Equal("02:00", Text("timer"));
        Do("click taskResume", "wait 1.1");
        Assert.Equal("01:59", Text("timer"));
    }

    [Fact]
    public void FlyingLevelsSetUpByNumber()
    {
        Level(5);
        Assert.StartsWith("Pass Three Rings", Text("taskText"));
        Assert.Equal(3, gamePlayController.totalRingsToPass);
        Assert.True(Shown("c130Landing"));
        Assert.False(Shown("gunUI"));
        Level(8);
        Assert.Equal(new Vector3(-4, 104, -283), Find("camPivot").transform.localPosition);
        Assert.False(Shown("Player"));
        Assert.Equal(0.7f, Get<UnityEngine.UI.Scrollbar>("Throttle").value);
        Level(7);
        Assert.Same(Find("c130").transform, Find("Player").transform.parent);
        // After 16.1 seconds of play, the Player has left the c130 parent, and the gun rather than
        // the autopilot is active.
        Do("wait 16.1");
        Assert.Null(Find("Player").transform.parent);
        Assert.False(Get<AeroplaneAiControl>("Player").enabled);
        Assert.True(Get<WeaponLauncher>("gun").enabled);
        Assert.False(Shown("camRig"));
        Assert.False(Shown("walkingChar"));
    }

    [Fact]
    public void CarLevelsSteerByTheSavedControls()
    {
        // The setting is saved before each Level call so the loaded car level can pick it up.
        // RCC_Settings.instance is read after each load.
        PlayerPrefs.SetString("controls", "tilt");
        Level(3);
        Assert.True(RCC_Settings.instance.useAccelerometerForSteering);
        PlayerPrefs.SetString("controls", "buttons");
        Level(9);
        Assert.False(RCC_Settings.instance.useAccelerometerForSteering);
    }

    [Fact]
    public void TimerCountsDownAndRunsOut()
    {
        Level(6);
        Do("wait 1.05");
        Assert.Equal("02:28", Text("timer"));
        // 150 more seconds is past what the timer has left, so the game ends for time.
        Do("wait 150");
        Assert.Equal("Time Is Over", Text("gameOverReason"));
    }

    [Fact]
    public void PauseResumeRestartAndHome()
    {
        Level(2);
        Do("click taskResume", "key Escape");
        Assert.True(Shown("pauseDialog"));
        Assert.False(Shown("hud"));
        Assert.Equal(0, Time.timeScale);
        Do("key Escape");
        Assert.False(Shown("pauseDialog"));
        Assert.False(Shown("gunUI"));
        Assert.Equal(1, Time.timeScale);
        Do("click pause", "click resume");
        Assert.False(Shown("pauseDialog"));
        Do("click pause", "click restart", "wait 0.02");
        Assert.True(Shown("taskPanel"));
        // Home is checked through the text its click produces, and the loaded level index then
        // reads 0.
        Assert.Contains("AdMob interstitial shown", Do("click pause", "click home"));
        Assert.Equal(0, Application.loadedLevel);
    }

    [Fact]
    public void WinPaysUnlocksTheNextLevelAndShowsItsDialog()
    {
        Level(1);
        Do("touch Player finish");
        Assert.True(Shown("levelCompleteDialog"));
        Assert.False(Shown("hud"));
        // Finishing level 1 pays 500 coins and stores 2, one past the level just won, as
        // levelComplete.
        Assert.Equal(500, PlayerPrefs.GetInt("totalCoins"));
        Assert.Equal(2, PlayerPrefs.GetInt("levelComplete"));
        Do("key Escape");
        Assert.False(Shown("pauseDialog"));
        Do("click next", "wait 0.02");
        Assert.True(gamePlayController.isNext);
        Assert.Equal("500", Text("totalCoinsText"));
    }

    [Fact]
    public void ReplayingALowerLevelUnlocksNothing()
    {
        // With 5 already stored, a win at level 1 leaves that higher value as it is.
        PlayerPrefs.SetInt("levelComplete", 5);
        Level(1);
        Do("touch Player finish");
        Assert.Equal(5, PlayerPrefs.GetInt("levelComplete"));
    }

    [Fact]
    public void EachRingCountsOnceTurnsGreenAndTheLastWins()
    {
        Level(2);
        // Touching hoop1, leaving it and touching it again counts it once, so the count falls from
        // 3 to 2, not to 1.
        Do("click taskResume", "touch Player hoop1", "leave Player hoop1", "touch Player hoop1");
        Assert.Equal(2, gamePlayController.totalRingsToPass);
        // Color defines no equality of its own, so Assert.Equal compares the four float fields
        // exactly; green is (0, 1, 0, 1).
        Assert.Equal(Color.green, Get<Renderer>("hoop1").material.color);
        Do("touch Player hoop2", "touch Player hoop3");
        Assert.True(Shown("levelCompleteDialog"));
    }

    [Fact]
    public void LevelFiveWinsOnlyAtTheC130AfterAllRings()
    {
        Level(5);
        Do("click taskResume", "touch Player hoop1", "touch Player hoop2", "touch Player hoop3");
        Assert.False(Shown("levelCompleteDialog"));
        Do("touch Player c130Landing");
        Assert.True(Shown("levelCompleteDialog"));
    }

    [Fact]
    public void ReachingTheC130BeforeEveryRingOrAfterAnOpponentFails()
    {
        Level(5);
        Do("click taskResume", "touch Player hoop1", "touch Player c130Landing");
        Assert.Equal("Task Incomplete", Text("gameOverReason"));
        // The stub's Application.OpenURL only logs "Open URL: " plus the address, so the store
        // link is found in that text.
        Assert.Contains("Open URL: https://play.google.com", Do("click more"));
        Level(1);
        // racer1Body reaches finish first, so the Player's own finish counts as a loss.
        Do("touch racer1Body finish", "touch Player finish");
        Assert.True(Shown("gameOverDialog"));
        Assert.False(Shown("levelCompleteDialog"));
    }

    [Fact]
    public void LevelFourShootsDownThreeOpponents()
    {
        Level(4);
        Do("wait 6.1");
        Assert.Equal("Shoot down all enemies FlyingCars", Text("taskText"));
        Do("wait 7");
        Assert.False(Get<WeaponLauncher>("gun").enabled);
        Do("click taskResume", "wait 6.1", "click fire", "touch Bullet(Clone) Player");
        Assert.False(Shown("Bullet(Clone)"));
        Do("click fire", "touch Bullet(Clone) enemy1Body");
        Assert.False(Shown("enemy1"));
        Assert.True(Shown("Explosion(Clone)"));
        // The one-second wait checks that the explosion removes itself.
        Do("wait 1");
        Assert.False(Shown("Explosion(Clone)"));
        Do("click fire", "touch Bullet(Clone) enemy2Body");
        Assert.False(Shown("levelCompleteDialog"));
        Do("click fire", "touch Bullet(Clone) enemy3Body");
        Assert.True(Shown("levelCompleteDialog"));
    }

    [Fact]
    public void MonsterTakesFiveHitsThenDies()
    {
        // monsterHealth.health is static and outlives a test, so zeroing it first shows that the
        // level itself sets it to 100.
        monsterHealth.health = 0;
        Level(7);
        Do("wait 16.1");
        Assert.Equal(100, monsterHealth.health);
        Do("click fire", "touch Bullet(Clone) ground");
        Assert.Equal(100, monsterHealth.health);
        // Five hits on monsterBody take health from 100 to 0 but leave the monster shown; only the
        // sixth hit removes it and wins.
        for (int i = 1; i <= 5; i++) Do("click fire", "touch Bullet(Clone) monsterBody");
        Assert.Equal(0, monsterHealth.health);
        Assert.True(Shown("monster"));
        Do("click fire", "touch Bullet(Clone) monsterBody");
        Assert.False(Shown("monster"));
        Assert.True(Shown("levelCompleteDialog"));
    }

    [Fact]
    public void StopMarkerBrakesThenTheDriverSitsInAfterTheAgentsDistance()
    {
        Level(3);
        Do("touch Player agentStop");
        Assert.False(Shown("agentStop"));
        Assert.True(Get<RCC_UIController>("brakePedal").pressing);
        Assert.True(Get<Camera>("secondaryCamera").enabled);
        // seatedDriver appears between 9 and 10 seconds after the stop marker, and driverAgent is
        // hidden by then.
        Do("wait 9");
        Assert.False(Shown("seatedDriver"));
        Do("wait 1");
        Assert.True(Shown("seatedDriver"));
        Assert.True(Shown("parkArrow"));
        Assert.False(Shown("driverAgent"));
        Assert.StartsWith("Park Car In C130", Text("taskText"));
        Assert.Equal(0, Time.timeScale);
        Assert.True(Get<Camera>("mainCamera").enabled);
    }

    [Fact]
    public void TutorialShowsFivePanelsEachPausingPlay()
    {
        Level(1);
        // Each wait is play time after the previous OK, so panels come about 5, 10, 5, 0.3 and 0.3
        // seconds apart, and only the fifth also shows the controls.
        foreach (var (wait, panel) in new[] { ("5.1", 1), ("10.1", 2), ("5.1", 3), ("0.3", 4), ("0.3", 5) })
        {
            Do("wait " + wait);
            Assert.Equal(panel == 5, Shown("controls"));
            Assert.True(Shown("instruction" + panel));
            Assert.Equal(0, Time.timeScale);
            Do("click instructionOk");
            Assert.False(Shown("instruction" + panel));
            Assert.Equal(1, Time.timeScale);
        }
        Assert.False(Shown("introCamera"));
        Assert.Equal(25, Get<AeroplaneController>("racer1").m_MaxEnginePower);
    }

    [Fact]
    public void ControlsButtonsSwapTiltAndJoystick()
    {
        Level(2);
        Do("click controls");
        Assert.False(Shown("joystick"));
        Assert.True(Shown("tiltLeftRight"));
        Assert.Equal("tilt", PlayerPrefs.GetString("controls"));
        Do("click controls");
        Assert.True(Shown("joystick"));
        Level(3);
        // In the car level, one click switches steering to the accelerometer and saves tilt.
        Do("click controls");
        Assert.True(RCC_Settings.instance.useAccelerometerForSteering);
        Assert.Equal("tilt", PlayerPrefs.GetString("controls"));
    }

    [Fact]
    public void PlaneFliesBoostsAndCountsGatesOnceASecond()
    {
        Level(2);
        Do("click taskResume", "wait 1");
        EngineScript plane = Get<EngineScript>("Player");
        Assert.InRange(plane.currentSpeed, 40, 51);
        Do("axis Vertical 1", "axis Horizontal 1", "wait 1");
        Vector3 angles = Find("Player").transform.eulerAngles;
        // eulerAngles wraps each angle into 0 to 360 with Mathf.Repeat, so 280 is a roll of -80
        // degrees.
        Assert.Equal(80, angles.x, 0.1);
        Assert.Equal(280, angles.z, 0.1);
        Assert.InRange(angles.y, 45, 55);
        Do("touch Player ground");
        Assert.True(Get<Rigidbody>("Player").useGravity);
        Do("leave Player ground");
        Assert.False(Get<Rigidbody>("Player").useGravity);
        Assert.Contains("passed through ring", Do("touch Player gate1"));
        // Leaving gate2 and touching it again within the second keeps it shown; only a touch after
        // the one-second wait hides it.
        Do("touch Player gate2", "leave Player gate2");
        Assert.True(Shown("gate2"));
        Do("wait 1", "touch Player gate2");
        Assert.False(Shown("gate2"));
        Do("touch Player speedUp");
        // The speed boost lifts maxSpeed from 50 to 90 and shows the flame; both return to normal
        // 20 seconds later.
        Assert.Equal(90, plane.maxSpeed);
        Assert.True(Shown("boostFlame"));
        Do("wait 20");
        Assert.Equal(50, plane.maxSpeed);
        Assert.False(Shown("boostFlame"));
        Do("click joystickSide");
        Assert.Equal("Left Controls", Text("controlLabel"));
        Do("axis Vertical 0", "axis Horizontal 0", "wait 0.1");
        // With both axes back at 0, the pitch returns to level within 0.1 seconds.
        Assert.Equal(0, Find("Player").transform.eulerAngles.x, 0.1);
    }
}
