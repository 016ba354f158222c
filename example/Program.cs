// The host's part: registers the two scenes the game names, builds their objects from the game's
// scripts, runs the frame loop at a fixed step, feeds a player's input and prints what changed.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityStandardAssets.CrossPlatformInput;
using Object = UnityEngine.Object;

/// <summary>
/// Holds the scene builders, the lookup and input helpers that the tests also use through using
/// static Game, and a scripted session that Main replays.
/// </summary>
public static class Game
{
    /// <summary>
    /// Makes a new GameObject holding one T and parents it. Inside a scene builder
    /// SceneManager.loading is true, so AddComponent holds back Awake until LoadScene has built
    /// every object.
    /// </summary>
    static T Add<T>(string name, Transform parent = null) where T : Component, new() { var c = new GameObject(name).AddComponent<T>(); c.transform.parent = parent; return c; }
    /// <summary>
    /// An empty object used only as a pose. Pitch is in degrees about X, so 60 tilts the main
    /// camera's forward down toward the ground.
    /// </summary>
    static Transform Point(string name, Vector3 position, float pitch) { var t = new GameObject(name).transform; (t.position, t.rotation) = (position, Quaternion.Euler(pitch, 0, 0)); return t; }
    static SaveData.Character Character(int id, int upgrade) => new() { CharacterID = id, UpgradeID = upgrade };

    /// <summary>
    /// Fills SceneManager.scenes with builders. LoadScene runs a builder only after marking the
    /// previous scene's objects gone, and each call builds fresh objects, so the tests can reload
    /// Sample for every case.
    /// </summary>
    public static void Register()
    {
        // ReportAnalytics sits on the splash object itself, so this reporter exists only while
        // Splash is the scene.
        SceneManager.scenes["Splash"] = () => Add<Splash>("Splash").gameObject.AddComponent<ReportAnalytics>();
        SceneManager.scenes["Sample"] = () =>
        {
            Add<EventSystem>("EventSystem");
            Add<ReportAnalytics>("Analytics");
            Add<ButtonAnalytics>("Won Button");
            var camera = Point("Main Camera", new Vector3(0, 30, -40), 60);
            // Both camera scripts move the same Main Camera transform. The battle one starts
            // disabled, and the Battle UI holds both as cam and control.
            var placement = camera.gameObject.AddComponent<PlacementCamera>();
            (placement.StartPos, placement.totaltime, placement.MoveSpeed) = (Point("Placement Start", new Vector3(0, 20, -20), 45), 3, 10);
            (placement.xMinLimit, placement.xMaxLimit, placement.yMinLimit, placement.yMaxLimit, placement.zMinLimit, placement.zMaxLimit) = (-15, 15, 5, 30, -30, 10);
            var battle = camera.gameObject.AddComponent<CameraMovement>();
            (battle.enabled, battle.StartPos, battle.MoveSpeed, battle.shakeDuration) = (false, Point("Battle Start", new Vector3(0, 8, -12), 20), 10, 1);
            (battle.xMinLimit, battle.xMaxLimit, battle.yMinLimit, battle.yMaxLimit, battle.zMinLimit, battle.zMaxLimit) = (-20, 20, 2, 15, -25, 25);
            var ui = Add<ActiveDeactiveBattleStarted>("Battle UI");
            (ui.BattlePanel, ui.OtherPanel, ui.cam, ui.control) = (Add<CanvasGroup>("BattlePanel"), Add<CanvasGroup>("OtherPanel"), placement, battle);
            // ActionObj is the action camera's own object and MainCameraObj is the main camera,
            // two separate objects.
            var action = Add<ActionCamera>("Action Camera");
            (action.MainCameraObj, action.PlayerControls, action.ActionObj) = (camera.gameObject, Add<CanvasGroup>("Controls"), action.gameObject);
            action.transform.position = new Vector3(3, 4, -10);
            var save = Add<SaveData>("SaveData");
            save.CharacterIDs = new[] { Character(12, 1), Character(15, 0), Character(21, 2) };
            save.EpicCharacters = new[] { Character(40, 0) };
            var prefabs = new GameObject("Prefabs"); // inactive, so the prefab itself never starts
            prefabs.SetActive(false);
            // The prefab's parent is inactive, so the prefab's ShowImageOnButtons never gets Start
            // and FindObjectsOfType skips it. Only clones made under a panel count.
            var prefab = Add<Image>("Button", prefabs.transform).gameObject;
            prefab.AddComponent<ShowImageOnButtons>();
            // Two buttons take their characters through index {2, 0}; the single Epic button below
            // has an empty index.
            var infantry = Add<InstantiateButtons>("Infantry");
            (infantry.index, infantry.ButtonPrefab, infantry.NumberOfButtons) = (new List<int> { 2, 0 }, prefab, 2);
            var epic = Add<InstantiateButtons>("Epic");
            (epic.type, epic.index, epic.ButtonPrefab, epic.NumberOfButtons) = (CharacterTypes.Epic, new List<int>(), prefab, 1);
            var army = Add<ButtonsInstantiateManager>("Army");
            army.gameObject.AddComponent<ClassContainer>();
            (army.AllPanels, army.specification, army.Locked) = (new[] { infantry, epic }, Add<ShowSpecificationOfArmyMan>("Specification"), new GameObject("Locked"));
            // HighlightedImage is the Highlight object, whose RectTransform replaced its
            // Transform, parented under Infantry Tab's RectTransform.
            var tabs = Add<ArmySelection>("Army Tabs");
            (tabs.armyClass, tabs.HighlightedImage) = (new[] { infantry.gameObject, epic.gameObject }, Add<RectTransform>("Highlight", Add<RectTransform>("Infantry Tab").transform).gameObject);
            // Epic Tab is reached only by name, for Click.
            Add<RectTransform>("Epic Tab");
            // While Epic is inactive, its button stays out of GameObject.Find and
            // FindObjectsOfType.
            epic.gameObject.SetActive(false);
            var soldier = Add<NPCBehaviour>("Soldier");
            (soldier.Team, soldier.MaterialTeamA, soldier.MaterialTeamB) = (NPCTeams.TeamB, new Material { name = "Red" }, new Material { name = "Blue" });
            var body = Add<MeshRenderer>("Body", soldier.transform);
            // Body starts Grey; the soldier line in State shows whatever material ChangeTexture
            // gives it.
            body.material = new Material { name = "Grey" }; body.gameObject.AddComponent<ChangeTexture>();
            var effect = Add<particleColorChanger>("Explosion");
            effect.gameObject.AddComponent<destroyMe>();
            var systems = new[] { Add<ParticleSystem>("Flames", effect.transform), Add<ParticleSystem>("Smoke", effect.transform) };
            // One entry covers both systems, so both are expected to show the same gradient.
            effect.colorChangeList = new[] { new particleColorChanger.colorChange { Name = "Fire", colored_ParticleSystem = systems, customer_Gradient = new Gradient() } };
            var reveal = Add<ActiveObjs>("Reveal");
            var images = Enumerable.Range(1, 4).Select(i => Add<Image>("Image" + i, reveal.transform).gameObject).ToArray();
            (reveal.Image1, reveal.Image2, reveal.Image3, reveal.Image4) = (images[0], images[1], images[2], images[3]);
            // Only Image1 and Image2 start active, the 1100 pattern the reveal test starts from.
            images[2].SetActive(false); images[3].SetActive(false);
        };
    }

    /// <summary>
    /// GameObject.Find skips inactive objects, so an inactive name gives null and this throws.
    /// State reads Main Camera with ?. instead and prints off while it is inactive.
    /// </summary>
    public static T Find<T>(string name) => GameObject.Find(name).GetComponent<T>();
    /// <summary>
    /// Only records the selection and invokes nothing, so the session and the tests call the tab's
    /// methods themselves right after.
    /// </summary>
    public static void Click(string name) => EventSystem.current.currentSelectedGameObject = GameObject.Find(name);
    /// <summary>
    /// Axis values persist until set again, which is why the session later sets each axis back to
    /// 0.
    /// </summary>
    static void Axes(params (string name, float value)[] axes) { foreach (var (name, value) in axes) CrossPlatformInputManager.SetAxis(name, value); }

    // What the player sees, by name; a line is printed for each step in which any of it changed.
    static (string, string)[] State() => SceneManager.current != "Sample" ? new[] { ("scene", SceneManager.current) } : new[]
    {
        ("scene", SceneManager.current),
        ("camera", GameObject.Find("Main Camera")?.transform.position.ToString() ?? "off"),
        ("panels", $"battle {Find<ActiveDeactiveBattleStarted>("Battle UI").BattlePanel.alpha} other {Find<ActiveDeactiveBattleStarted>("Battle UI").OtherPanel.alpha}"),
        ("controls clickable", Find<CanvasGroup>("Controls").interactable.ToString()),
        ("timeScale", Time.timeScale.ToString()),
        ("buttons", string.Join(" ", Object.FindObjectsOfType<ShowImageOnButtons>().Select(b => b.characterId + "=" + (b.GetComponent<Image>().sprite?.name ?? "none")))),
        ("soldier", Find<MeshRenderer>("Body").material.name),
        ("gradients", string.Join(" ", Object.FindObjectsOfType<ParticleSystem>().Select(p => p.colorOverLifetime.color == null ? "plain" : "fire"))),
        ("images", string.Join(" ", Object.FindObjectsOfType<Image>().Select(i => i.gameObject.name).Where(n => n.StartsWith("Image")))),
    };

    static void Main()
    {
        // Keys are frame numbers at 0.1 s each, so 175 is 17.5 s, after Splash has handed over to
        // Sample (by 12.1 s in the tests).
        var session = new Dictionary<int, Action>
        {
            [175] = () => Axes(("Horizontal", 1), ("Vertical", 0.5f)),
            [195] = () => Axes(("Horizontal", 0), ("Vertical", 0), ("Vertical 3", 1)),
            [205] = () => Axes(("Vertical 3", 0)),
            [210] = () => { Click("Epic Tab"); var tabs = Find<ArmySelection>("Army Tabs"); tabs.ShowClass(tabs.armyClass[1]); tabs.SwitchHighlighted(); },
            [220] = () => Find<ActiveDeactiveBattleStarted>("Battle UI").ShowBattlePanel(),
            [250] = () => Axes(("Vertical 1", 1), ("Mouse X", 10)),
            [270] = () => Axes(("Vertical 1", 0), ("Mouse X", 0), ("Horizontal 1", 1), ("Mouse Y", 5)),
            [285] = () => Axes(("Horizontal 1", 0), ("Mouse Y", 0)),
            [290] = () => CameraMovement.Instance.CameraShake(),
            [305] = () => Find<ActionCamera>("Action Camera").SetTarget(GameObject.Find("Soldier").transform),
            [350] = () => { Find<ActiveDeactiveBattleStarted>("Battle UI").HideBattlePanel(true); Find<ButtonAnalytics>("Won Button").callAnalytics("BattleWon"); },
        };
        // Register must come first, because LoadScene looks the name up in scenes.
        Register(); SceneManager.LoadScene("Splash");
        // Starts empty, so the first frame prints every item.
        var last = new Dictionary<string, string>();
        for (int frame = 1; frame <= 355; frame++)
        {
            // Input is applied before Player.Frame, so that frame's Update already reads it.
            if (session.TryGetValue(frame, out var input)) input();
            Player.Frame();
            // A key missing from last counts as changed, so the switch to Sample prints every
            // item, not only scene.
            var changed = State().Where(s => !last.TryGetValue(s.Item1, out var v) || v != s.Item2).ToList();
            foreach (var (name, value) in changed) last[name] = value;
            // Frame 175 prints as " 17.5s".
            if (changed.Count > 0) Console.WriteLine($"{frame * Player.step,5:F1}s " + string.Join("; ", changed.Select(c => c.Item1 + ": " + c.Item2)));
        }
        // These go to every active, enabled script of Sample, including its Analytics reporter: a
        // pause, a resume, then quit.
        Player.Send("OnApplicationPause", true); Player.Send("OnApplicationPause", false); Player.Send("OnApplicationQuit");
        Console.WriteLine("advertising ID requested for Analytics: " + AdvertisementIdentifierWrapper.init("Analytics"));
    }
}
