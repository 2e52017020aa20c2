// Plays the engine's part: builds the scene in code and runs the frames at a fixed step of 1/60 s.
using System;
using UnityEngine;

// Builds an intro object with a fading renderer, two hidden balls, a follow camera wired to both
// balls and a test camera, then drives them frame by frame. Start reaches every object once. Each
// frame then advances the shared Time fields, moves the ball in play, and sends Update to every
// active object before any object gets LateUpdate.
int frames = args.Length > 0 ? int.Parse(args[0]) : 180;
GameObject intro = new GameObject();
Renderer fade = intro.AddComponent<Renderer>();
intro.AddComponent<openMovie>();
intro.AddComponent<gotoScene2>();
GameObject ball1 = Ball(0f);
GameObject ball2 = Ball(20f);
GameObject followCamera = new GameObject();
SmoothFollow follow = followCamera.AddComponent<SmoothFollow>();
follow.theball1 = ball1;
follow.theball2 = ball2;
GameObject testCamera = new GameObject();
testCamera.AddComponent<TestCamera>();
GameObject[] scene = { intro, ball1, ball2, followCamera, testCamera };

// Start goes even to the inactive balls, because this loop does not check activeInHierarchy.
foreach (GameObject gameObject in scene)
    gameObject.SendMessage("Start");
for (int frame = 1; frame <= frames; frame++)
{
    Time.deltaTime = 1f / 60f;
    Time.time += Time.deltaTime;
    // The engine's physics rolls the ball in play along +x.
    if (SmoothFollow.target)
        SmoothFollow.target.position += new Vector3(3f * Time.deltaTime, 0f, 0f);
    foreach (string message in new[] { "Update", "LateUpdate" })
        foreach (GameObject gameObject in scene)
            if (gameObject.activeInHierarchy)
                gameObject.SendMessage(message);
    // With the default 180 frames this prints six lines, one every 0.5 s of Time.time.
    if (frame % 30 == 0)
        Console.WriteLine($"frame {frame}: intro {(intro ? $"alpha {fade.material.color.a:F2}" : "gone")}, level {Application.loadedLevelName ?? "none"}, "
            + $"ball {SmoothFollow.randomBall} in play, follow camera {Show(followCamera.transform)}, test camera {Show(testCamera.transform)}");
}

static GameObject Ball(float z)
{
    GameObject ball = new GameObject();
    ball.transform.position = new Vector3(0f, 0f, z);
    // A hidden ball gets no Update or LateUpdate from the frame loop until something activates it.
    ball.SetActive(false);
    return ball;
}

static string Show(Transform transform) =>
    $"({transform.position.x:F1}, {transform.position.y:F1}, {transform.position.z:F1}) yaw {transform.eulerAngles.y:F0}";
