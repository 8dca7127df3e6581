/*
 * Plays scene scripts frame by frame through the PlayerLoop stub and checks where they leave
 * texture offsets, transforms and the error report. Each test starts from PlayerLoop.NewScene,
 * builds GameObjects and components by hand and then calls Play, which steps fixed 0.02-second
 * frames, so expected numbers are worked from frame counts. Quad builds its object inactive so the
 * delay can be set before Awake and OnEnable run on SetActive(true).
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class SceneTests
{
    private static void Play(float seconds)
    {
        // The 0.001 margin keeps float drift in t from adding a frame: Play(0.5f) steps exactly 25
        // frames, though t after 25 steps may land just below 0.5.
        for (float t = 0f; t < seconds - 0.001f; t += 0.02f)
        {
            PlayerLoop.PlayFrame(0.02f);
        }
    }

    private static void AssertNear(Vector3 expected, Vector3 actual)
    {
        // Passes when the vectors lie within 0.001 of each other.
        Assert.True((expected - actual).sqrMagnitude < 1e-6f, "expected " + expected + ", was " + actual);
    }

    private static GameObject Quad<T>(float delay) where T : ResScriptBase, new()
    {
        GameObject quad = new GameObject("Quad");
        quad.SetActive(false);
        quad.AddComponent<Renderer>();
        ResScriptBase script = quad.AddComponent<T>();
        // The delay goes into the public field tmpTime by reflection while the object is still
        // inactive, so it is in place before OnEnable runs.
        typeof(T).GetField("tmpTime").SetValue(script, delay);
        quad.SetActive(true);
        return quad;
    }

    private static GameObject CameraAt(Vector3 position)
    {
        GameObject cam = new GameObject("Camera");
        cam.AddComponent<Camera>();
        cam.transform.position = position;
        return cam;
    }

    [Fact]
    public void ScrollTexturesMoveTheirOffsetWithTime()
    {
        PlayerLoop.NewScene();
        GameObject x = Quad<AnimationScrollTextureX>(0f);
        GameObject y = Quad<AnimationScrollTextureY>(0f);

        Play(4f);

        // 200 frames make 4 s, and an offset of -1 there means 0.25 per second; X moves only x and
        // Y only y.
        Assert.Equal(-1.0, x.GetComponent<Renderer>().material.mainTextureOffset.x, 3);
        Assert.Equal(0.0, x.GetComponent<Renderer>().material.mainTextureOffset.y, 3);
        Assert.Equal(-1.0, y.GetComponent<Renderer>().material.mainTextureOffset.y, 3);
    }

    [Fact]
    public void ScrollWaitsForItsDelayCountedFromOnEnableAndHoldsWhilePaused()
    {
        PlayerLoop.NewScene();
        GameObject quad = Quad<AnimationScrollTextureX>(1f);
        Material material = quad.GetComponent<Renderer>().material;

        Play(0.9f);
        Assert.Equal(0.0, material.mainTextureOffset.x, 3);
        Play(0.2f);
        // After 55 frames, 1.1 s, the offset is 1.1 × 0.25 = 0.275 back: once the delay has passed
        // it reflects all the time played, delay included, not only the 0.1 s after it.
        Assert.Equal(-0.275, material.mainTextureOffset.x, 3);

        quad.GetComponent<AnimationScrollTextureX>().m_isPause = true;
        Play(1f);
        // A paused script leaves the offset where it was.
        Assert.Equal(-0.275, material.mainTextureOffset.x, 3);
    }

    [Fact]
    public void FaceToCamaraLooksAtItsCameraUnlessPaused()
    {
        PlayerLoop.NewScene();
        CameraAt(new Vector3(0f, 0f, -10f));
        GameObject face = new GameObject("Face");
        FaceToCamara script = face.AddComponent<FaceToCamara>();

        Play(0.02f);
        // Forward points from the object at the origin toward the camera at z -10.
        AssertNear(new Vector3(0f, 0f, -1f), face.transform.forward);

        script.m_isPause = true;
        // By now _camera holds the scene's camera, so moving it through the script moves the
        // camera it follows; while paused the facing must not change.
        script._camera.transform.position = new Vector3(10f, 0f, 0f);
        Play(0.02f);
        AssertNear(new Vector3(0f, 0f, -1f), face.transform.forward);

        script.m_isPause = false;
        Play(0.02f);
        // Unpaused, the object turns toward the camera's new place at x 10.
        AssertNear(new Vector3(1f, 0f, 0f), face.transform.forward);

        // A camera set on the script is kept rather than Camera.main.
        GameObject other = CameraAt(new Vector3(0f, 10f, 0f));
        GameObject second = new GameObject("Second");
        second.AddComponent<FaceToCamara>()._camera = other.GetComponent<Camera>();
        Play(0.02f);
        // Camera.main is still the first camera at z -10, so facing up toward (0, 10, 0) can only
        // come from the assigned camera.
        AssertNear(new Vector3(0f, 1f, 0f), second.transform.forward);
    }

    private static GameObject NameTag(bool withLabel)
    {
        GameObject nameTag = new GameObject("NameTag");
        nameTag.AddComponent<BackToCamara>();
        if (withLabel)
        {
            GameObject label = new GameObject("PlayerName");
            label.transform.parent = nameTag.transform;
            // The offset is set after parenting, so it is a local offset from the tag.
            label.transform.localPosition = new Vector3(0.4f, 0.3f, 0f);
            label.AddComponent<UILabel>();
        }
        return nameTag;
    }

    [Fact]
    public void NameTagFollowsTheViewSnapsItsLabelAboutOnceASecondAndScalesByDistance()
    {
        PlayerLoop.NewScene();
        GameObject cam = CameraAt(new Vector3(0f, 5f, -5f));
        cam.transform.forward = new Vector3(0f, -1f, 1f);
        GameObject nameTag = NameTag(true);
        Transform label = nameTag.transform.FindChild("PlayerName");

        Play(0.5f);
        // The tag takes on the camera's forward instead of looking at the camera.
        AssertNear(cam.transform.forward, nameTag.transform.forward);
        AssertNear(new Vector3(0.4f, 0.3f, 0f), label.localPosition);

        Play(0.6f);
        // At 0.5 s the label still held its offset; by 1.1 s it has been snapped to zero.
        AssertNear(Vector3.zero, label.localPosition);
        // Squared distance 50 over disTemp 100 gives t 0.5, so scale 0.75.
        AssertNear(new Vector3(0.75f, 0.75f, 1f), nameTag.transform.localScale);
    }

    [Fact]
    public void NameTagScalesOnlyInsideTheDistanceBoxAndWithALabel()
    {
        PlayerLoop.NewScene();
        GameObject cam = CameraAt(new Vector3(0f, 5f, -5f));
        GameObject nameTag = NameTag(true);
        GameObject bare = NameTag(false);
        Play(1.1f);
        AssertNear(new Vector3(0.75f, 0.75f, 1f), nameTag.transform.localScale);
        // Without a PlayerName label the tag keeps its scale.
        AssertNear(Vector3.one, bare.transform.localScale);

        // At z -150 the camera is outside the box, so the scale is left at 0.75 rather than
        // recomputed.
        cam.transform.position = new Vector3(0f, 5f, -150f);
        Play(0.1f);
        AssertNear(new Vector3(0.75f, 0.75f, 1f), nameTag.transform.localScale);

        // At z -50 the camera is inside again, and the scale is recomputed to 1 within 0.1 s.
        cam.transform.position = new Vector3(0f, 5f, -50f);
        Play(0.1f);
        AssertNear(Vector3.one, nameTag.transform.localScale);
    }

    [Fact]
    public void FixRotateXHoldsTheWorldRotationAtIdentityUnderATurnedParent()
    {
        PlayerLoop.NewScene();
        GameObject parent = new GameObject("Parent");
        GameObject child = new GameObject("Child");
        child.transform.parent = parent.transform;
        child.AddComponent<FixRotateX>();

        parent.transform.rotation = Quaternion.Euler(new Vector3(30f, 90f, 0f));
        Play(0.02f);

        AssertNear(Vector3.forward, child.transform.forward);
        // Up is checked as well, because a matching forward alone would still allow a roll about
        // the z axis.
        AssertNear(Vector3.up, child.transform.rotation * Vector3.up);
    }

    private class Throwing : MonoBehaviour
    {
        private void Update()
        {
            throw new InvalidOperationException("bad frame");
        }
    }

    [Fact]
    public void ErrorCollectionReportsErrorsAndExceptionsOnceASecondButNotWarningsOrLogs()
    {
        PlayerLoop.NewScene();
        // A report left by an earlier run would fail the check that no report exists yet.
        if (File.Exists(Logger.ReportPath))
        {
            File.Delete(Logger.ReportPath);
        }
        new GameObject("ErrorCollection").AddComponent<ErrorCollection>();
        GameObject broken = new GameObject("Broken");
        broken.AddComponent<Throwing>();

        Debug.LogError("an error");
        Debug.LogWarning("a warning");
        Debug.Log("a log");
        Play(0.5f);
        // Nothing is written within the first 0.5 s, though an error and exceptions have already
        // been logged.
        Assert.False(File.Exists(Logger.ReportPath));

        broken.SetActive(false);
        Play(0.6f);
        // By 1.1 s the report holds the error and the exception with its stack line, while the
        // warning and the plain log are left out.
        string report = File.ReadAllText(Logger.ReportPath);
        Assert.Contains("an error", report);
        Assert.Contains("InvalidOperationException: bad frame", report);
        Assert.Contains("Throwing.Update", report);
        Assert.DoesNotContain("a warning", report);
        Assert.DoesNotContain("a log", report);
    }
}
