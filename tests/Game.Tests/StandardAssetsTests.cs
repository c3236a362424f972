/*
 * Exercises sample and utility components one at a time, each in a scene registered as Test and
 * built by a lambda. Play resets the loop, loads that scene and steps once with no time passing,
 * so start-up effects are checked before any time moves. Later EngineLoop.Step and Run calls drive
 * the frames with a chosen delta. Log captures Console output, where OpenURL lines and sample
 * texts appear. Near compares vectors to 0.001 per axis to absorb float rounding.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityStandardAssets.SceneUtils;
using Xunit;

// The sample and utility scripts, each in a scene built as the scene would hold it.
public class StandardAssetsTests
{
    // Loads the scene the builder makes and runs its first frame (no time passes).
    static void Play(Action build)
    {
        // Resetting first keeps objects and time from an earlier test out of the new scene.
        EngineLoop.Reset();
        SceneManager.RegisterScene("Test", build);
        SceneManager.LoadSceneAsync("Test");
        EngineLoop.Step(0f);
    }

    static string Log(Action act)
    {
        TextWriter old = Console.Out;
        StringWriter log = new StringWriter();
        Console.SetOut(log);
        // The old writer is restored in finally, so a throwing action cannot leave Console
        // redirected.
        try { act(); } finally { Console.SetOut(old); }
        return log.ToString();
    }

    static void Near(Vector3 expected, Vector3 actual)
    {
        // The message prints both vectors, so a failure shows the whole position.
        Assert.True(Math.Abs(expected.x - actual.x) < 1e-3 && Math.Abs(expected.y - actual.y) < 1e-3 && Math.Abs(expected.z - actual.z) < 1e-3, expected + " != " + actual);
    }

    static GameObject At(string name, float x, float y, float z)
    {
        GameObject go = new GameObject(name);
        go.transform.position = new Vector3(x, y, z);
        return go;
    }

    /// <summary>
    /// Has a private SetTarget, so only a message sent by name can set target, which stays null
    /// until one arrives.
    /// </summary>
    class Follower : MonoBehaviour
    {
        public Transform target;
        void SetTarget(Transform t) { target = t; }
    }

    [Fact]
    public void CameraSwitchCyclesTheActiveObjectAndWrapsToTheFirst()
    {
        GameObject[] cams = null;
        Text label = null;
        CameraSwitch sw = null;
        Play(() =>
        {
            cams = new[] { new GameObject("Front"), new GameObject("Side"), new GameObject("Top") };
            // Only Front starts active, and the label shows its name after the first frame.
            cams[1].SetActive(false);
            cams[2].SetActive(false);
            label = new GameObject("Label").AddComponent<Text>();
            sw = new GameObject("Switch").AddComponent<CameraSwitch>();
            sw.objects = cams;
            sw.text = label;
        });
        // Three NextCamera calls go Side, Top and back to Front, leaving just the current object
        // active.
        Assert.Equal("Front", label.text);
        sw.NextCamera();
        Assert.Equal("Side", label.text);
        Assert.Equal(new[] { false, true, false }, cams.Select(c => c.activeSelf));
        sw.NextCamera();
        sw.NextCamera();
        Assert.Equal("Front", label.text);
        Assert.Equal(new[] { true, false, false }, cams.Select(c => c.activeSelf));
    }

    [Fact]
    public void PlaceTargetWithMouseMovesTheTargetOffTheHitBoxAndTellsTheFollower()
    {
        PlaceTargetWithMouse place = null;
        Follower follower = null;
        Play(() =>
        {
            // The camera sits at z -10 and the box at z 5 with depth 2, so its near face is at z
            // 4; the target starts at z -20.
            At("Main Camera", 0, 0, -10).AddComponent<Camera>();
            At("Wall", 0, 0, 5).AddComponent<BoxCollider>().transform.localScale = new Vector3(4, 4, 2);
            follower = new GameObject("Follower").AddComponent<Follower>();
            place = At("Target", 0, 0, -20).AddComponent<PlaceTargetWithMouse>();
            place.setTargetOn = follower.gameObject;
        });
        // A press at the screen corner hits nothing, so the target stays put and the follower gets
        // no target.
        Input.mousePosition = new Vector3(0, 0, 0);
        Input.SetMouseButtonDown(0);
        EngineLoop.Step(0.02f);
        Near(new Vector3(0, 0, -20), place.transform.position);
        Assert.Null(follower.target);

        // one world unit right of the screen's centre: the camera shows 10 units over the height
        Input.mousePosition = new Vector3(Screen.width / 2f + Screen.height / 10f, Screen.height / 2f, 0);
        EngineLoop.Step(0.02f);
        // Moving the mouse without a press leaves the target where it is.
        Near(new Vector3(0, 0, -20), place.transform.position);
        Input.SetMouseButtonDown(0);
        EngineLoop.Step(0.02f);
        // The hit is at x 1 on the near face (z 4), and the target lands 1.5 back from it, at z
        // 2.5; the follower then gets the target.
        Near(new Vector3(1, 0, 4 - 1.5f), place.transform.position);
        Assert.Same(place.transform, follower.target);
    }

    [Fact]
    public void RotateAroundObjectTurnsAroundTheOtherObjectEachFrame()
    {
        RotateAroundObject planet = null;
        Play(() =>
        {
            // The planet starts 1 unit along +x from the sun and turns 90 degrees per second about
            // y.
            planet = At("Planet", 3, 0, 0).AddComponent<RotateAroundObject>();
            planet.gameObjectToRotateAround = At("Sun", 2, 0, 0);
            planet.rotationVector = new Vector3(0, 1, 0);
            planet.rotateSpeed = 90f;
        });
        // One second turns the offset (1, 0, 0) to (0, 0, -1), giving (2, 0, -1); a second turn
        // gives (-1, 0, 0), so (1, 0, 0).
        EngineLoop.Step(1f);
        Near(new Vector3(2, 0, -1), planet.transform.position);
        EngineLoop.Step(1f);
        Near(new Vector3(1, 0, 0), planet.transform.position);
        // A zero axis stops the motion.
        planet.rotationVector = Vector3.zero;
        EngineLoop.Step(1f);
        Near(new Vector3(1, 0, 0), planet.transform.position);
    }

    [Fact]
    public void UIViewportFitsTheCameraBetweenTheCornersWhileTheTopLeftIsActive()
    {
        Transform topLeft = null;
        Camera cam = null;
        Play(() =>
        {
            At("UI Camera", 0, 0, -10).AddComponent<Camera>();
            GameObject view = new GameObject("Viewport");
            cam = view.AddComponent<Camera>();
            UIViewport port = view.AddComponent<UIViewport>();
            port.topLeft = topLeft = At("TopLeft", -1, 2, 0).transform;
            port.bottomRight = At("BottomRight", 1, -1, 0).transform;
            port.fullSize = 2f;
        });
        // The UI camera shows 10 units over the screen height, so one world unit is height/10
        // pixels.
        float unit = Screen.height / 10f;
        // The corners span x -1 to 1 and y -1 to 2. The rect starts one unit left of centre; its
        // bottom is at 0.5 - 1/10 = 0.4, its height is 3/10 = 0.3, and its width is two units.
        Assert.Equal((Screen.width / 2f - unit) / Screen.width, cam.rect.x, 3);
        Assert.Equal(0.4f, cam.rect.y, 3);
        Assert.Equal(2 * unit / Screen.width, cam.rect.width, 3);
        Assert.Equal(0.3f, cam.rect.height, 3);
        // The orthographic size is fullSize times the rect height: 2 × 0.3 = 0.6.
        Assert.Equal(0.6f, cam.orthographicSize, 3);
        Assert.True(cam.enabled);

        // While the top-left corner is inactive the camera is disabled, and it is enabled again on
        // the next step after the corner returns.
        topLeft.gameObject.SetActive(false);
        EngineLoop.Step(0.02f);
        Assert.False(cam.enabled);
        topLeft.gameObject.SetActive(true);
        EngineLoop.Step(0.02f);
        Assert.True(cam.enabled);
    }

    [Fact]
    public void SceneAndURLLoaderClosesTheMenuLoadsTheSceneAndOpensAddresses()
    {
        SceneAndURLLoader loader = null;
        GameObject menu = null;
        Play(() =>
        {
            loader = new GameObject("SceneLoader").AddComponent<SceneAndURLLoader>();
            menu = new GameObject("MenuCanvas");
            menu.AddComponent<PauseMenu>();
            menu.transform.parent = loader.transform;
        });
        SceneManager.RegisterScene("Car", () => new GameObject("Car"));
        // LoadURL writes an OpenURL line with the address.
        Assert.Contains("OpenURL http://example.com/about", Log(() => loader.LoadURL("http://example.com/about")));

        // The menu child hides at once, while the scene change waits for the next step.
        loader.SceneLoad("Car");
        Assert.False(menu.activeSelf);
        EngineLoop.Step(0f);
        Assert.Equal("Car", SceneManager.GetActiveScene().name);
        Assert.NotNull(GameObject.Find("Car"));
        // Unity's == against null is true for the destroyed loader, so the old scene's objects are
        // gone.
        Assert.True(loader == null);
    }

    [Fact]
    public void LevelResetReloadsTheCurrentSceneOnAClick()
    {
        int built = 0;
        LevelReset reset = null;
        Play(() =>
        {
            built++;
            reset = new GameObject("Reset").AddComponent<LevelReset>();
        });
        LevelReset first = reset;
        // The click reloads Test: the builder runs a second time, the first component is destroyed
        // and a new one is made.
        first.OnPointerClick(new PointerEventData());
        EngineLoop.Step(0f);
        Assert.Equal(2, built);
        Assert.True(first == null);
        Assert.True(reset != null);
        Assert.Equal("Test", Application.loadedLevelName);
    }

    [Fact]
    public void EventSystemCheckerCreatesTheEventSystemOnlyWhenNoneExists()
    {
        GameObject prefab = Resources.Load("EventSystem") as GameObject;
        // With no EventSystem in the scene, the checker makes a clone of the prefab.
        Play(() => new GameObject("Checker").AddComponent<EventSystemChecker>().eventSystem = prefab);
        Assert.NotNull(GameObject.Find("EventSystem(Clone)").GetComponent<EventSystem>());

        // With one already present, no clone appears.
        Play(() =>
        {
            new GameObject("EventSystem").AddComponent<EventSystem>();
            new GameObject("Checker").AddComponent<EventSystemChecker>().eventSystem = prefab;
        });
        Assert.Null(GameObject.Find("EventSystem(Clone)"));
    }

    [Fact]
    public void MenuSceneLoaderMakesOneCopyOfTheMenu()
    {
        GameObject prefab = Resources.Load("MenuUI") as GameObject;
        Play(() => new GameObject("Loader").AddComponent<MenuSceneLoader>().menuUI = prefab);
        // One extra step lets the loader make its copy, whose first label is named Title.
        EngineLoop.Step(0.02f);
        GameObject menu = GameObject.Find("MenuUI(Clone)");
        Assert.Equal("Title", menu.GetComponentInChildren<UILabel>().name);
        // After the copy is destroyed, Find returns nothing, so no other object by that name was
        // made.
        UnityEngine.Object.DestroyImmediate(menu);
        Assert.Null(GameObject.Find("MenuUI(Clone)"));
    }

    static GUIText Warning(string name, bool display)
    {
        GameObject go = new GameObject(name);
        GUIText text = go.AddComponent<GUIText>();
        // The GUIText is added before the warning logic so the text exists when the logic colours
        // it.
        go.AddComponent<NoAdsInUnityEditorWarningLogic>().displayWarningText = display;
        return text;
    }

    [Fact]
    public void NoAdsWarningTurnsRedOnlyWithTheFlag()
    {
        GUIText shown = null, hidden = null;
        Play(() =>
        {
            shown = Warning("Shown", true);
            hidden = Warning("Hidden", false);
        });
        // Only the flagged warning turns red; the other keeps white.
        Assert.Equal(Color.red, shown.color);
        Assert.Equal(Color.white, hidden.color);
    }

    [Fact]
    public void SampleInfoShowsItsLabelsAndTheButtonOpensTheSite()
    {
        // The sample's texts are logged during the first frame, with no OpenURL yet.
        string log = Log(() => Play(() => new GameObject("Info").AddComponent<SampleInfo>()));
        Assert.Contains("iTween can spin, shake, punch", log);
        Assert.Contains("iTween works with C#, JavaScript and Boo", log);
        Assert.DoesNotContain("OpenURL", log);

        // GUILayout.Click picks the button by its text, and the click takes effect on the next
        // step, whose log holds the OpenURL line.
        GUILayout.Click("http://itween.pixelplacement.com");
        Assert.Contains("OpenURL http://itween.pixelplacement.com", Log(() => EngineLoop.Step(0.02f)));
    }

    [Fact]
    public void NativeInterfaceHandlerQuitsOnEscape()
    {
        Play(() => new GameObject("Back").AddComponent<NativeInterfaceHandler>());
        // Without Escape, a one-second run advances Time.time to about 1.
        EngineLoop.Run(1f);
        Assert.True(Time.time > 0.99f);

        // After Escape, a ten-second run stops with Time.time under 1.1, so the quit ended the
        // loop.
        Input.SetKeyDown(KeyCode.Escape);
        EngineLoop.Run(10f);
        Assert.True(Time.time < 1.1f);
    }

    [Fact]
    public void ArcFlightStartsAgainFromTheStartAfterItsEndTime()
    {
        GameObject ball = null;
        Play(() =>
        {
            GameObject launcher = new GameObject("Launcher");
            ball = new GameObject("Ball");
            ball.transform.parent = launcher.transform;
            TESTAAAAAA arc = launcher.AddComponent<TESTAAAAAA>();
            arc.moveEndPos = At("End", 10, 0, 0).transform;
            // The private thisTr field is pointed at the ball, so the arc moves the child and not
            // the launcher.
            typeof(TESTAAAAAA).GetField("thisTr", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(arc, ball.transform);
        });
        List<float> xs = new List<float>();
        // 100 steps of 0.02 seconds cover two seconds, and each x is recorded.
        for (int i = 0; i < 100; i++)
        {
            EngineLoop.Step(0.02f);
            xs.Add(ball.transform.position.x);
        }
        // 6 units a second of flight time for 2 seconds of it, then back to the start and again
        int end = xs.FindIndex(x => x > 11f);
        // Max(end, 0) keeps the search start valid when no x passed 11. back is the first exact 0
        // after the peak, and later positive x values show the flight started again.
        int back = xs.FindIndex(Math.Max(end, 0), x => x == 0f);
        Assert.True(end > 0 && back > end && xs.Skip(back).Any(x => x > 0f), string.Join(" ", xs));
    }
}
