// The engine host's part: builds the scenes and prefabs, runs the frame loop, reads a user's
// commands and prints the screen after each.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using PlayFab;
using Photon.Pun;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// All state lives in Host and the stub services, so Start must run before Do or Screen.
/// </summary>
public static class Example
{
    /// <summary>
    /// The prefab's key in Host.Prefabs. Game reads the prefab under this key, and the Photon
    /// stub's Instantiate copies prefabs by the same name.
    /// </summary>
    public const string PlayerPrefab = "Prefabs/Player";

    /// <summary>
    /// Blank lines are skipped without advancing time. Every other line is echoed, run through Do
    /// and followed by a fresh screen. The loop ends when Host.Quit is set or ReadLine returns null
    /// at the end of input.
    /// </summary>
    public static void Main()
    {
        Start();
        Console.Write(Screen());
        string line;
        while (!Host.Quit && (line = Console.ReadLine()) != null)
        {
            if (line.Trim().Length == 0) continue;
            Console.WriteLine("> " + line);
            Do(line);
            Console.Write(Screen());
        }
    }

    /// <summary>A fresh install: the backend's title data, the scenes and prefabs, then the Entry scene.</summary>
    public static void Start()
    {
        Host.Reset();
        PlayFabServer.Reset();
        // Title data values are all strings; WinnerP and LoserP hold their numbers as text.
        PlayFabServer.TitleData["Version"] = "1.0";
        PlayFabServer.TitleData["WinnerP"] = "15";
        PlayFabServer.TitleData["LoserP"] = "5";
        PlayFabServer.TitleData["VoteButton"] = "https://store.example.com/duel";
        PlayFabServer.TitleData["AdsMain"] = "rewardedVideo";
        // Scene names map to the methods that build their objects.
        Host.Scenes["Entry"] = Entry;
        Host.Scenes["Main"] = MainMenu;
        Host.Scenes["Game"] = Game;
        // Prefabs are built once and kept in Host.Prefabs. Game takes components straight from
        // these objects, and the Photon stub copies them from here.
        Host.AddPrefab(PlayerPrefab, PlayerFighter());
        // Bullet() returns the component, so .gameObject gives the object to register.
        Host.AddPrefab("Bullet", Bullet().gameObject);
        Host.Load("Entry");
        // Runs 0.1 s of game time before the first screen, as Do does after every command.
        Host.Run(0.1f);
    }

    /// <summary>Runs one command, then 0.1 s of game time.</summary>
    public static void Do(string command)
    {
        // Splits into at most three words: the command, an object name and the rest of the line.
        // So "type Name Ann Lee" keeps "Ann Lee" whole in words[2]. A command of only spaces
        // leaves words empty, so callers pass non-blank lines as Main does.
        string[] words = command.Trim().Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
        // Null when there is no second word or no object of that name. The click, type and touch
        // cases then fall through to default.
        GameObject target = words.Length > 1 ? GameObject.Find(words[1]) : null;
        // Cases for the same word are tried in order: a click goes to a Button if the object has
        // one, else to a Toggle. A click on an object with neither prints the "cannot" line.
        switch (words[0])
        {
            case "click" when target && target.GetComponent<Button>() is Button button:
                // A Button that is not interactable ignores the click without printing anything.
                if (button.interactable) button.onClick.Invoke();
                break;
            case "click" when target && target.GetComponent<Toggle>() is Toggle toggle:
                toggle.isOn = !toggle.isOn;
                break;
            case "type" when target && target.GetComponent<InputField>() is InputField field:
                // "type Name" with no text clears the field.
                field.text = words.Length > 2 ? words[2] : "";
                break;
            case "touch" when target:
                Host.Touch(target.transform.position);
                break;
            case "move":
                // The number is parsed with the invariant culture, so "1.5" reads the same on any
                // locale; the word after the command must be present.
                Host.MoveTouch(float.Parse(words[1], CultureInfo.InvariantCulture));
                break;
            case "release":
                Host.Release();
                break;
            case "wait":
                // "wait 2" runs 2 s here plus the 0.1 s below, so 2.1 s in all.
                Host.Run(float.Parse(words[1], CultureInfo.InvariantCulture));
                break;
            default:
                Host.Out.WriteLine($"(cannot {command})");
                break;
        }
        // Every command, even one that is not understood, advances time by 0.1 s.
        Host.Run(0.1f);
    }

    /// <summary>The scene's name, then a line for each active UI element.</summary>
    public static string Screen()
    {
        StringBuilder screen = new StringBuilder($"== {UnityEngine.SceneManagement.SceneManager.GetActiveScene().name} ==\n");
        // Only root objects active in the hierarchy start a walk; Print reaches their children.
        foreach (GameObject o in Host.Objects.Where(o => o.activeInHierarchy && o.transform.parent == null).ToList()) Print(o, screen);
        return screen.ToString();
    }

    static void Print(GameObject o, StringBuilder screen)
    {
        // An inactive object returns before its child loop, so its whole subtree drops off the
        // screen.
        if (!o.activeSelf) return;
        // One object can give several lines in the order Text, Button, Toggle, InputField. A
        // dialog's OK button prints "[ButtonOk]" and then its label child "TextOkButon: ...".
        if (o.GetComponent<Text>() is Text text) screen.AppendLine($"{o.name}: {text.text}");
        if (o.GetComponent<Button>() != null) screen.AppendLine($"[{o.name}]");
        if (o.GetComponent<Toggle>() is Toggle toggle) screen.AppendLine($"{o.name}: {(toggle.isOn ? "on" : "off")}");
        if (o.GetComponent<InputField>() is InputField field) screen.AppendLine($"{o.name}: {field.text}");
        for (int i = 0; i < o.transform.childCount; i++) Print(o.transform.GetChild(i).gameObject, screen);
    }

    // ---- building blocks, as a scene file would hold them ----

    static readonly Type[] Parts = { typeof(Text), typeof(Image), typeof(Button), typeof(Toggle), typeof(InputField), typeof(AudioSource) };
    /// <summary>
    /// Fields of these types are built as children and then filled themselves, so their own fields
    /// get children too.
    /// </summary>
    static readonly Type[] Panels = { typeof(MessageUI), typeof(SettingUI), typeof(UserUI), typeof(PrivacyPolicyUI), typeof(SoundManager) };

    static GameObject Node(string name, Transform parent, float x = 0, float y = 0, params Type[] components)
    {
        // RectTransform goes first, so every node's transform can be cast to RectTransform, as
        // Game and Label do. The position is set after parenting, as a world position.
        GameObject o = new GameObject(name, components.Prepend(typeof(RectTransform)).ToArray());
        o.transform.SetParent(parent);
        o.transform.position = new Vector3(x, y);
        return o;
    }

    static T Add<T>(string name, Transform parent, float x = 0, float y = 0) where T : Component =>
        (T)Part(typeof(T), name, parent, x, y);

    static Component Part(Type type, string name, Transform parent, float x = 0, float y = 0)
    {
        // A Button always comes with an Image on the same object.
        Type[] parts = type == typeof(Button) ? new[] { typeof(Image), type } : new[] { type };
        return Node(name, parent, x, y, parts).GetComponent(type);
    }

    /// <summary>Gives each unassigned UI field of the component a new child named after the field.</summary>
    static T Fill<T>(T component) where T : Component
    {
        // DeclaredOnly limits this to public instance fields declared by the component's own
        // class, not inherited ones.
        foreach (FieldInfo f in component.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly))
        {
            // A field already holding a live object is kept, so builders set some fields before
            // Fill and Fill adds only the rest. Unity's bool test makes a destroyed object count
            // as unset.
            if (f.GetValue(component) is UnityEngine.Object set && set) continue;
            // Fields of any other type, such as lists or strings, are left as they are.
            if (f.FieldType == typeof(GameObject)) f.SetValue(component, Node(f.Name, component.transform));
            else if (Parts.Contains(f.FieldType)) f.SetValue(component, Part(f.FieldType, f.Name, component.transform));
            else if (Panels.Contains(f.FieldType)) f.SetValue(component, Fill(Part(f.FieldType, f.Name, component.transform)));
        }
        // Returns the same component so calls nest, as in Hidden(Fill(Add(...))).
        return component;
    }

    static T Hidden<T>(T component) where T : Component
    {
        component.gameObject.SetActive(false);
        return component;
    }

    /// <summary>A hidden dialog whose button labels sit on their buttons.</summary>
    static MessageUI Dialog(string name, Transform parent)
    {
        MessageUI dialog = Hidden(Fill(Add<MessageUI>(name, parent)));
        // Fill puts every field directly under the dialog. Moving the two labels under their
        // buttons makes them print beneath them.
        dialog.TextOkButon.transform.SetParent(dialog.ButtonOk.transform);
        dialog.TextCancleButton.transform.SetParent(dialog.ButtonCancle.transform);
        return dialog;
    }

    static void Camera()
    {
        // At z = -10 the camera sits in front of objects placed at z = 0.
        new GameObject("Camera", typeof(Camera)).transform.position = new Vector3(0, 0, -10);
    }

    static PrivacyPolicyUI Policy()
    {
        // Built at the root and hidden.
        PrivacyPolicyUI policy = Hidden(Fill(Add<PrivacyPolicyUI>("PrivacyPolicyUI", null)));
        policy.URL = "https://privacy.example.com/duel";
        // Added after Fill, so PolicyText is not one of the component's fields.
        Add<Text>("PolicyText", policy.transform).text = "Please accept the privacy policy to play.";
        return policy;
    }

    // ---- scenes ----

    static void Entry()
    {
        Camera();
        // The four managers share one object. GameManager's Awake calls DontDestroyOnLoad on it,
        // so all four stay through later scenes.
        GameObject managers = new GameObject("GameManager", typeof(GameManager), typeof(QuabeLorAPIServer),
            typeof(QuabeLorAPILeaderBored), typeof(QuabeLorAdsHelperUnityAds));
        Fill(managers.GetComponent<GameManager>());
        InitializerManager init = new GameObject("InitializerManager", typeof(InitializerManager)).GetComponent<InitializerManager>();
        // A hidden child whose text starts in the same "Loading {0}%" form that FullAmountLoading
        // writes, here with 0.
        init.Container = Hidden(Add<Text>("Container", init.transform)).gameObject;
        init.Container.GetComponent<Text>().text = "Loading 0%";
        init.Message = Dialog("Message", init.transform);
        init.PolicyUI = Policy();
    }

    static void MainMenu()
    {
        Camera();
        MainUIScript menu = Add<MainUIScript>("MainUI", null);
        PrivacyPolicyUI policy = Policy();
        // Assigned before Fill(menu), so Fill keeps this panel instead of making another.
        SettingUI settings = menu.SettingUI = Add<SettingUI>("SettingUI", menu.transform);
        settings.PolicyUI = policy;
        settings.SoundPanel = Node("SoundPanel", settings.transform);
        settings.ValueVolumSound = new List<Image>();
        for (int i = 1; i <= 10; i++) settings.ValueVolumSound.Add(Add<Image>("ValueVolumSound" + i, settings.SoundPanel.transform));
        // PolicyUI and SoundPanel were set first, so Fill(settings) builds only its remaining
        // fields.
        Fill(settings);
        menu.MessageBox = Dialog("MessageBox", menu.transform);
        menu.MessageBoxRateUS = Dialog("MessageBoxRateUS", menu.transform);
        // The two dialogs and SettingUI are already set, so Fill adds only the rest, including
        // UserUI.
        Fill(menu);
        menu.NameplayerTxt.text = "Player";
        menu.PTxt.text = "P";
        menu.TopPlayer = new List<TopPlayerItemScript>();
        // Ten ranked rows, each filled with its own children; lists are not built by Fill, so the
        // list is made here.
        for (int i = 1; i <= 10; i++) menu.TopPlayer.Add(Fill(Add<TopPlayerItemScript>("TopPlayer" + i, menu.transform)));
        // UserUI came from Fill above; both panels start hidden.
        Hidden(menu.UserUI);
        Hidden(menu.SettingUI);
    }

    static void Game()
    {
        Camera();
        new GameObject("EventSystem", typeof(UnityEngine.EventSystems.EventSystem));
        ((RectTransform)Add<Image>("TouchPanel", null, 960, 540).transform).size = new Vector2(1920, 1080);
        InGameUIScript ui = Add<InGameUIScript>("InGameUI", null);
        // The two slots at x 150 and 1770 mirror each other about the centre, 960.
        ui.Pos1 = Node("Pos1", ui.transform, 150, 540);
        ui.Pos2 = Node("Pos2", ui.transform, 1770, 540);
        ui.P1Txt = Label("P1", ui.transform);
        ui.P2Txt = Label("P2", ui.transform);
        // P1 and P2 are the label objects themselves.
        ui.P1 = ui.P1Txt.gameObject;
        ui.P2 = ui.P2Txt.gameObject;
        ui.Player1Txt = Add<Text>("Player1Txt", ui.transform, 300, 1000);
        ui.Player2Txt = Add<Text>("Player2Txt", ui.transform, 1620, 1000);
        ui.AKtxt = Add<Text>("AKtxt", ui.transform, 800, 1000);
        ui.Kartxt = Add<Text>("Kartxt", ui.transform, 1120, 1000);
        ui.AKtxt.text = ui.Kartxt.text = "100";
        ui.SoundEffectButton = Add<Button>("SoundEffectButton", ui.transform, 960, 1000);
        ui.F = Add<Button>("Fire", ui.transform, 960, 100).gameObject;
        ui.A = Add<Button>("AK", ui.transform, 840, 100).gameObject;
        ui.K = Add<Button>("KAR", ui.transform, 1080, 100).gameObject;
        // The R_ nodes sit on the right (x 1770) and the L_ nodes on the left (x 150), each at
        // heights 150, 350 and 550.
        float[] anchors = { 150, 350, 550 };
        ui.R_F = Node("R_F", ui.transform, 1770, anchors[0]);
        ui.R_A = Node("R_A", ui.transform, 1770, anchors[1]);
        ui.R_K = Node("R_K", ui.transform, 1770, anchors[2]);
        ui.L_F = Node("L_F", ui.transform, 150, anchors[0]);
        ui.L_A = Node("L_A", ui.transform, 150, anchors[1]);
        ui.L_K = Node("L_K", ui.transform, 150, anchors[2]);
        ui.ResultUI = Node("ResultUI", ui.transform, 960, 540);
        // Runs after the fields set above, so it creates only the rest, among them WinnerName,
        // Ptxt and the three result buttons.
        Fill(ui);
        foreach (Component part in new Component[] { ui.WinnerName, ui.Ptxt, ui.WatchAdsButton, ui.ContinueButton, ui.CloseButton })
        {
            // Moved under ResultUI, so hiding ResultUI hides the whole result panel at once.
            part.transform.SetParent(ui.ResultUI.transform);
        }
        ui.ResultUI.SetActive(false);

        GameManagerScript game = new GameObject("GameManagerScript", typeof(GameManagerScript)).GetComponent<GameManagerScript>();
        game.InGameUI = ui;
        // These refer to the registered prefab objects, not to copies.
        game.Player = Host.Prefabs[PlayerPrefab].GetComponent<PlayerScript>();
        game.Bullet = Host.Prefabs["Bullet"].GetComponent<Bullet>();
        game.Arena = new GameObject("Arena").transform;
        // Two walls at x = ±9.4 with boxes 12 tall bound the arena in world units, not in the
        // screen's pixel space.
        foreach (float x in new[] { -9.4f, 9.4f })
        {
            GameObject wall = new GameObject("Wall", typeof(BoxCollider));
            wall.GetComponent<BoxCollider>().size = new Vector3(1, 12, 2);
            wall.transform.SetParent(game.Arena);
            wall.transform.position = new Vector3(x, 0);
        }

        // Node also prepends a RectTransform to the PhotonView and SyncPlayers components.
        SyncPlayers sync = Node("SyncPlayers", null, 0, 0, typeof(PhotonView), typeof(SyncPlayers)).GetComponent<SyncPlayers>();
        sync.ConnectionText = Add<Text>("ConnectionText", sync.transform, 960, 900);
        sync.VSUI = Node("VSUI", sync.transform, 960, 540);
        // The VS text is placed at y 600, the same height as EndPos; StartPos is 100 above it.
        MoveFromToAnimation vs = Node("VS", sync.VSUI.transform, 960, 600, typeof(Text), typeof(MoveFromToAnimation)).GetComponent<MoveFromToAnimation>();
        vs.GetComponent<Text>().text = "VS";
        vs.StartPos = Node("StartPos", sync.VSUI.transform, 960, 700);
        vs.EndPos = Node("EndPos", sync.VSUI.transform, 960, 600);
        vs.isLoop = true;
        vs.Duration = 0.5f;
        new GameObject("MultiPlayerUIScript", typeof(MultiPlayerUIScript)).GetComponent<MultiPlayerUIScript>().Synchronization = sync;
    }

    static Text Label(string name, Transform parent)
    {
        Text label = Add<Text>(name, parent);
        ((RectTransform)label.transform).size = new Vector2(200, 40);
        return label;
    }

    // ---- prefabs ----

    static GameObject PlayerFighter()
    {
        GameObject fighter = new GameObject("Player", typeof(Rigidbody), typeof(BoxCollider), typeof(PhotonView),
            typeof(PlayerScript), typeof(PlayerAI), typeof(PlayerColor));
        // Copies of this prefab carry the tag "Player".
        fighter.tag = "Player";
        fighter.GetComponent<BoxCollider>().size = new Vector3(1, 1.5f, 1);
        PlayerScript script = fighter.GetComponent<PlayerScript>();
        script.HitValue = 10;
        script.Player = new MinePlayer();
        PlayerAI ai = fighter.GetComponent<PlayerAI>();
        // PlayerAI is off on the prefab.
        ai.enabled = false;
        ai.Corners = new List<RayCastAI>();
        // The box is 1.5 tall, so its edges sit at y ±0.75. Corners at ±1 sit 0.25 beyond the top
        // and bottom edges, and they start inactive.
        foreach (float y in new[] { 1f, -1f })
        {
            GameObject corner = new GameObject("Corner", typeof(RayCastAI));
            corner.transform.SetParent(fighter.transform);
            corner.transform.localPosition = new Vector3(0, y);
            corner.SetActive(false);
            ai.Corners.Add(corner.GetComponent<RayCastAI>());
        }
        return fighter;
    }

    static Bullet Bullet()
    {
        GameObject shot = new GameObject("Bullet", typeof(Rigidbody), typeof(BoxCollider), typeof(Bullet));
        BoxCollider box = shot.GetComponent<BoxCollider>();
        // A 0.3 × 0.3 trigger box.
        box.isTrigger = true;
        box.size = new Vector3(0.3f, 0.3f, 1);
        shot.GetComponent<Bullet>()._RigidBody = shot.GetComponent<Rigidbody>();
        return shot.GetComponent<Bullet>();
    }
}
