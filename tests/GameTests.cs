/*
 * Drives the Sample and Splash scenes that Game.Register builds, frame by frame through the stub
 * engine, and asserts what the game's scripts do to cameras, panels, buttons, materials,
 * particles, images and analytics output. xUnit makes a fresh GameTests for each test, and its
 * constructor resets the static state the tests change (console writer, timeScale, input axes) and
 * reloads Sample. Time.now and Time.frameCount carry on from earlier tests, so assertions count
 * frames from the constructor. A frame is Player.step, 0.1 s, times timeScale of game time.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using static Game;
using static UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager;
using N = System.Numerics;
using Object = UnityEngine.Object;

// One class, so the tests share the engine's static state one at a time. Each starts in the example's "Sample" scene.
public class GameTests
{
    /// <summary>
    /// The constructor routes Console here, so the analytics tests compare against everything
    /// printed.
    /// </summary>
    readonly StringWriter printed = new();

    public GameTests()
    {
        Console.SetOut(printed);
        Register();
        // Time is static; the destroy test sets timeScale itself and the action camera test sees
        // it at 0.2.
        Time.timeScale = 1;
        // Axis values live in a static dictionary and persist across tests until set again.
        foreach (var axis in new[] { "Horizontal", "Vertical", "Vertical 3", "Vertical 1", "Horizontal 1", "Mouse X", "Mouse Y" }) SetAxis(axis, 0);
        // Loading Sample marks every earlier object gone. No frame has run yet, so no Start has
        // either.
        SceneManager.LoadScene("Sample");
    }

    static void Frames(int count) { for (int i = 0; i < count; i++) Player.Frame(); }
    /// <summary>
    /// GameObject.Find gives null while the main camera is inactive, as during the action camera's
    /// slow motion, and this then throws.
    /// </summary>
    static Transform Camera => GameObject.Find("Main Camera").transform;
    /// <summary>
    /// The rotation applied to +Z, the axis LookRotation turns toward its target.
    /// </summary>
    static N.Vector3 Forward(Transform t) => t.rotation * new Vector3(0, 0, 1);
    static (float, bool, bool) Shown(CanvasGroup g) => (g.alpha, g.interactable, g.blocksRaycasts);

    [Fact]
    public void Splash_loads_Sample_after_12_seconds_and_at_once_from_the_skip_button()
    {
        SceneManager.LoadScene("Splash");
        // 119 frames are 11.9 s and the scene is still Splash; two more reach 12.1 s, by when
        // Sample must be loaded.
        Frames(119);
        Assert.Equal("Splash", SceneManager.current);
        Frames(2);
        Assert.Equal("Sample", SceneManager.current);
        SceneManager.LoadScene("Splash");
        // One frame runs the new splash's Start before its skip method is called; the load shows
        // after the next frame.
        Frames(1);
        Find<Splash>("Splash").gotoscene1();
        Frames(1);
        Assert.Equal("Sample", SceneManager.current);
    }

    [Theory, InlineData(1f, 100), InlineData(0.5f, 200)]
    public void DestroyMe_destroys_its_object_after_deathtimer_seconds_of_scaled_time(float timeScale, int frames)
    {
        Time.timeScale = timeScale;
        // Both cases are 10 s of game time: 100 × 0.1 × 1 and 200 × 0.1 × 0.5. Two frames short,
        // the explosion remains; one frame past, it is gone.
        Frames(frames - 2);
        Assert.NotNull(GameObject.Find("Explosion"));
        Frames(3);
        Assert.Null(GameObject.Find("Explosion"));
    }

    [Fact]
    public void Placement_camera_waits_flies_to_its_start_then_moves_with_damped_clamped_axes()
    {
        var start = Camera.position;
        // After 19 frames, 1.9 s, the camera has not left (0, 30, -40).
        Frames(19);
        Assert.Equal(start, Camera.position);
        Frames(40);
        var p = Camera.position;
        // After 40 more frames it is nearer StartPos (0, 20, -20) than to where it began.
        Assert.True(N.Vector3.Distance(p, Find<PlacementCamera>("Main Camera").StartPos.position) < N.Vector3.Distance(start, p));
        SetAxis("Horizontal", 1);
        Frames(1);
        // One frame of Horizontal 1 moves x by -0.1 and leaves z alone.
        Assert.Equal(p.x - 0.1f, Camera.position.x, 4);
        Assert.Equal(p.z, Camera.position.z, 4);
        SetAxis("Vertical", 1);
        Frames(100);
        // With both axes held for 100 frames, x and z stop at xMinLimit -15 and zMinLimit -30 from
        // Register.
        Assert.Equal((-15f, -30f), (Camera.position.x, Camera.position.z));
        SetAxis("Vertical 3", 1);
        Frames(50);
        Assert.True(Camera.position.y < 5);
    }

    [Fact]
    public void Battle_camera_moves_and_turns_on_its_own_axes_damped_within_its_limits_and_shakes_back_to_rest()
    {
        Find<ActiveDeactiveBattleStarted>("Battle UI").ShowBattlePanel();
        Frames(30);
        var p = Camera.position;
        var forward = Forward(Camera);
        SetAxis("Vertical 1", 1);
        Frames(1);
        // One frame of Vertical 1 moves 0.3 units straight along the camera's forward.
        Assert.Equal(0.3f, N.Vector3.Distance(p, Camera.position), 4);
        Assert.True(N.Vector3.Distance(forward, N.Vector3.Normalize(Camera.position - p)) < 1e-4);
        SetAxis("Mouse X", 30);
        Frames(10);
        // Mouse X turns about the vertical: forward keeps its height and swings toward +X. Mouse Y
        // then raises it.
        Assert.Equal(forward.Y, Forward(Camera).Y, 4);
        Assert.True(Forward(Camera).X > 0.1f);
        SetAxis("Mouse Y", 30);
        Frames(5);
        Assert.True(Forward(Camera).Y > forward.Y);
        Frames(100);
        // These are the battle camera's limits from Register.
        Assert.InRange(Camera.position.x, -20, 20);
        Assert.InRange(Camera.position.y, 2, 15);
        Assert.InRange(Camera.position.z, -25, 25);
        foreach (var axis in new[] { "Vertical 1", "Mouse X", "Mouse Y" }) SetAxis(axis, 0);
        Frames(50);
        var steady = Camera.position;
        // The shake starts from a camera at rest. After 5 frames it has moved; after 13 frames,
        // 1.3 s and past a shakeDuration of 1, shaketrue is off and the camera is back within
        // 1e-3.
        CameraMovement.Instance.CameraShake();
        Frames(5);
        Assert.NotEqual(steady, Camera.position);
        Frames(8);
        Assert.False(CameraMovement.Instance.shaketrue);
        Assert.True(N.Vector3.Distance(steady, Camera.position) < 1e-3);
    }

    [Theory, InlineData(true), InlineData(false)]
    public void Battle_start_hides_both_panels_and_the_battle_camera_keeps_driving(bool check)
    {
        var ui = Find<ActiveDeactiveBattleStarted>("Battle UI");
        // Both panels end hidden (alpha 0, not interactable, no raycasts), with placement off and
        // battle control on. HideBattlePanel brings back only OtherPanel, with either argument,
        // and leaves the cameras as they were.
        ui.ShowBattlePanel();
        Assert.Equal((0f, false, false), Shown(ui.BattlePanel));
        Assert.Equal((0f, false, false), Shown(ui.OtherPanel));
        Assert.Equal((false, true), (ui.cam.enabled, ui.control.enabled));
        ui.HideBattlePanel(check);
        Assert.Equal((0f, false, false), Shown(ui.BattlePanel));
        Assert.Equal((1f, true, true), Shown(ui.OtherPanel));
        Assert.Equal((false, true), (ui.cam.enabled, ui.control.enabled));
    }

    [Fact]
    public void Action_camera_looks_at_its_target_in_slow_motion_for_0_8_scaled_seconds()
    {
        var action = Find<ActionCamera>("Action Camera");
        var target = GameObject.Find("Soldier").transform;
        action.PlayerControls.alpha = 0.5f;
        // The controls keep the 0.5 alpha set above but stop taking input; the main camera object
        // goes inactive and time runs at 0.2.
        action.SetTarget(target);
        Assert.Equal((false, 0.2f), (action.MainCameraObj.activeSelf, Time.timeScale));
        Assert.Equal((0.5f, false, false), Shown(action.PlayerControls));
        // At 0.02 s per frame, 35 frames are 0.7 s, still slow motion and facing the soldier. 45
        // frames are 0.9 s, past 0.8, and everything is restored, with the action object inactive.
        Frames(35);
        Assert.True(N.Vector3.Distance(Forward(action.transform), N.Vector3.Normalize(target.position - action.transform.position)) < 1e-4);
        Assert.Equal(0.2f, Time.timeScale);
        Frames(10);
        Assert.Equal((true, 1f), (action.MainCameraObj.activeSelf, Time.timeScale));
        Assert.Equal((1f, true, true), Shown(action.PlayerControls));
        Assert.False(action.ActionObj.activeSelf);
    }

    [Fact]
    public void Army_buttons_take_their_character_by_index_and_epic_buttons_by_position()
    {
        // The 99 written here shows on a button, so the buttons read SaveData after this point.
        SaveData.Instance.CharacterIDs[0].CharacterID = 99;
        // The Epic panel is activated so its button joins the search, which skips inactive
        // objects.
        Find<ArmySelection>("Army Tabs").armyClass[1].SetActive(true);
        Frames(2);
        var buttons = Object.FindObjectsOfType<ShowImageOnButtons>();
        // Infantry's index {2, 0} picks CharacterIDs[2] (21, 2) then CharacterIDs[0] (99, 1);
        // Epic, with no index, takes EpicCharacters[0] (40, 0). Sprite names follow the character
        // ID, and 99 gets no sprite.
        Assert.Equal(new[] { (21, 2, "21"), (99, 1, null), (40, 0, "40") }, buttons.Select(b => (b.characterId, b.UpgradeId, b.GetComponent<Image>().sprite?.name)));
        Assert.All(buttons, b => Assert.Same(GameObject.Find("Specification"), b.specification.gameObject));
        // The epic button's x is 0 and its Locked is the Army's Locked object.
        Assert.Equal((0, GameObject.Find("Locked")), (buttons[2].x, buttons[2].Locked));
    }

    [Fact]
    public void Class_tab_shows_its_class_and_moves_the_highlight_under_the_selected_tab()
    {
        var tabs = Find<ArmySelection>("Army Tabs");
        var highlight = tabs.HighlightedImage.GetComponent<RectTransform>();
        // Nonzero offsets, so their reset to zero can be seen.
        highlight.offsetMin = highlight.offsetMax = new Vector2(4, 4);
        tabs.ShowClass(tabs.armyClass[1]);
        // Click only records the selection; SwitchHighlighted then moves the highlight under the
        // clicked Epic Tab and zeroes its offsets.
        Click("Epic Tab");
        tabs.SwitchHighlighted();
        Assert.Equal(new[] { false, true }, tabs.armyClass.Select(c => c.activeSelf));
        Assert.Same(GameObject.Find("Epic Tab").transform, highlight.parent);
        Assert.Equal((default(Vector2), default(Vector2)), (highlight.offsetMin, highlight.offsetMax));
    }

    [Theory, InlineData(NPCTeams.TeamA, "Red"), InlineData(NPCTeams.TeamB, "Blue")]
    public void Soldier_mesh_takes_the_material_of_its_team(NPCTeams team, string material)
    {
        Find<NPCBehaviour>("Soldier").Team = team;
        // After one frame, team A shows Red and team B Blue, replacing the body's Grey.
        Frames(1);
        Assert.Equal(material, Find<MeshRenderer>("Body").material.name);
    }

    [Fact]
    public void Particle_systems_take_their_entry_gradient_every_frame()
    {
        var entry = Find<particleColorChanger>("Explosion").colorChangeList[0];
        Frames(1);
        // A gradient swapped in after the first frame still reaches both systems, so it is applied
        // every frame, not once.
        entry.customer_Gradient = new Gradient();
        Frames(1);
        Assert.All(entry.colored_ParticleSystem, p => Assert.Same(entry.customer_Gradient, p.colorOverLifetime.color));
    }

    [Fact]
    public void Reveal_swaps_the_images_2_seconds_after_an_enable_and_a_deactivation_stops_the_wait()
    {
        var reveal = Find<ActiveObjs>("Reveal");
        string Images() => string.Concat(new[] { reveal.Image1, reveal.Image2, reveal.Image3, reveal.Image4 }.Select(i => i.activeSelf ? 1 : 0));
        // At 1.5 s the object is switched off and on: the stub drops its coroutines and sends
        // OnEnable. 1.5 s later the images still read 1100, so the first wait, due at 2 s, was
        // stopped; 2.5 s after the re-enable they read 0011.
        Frames(15);
        reveal.gameObject.SetActive(false);
        reveal.gameObject.SetActive(true);
        Frames(15);
        Assert.Equal("1100", Images());
        Frames(10);
        Assert.Equal("0011", Images());
    }

    [Fact]
    public void Session_analytics_report_start_pause_resume_and_quit_but_no_resume_without_a_pause()
    {
        // Sample never ran a frame, so its Analytics reporter never started and only the splash's
        // reporter prints.
        SceneManager.LoadScene("Splash");
        Frames(1);
        // The first false, with no pause before it, prints nothing; the others give GamePaused and
        // GameResume, and quit gives GameQuit.
        foreach (var pause in new[] { false, true, false }) Player.Send("OnApplicationPause", pause);
        Player.Send("OnApplicationQuit");
        Assert.Equal("Start GameStart|Complete GamePaused|Start GameResume|Complete GameQuit|", printed.ToString().Replace("GameAnalytics: progression ", "").Replace(Environment.NewLine, "|"));
    }

    [Fact]
    public void Button_analytics_reports_the_name_it_is_called_with()
    {
        // A single design event line, named as called.
        Find<ButtonAnalytics>("Won Button").callAnalytics("BattleWon");
        Assert.Equal("GameAnalytics: design BattleWon" + Environment.NewLine, printed.ToString());
    }

    [Theory, InlineData("Analytics", true), InlineData("", false)]
    public void Advertising_id_is_requested_with_the_activity_for_a_named_object(string name, bool answer)
    {
        // A named object gives true and an empty name gives false.
        Assert.Equal(answer, AdvertisementIdentifierWrapper.init(name));
    }
}
