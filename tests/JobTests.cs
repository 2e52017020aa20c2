/*
 * Exercises the intro fade, the ball choice and the two cameras by setting the Time fields and
 * SmoothFollow.target by hand. It sends messages or calls methods directly, then compares
 * positions, angles, alpha and the level name with worked values.
 */
using UnityEngine;
using Xunit;

// SmoothFollow.target, Time and the loaded level are static: xunit runs one class's tests one at a time.
public class JobTests
{
    [Fact]
    public void IntroWaitsThenFadesAndItsEndLoadsTheMenu()
    {
        Application.loadedLevelName = null;
        GameObject intro = new GameObject();
        Renderer renderer = intro.AddComponent<Renderer>();
        intro.AddComponent<openMovie>();
        intro.AddComponent<gotoScene2>();
        Time.time = 2f;
        intro.SendMessage("Start");
        Time.time = 3f;
        intro.SendMessage("Update");
        Assert.Equal(1f, renderer.material.color.a);
        Time.time = 3.1f;
        // With Time.time held at 3.1, fifty calls take alpha from 255/255 down to 5/255, which is
        // a drop of 5/255 per Update.
        for (int frame = 1; frame <= 50; frame++)
            intro.SendMessage("Update");
        Assert.Equal(5f / 255f, renderer.material.color.a, 5);
        Assert.Null(Application.loadedLevelName);
        // The next Update is expected to destroy the intro, which makes it convert to false, and
        // to load MenuScreen.
        intro.SendMessage("Update");
        Assert.False(intro);
        Assert.Equal("MenuScreen", Application.loadedLevelName);
    }

    [Fact]
    public void UpdatePutsABallInPlayOnlyWhenNoneIs()
    {
        SmoothFollow follow = new GameObject().AddComponent<SmoothFollow>();
        follow.theball1 = new GameObject();
        follow.theball2 = new GameObject();
        follow.theball1.SetActive(false);
        follow.theball2.SetActive(false);
        follow.Update();
        // Which ball comes up is random, so the test only checks that exactly one ball is active.
        Assert.NotEqual(follow.theball1.activeInHierarchy, follow.theball2.activeInHierarchy);
        Assert.Same((follow.theball1.activeInHierarchy ? follow.theball1 : follow.theball2).transform, SmoothFollow.target);
        SmoothFollow.target = null;
        follow.Update();
        Assert.Null(SmoothFollow.target);
        Assert.NotEqual(follow.theball1.activeInHierarchy, follow.theball2.activeInHierarchy);
    }

    [Fact]
    public void FollowCameraGoesBehindAlongTheDampedYawAndStaysWithoutATarget()
    {
        GameObject ball = new GameObject();
        ball.transform.position = new Vector3(0f, 1f, 0f);
        ball.transform.eulerAngles = new Vector3(0f, 270f, 0f);
        SmoothFollow.target = ball.transform;
        SmoothFollow follow = new GameObject().AddComponent<SmoothFollow>();
        Time.deltaTime = 0.1f;
        follow.LateUpdate();
        // The yaw goes 3 x 0.1 of the short way to 270, the height 2 x 0.1 of the way to 1 + 5.
        Vector3 at = follow.transform.position;
        // From yaw 0, the short way to 270 is -90, and 0.3 of it gives 333. The expected x and z
        // equal -10 × (sin 333°, cos 333°), which puts the camera 10 units behind the ball.
        Assert.Equal(4.5399f, at.x, 3);
        Assert.Equal(1.2f, at.y, 4);
        Assert.Equal(-8.9101f, at.z, 3);
        Assert.Equal(333f, follow.transform.eulerAngles.y, 3);
        SmoothFollow.target = null;
        follow.LateUpdate();
        SmoothFollow.target = ball.transform;
        // Destroy flags the ball's transform too, so the target converts to false just as null
        // does.
        UnityEngine.Object.Destroy(ball);
        follow.LateUpdate();
        Assert.Equal(at, follow.transform.position);
    }

    [Fact]
    public void TestCameraClampsDampAndStepsInAtItsHeight()
    {
        GameObject ball = new GameObject();
        ball.transform.position = new Vector3(100f, 0f, 0f);
        SmoothFollow.target = ball.transform;
        TestCamera camera = new GameObject().AddComponent<TestCamera>();
        camera.damp = 0f;
        Time.deltaTime = 0.01f;
        camera.Update();
        // A damp of zero is expected to be raised to 0.01.
        Assert.Equal(0.01f, camera.damp);
        Assert.Equal(new Vector3(50f, 10f, 0f), camera.transform.position);
        // From (50, 10, 0) towards (100, 0, 0), Transform.LookAt gives a pitch of -atan2(-10, 50)
        // = 11.31°, looking down at the ball.
        Assert.Equal(11.31f, camera.transform.eulerAngles.x, 2);
    }
}
