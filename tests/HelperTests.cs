/*
 * Checks the helper scripts of the flying scene (level 2) and the car scene (level 3). Each test
 * loads a level, drives it with Do steps, reads positions, angles and components back, and ends
 * with the R key to see the level reset.
 */
using UnityEngine;
using Xunit;

public class HelperTests : Play
{
    [Fact]
    public void FlyingSceneHelpersFollowLookTimeMoveSpinAndReset()
    {
        Level(2);
        Do("click taskResume", "wait 2");
        Transform camera = Find("mainCamera").transform, player = Find("Player").transform;
        Assert.Equal(10, new Vector3(camera.position.x - player.position.x, 0, camera.position.z - player.position.z).magnitude, 0.1);
        Assert.True(Shown("hint"));
        Assert.Equal(16, Find("cloud").transform.position.y, 0.5);
        float spin = Find("speedUp").transform.eulerAngles.y;
        Do("axis Mouse X 1", "wait 0.02");
        Assert.Equal(15, Find("lookCamera").transform.localEulerAngles.y, 0.1);
        Assert.Equal(140, Mathf.Repeat(Find("speedUp").transform.eulerAngles.y - spin, 360), 0.5);
        Do("wait 3.1");
        Assert.False(Shown("hint"));
        gamePlayController before = Get<gamePlayController>("gamePlayController");
        Do("key R");
        Assert.NotSame(before, Get<gamePlayController>("gamePlayController"));
    }

    [Fact]
    public void CarSceneHelpersSettleTheHoodCameraSendTheAgentAndReset()
    {
        Level(3);
        Do("wait 0.1");
        Assert.Equal(RigidbodyInterpolation.Interpolate, Get<Rigidbody>("hoodCamera").interpolation);
        Do("key G", "wait 1");
        // NavMeshAgent moves speed times deltaTime each frame, so one second at the default 3.5
        // takes 3.5 off a 12-unit trip.
        Assert.Equal(12 - 3.5, Get<NavMeshAgent>("driverAgent").remainingDistance, 0.2);
        Do("key R");
        Assert.Equal(12, Get<NavMeshAgent>("driverAgent").transform.position.x);
    }
}
