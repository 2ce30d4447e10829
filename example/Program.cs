// The start: does the host's part at launch and no more. It makes the Menu scene's objects as the scene would hold them,
// registers the levels, runs the loop, and takes the player's typed commands, printing what the screen shows.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Events;
using Object = UnityEngine.Object;

static class Program
{
    /// <summary>
    /// Makes a named UI object with a RectTransform, put under parent with its local values kept
    /// (SetParent with false); it gets a Text only when text is given, and "" gives an empty Text
    /// for code to fill later.
    /// </summary>
    static GameObject Ui(string name, Transform parent, string text = null)
    {
        var go = new GameObject(name);
        go.AddComponent<RectTransform>();
        if (parent != null) go.transform.SetParent(parent, false);
        if (text != null) go.AddComponent<Text>().text = text;
        return go;
    }

    /// <summary>
    /// A button on a Ui object with an Image; when target is set, a click calls method on target
    /// through a stored persistent call.
    /// </summary>
    static Button Btn(string name, Transform parent, MonoBehaviour target, string method)
    {
        var b = Ui(name, parent).AddComponent<Button>();
        b.gameObject.AddComponent<Image>();
        if (target != null) b.onClick.persistent.Add(new PersistentCall { target = target, method = method });
        return b;
    }

    /// <summary>
    /// A fighter template with CharacterController, Animator and Perso; centering the controller
    /// one unit up puts the capsule above the object's origin instead of around it.
    /// </summary>
    static GameObject Fighter(string name)
    {
        var go = new GameObject(name);
        go.AddComponent<CharacterController>().center = Vector3.up;
        go.AddComponent<Animator>();
        go.AddComponent<Perso>();
        return go;
    }

    /// <summary>
    /// The MainCamera tag lets Camera.main find it, as evo's dragging needs.
    /// </summary>
    static void Camera() { new GameObject("Main Camera") { tag = "MainCamera" }.AddComponent<Camera>(); }

    /// <summary>
    /// Builds the Menu scene: a canvas with the money text, a Levels panel and a Shop panel, a
    /// Menuz object wired to them, and a LinkUi that switches between the two panels.
    /// </summary>
    static void Menu(GameObject levelButton)
    {
        Camera();
        var canvas = Ui("Canvas", null).AddComponent<Canvas>().transform;
        Ui("Money", canvas, "").AddComponent<Txt_Help_gui>().doo = Txt_Help_gui.Do.Money;
        var levels = Ui("Levels", canvas);
        var shop = Ui("Shop", canvas);
        var menu = new GameObject("Menuz").AddComponent<Menuz>();
        menu.create_menu = true;
        menu.Create_lvl = 3;
        // levelButton is the one template made in Main, not an object of this scene.
        menu.obj_bouton = levelButton;
        menu.Map = levels;
        menu.Create_perso = true;
        menu.pose = new GameObject("pose").transform;
        menu.txt_cost = Ui("Cost", shop.transform, "").GetComponent<Text>();
        Btn("Gauche", shop.transform, menu, "Gauche");
        Btn("Droite", shop.transform, menu, "Droite");
        menu.bt_buy = Btn("Buy", shop.transform, menu, "Buy").gameObject;
        // bt_start is a plain labeled object here, not a Button, so it shows among the texts and
        // not among the buttons.
        menu.bt_start = Ui("Owned", shop.transform, "Owned");
        var link = new GameObject("LinkUi").AddComponent<LinkUi>();
        link.masque = new List<LinkUi.control> { new LinkUi.control { list = new List<GameObject> { levels } },
            new LinkUi.control { list = new List<GameObject> { shop } } };
        // Calls run in the order stored: mask_all first, then mask_active with "1". Entry 1 of
        // masque is the list that holds shop, and ToLevels does the same with entry 0, levels.
        Btn("ToShop", levels.transform, link, "mask_all").onClick.persistent.Add(new PersistentCall { target = link, method = "mask_active", argument = "1" });
        Btn("ToLevels", shop.transform, link, "mask_all").onClick.persistent.Add(new PersistentCall { target = link, method = "mask_active", argument = "0" });
        // The menu opens on the Levels panel; Shop is reached only through ToShop.
        shop.SetActive(false);
    }

    /// <summary>
    /// Builds every level scene: a camera, a Respawn point at the origin, and a floor 1 unit thick
    /// centered at -0.5, so its top face lies at y 0. It also adds a Finish point 10 units ahead, a
    /// score HUD and the easy match object.
    /// </summary>
    static void Level()
    {
        Camera();
        new GameObject("spawn") { tag = "Respawn" };
        var floor = new GameObject("Floor").AddComponent<BoxCollider>();
        floor.size = new Vector3(100, 1, 100);
        floor.transform.position = new Vector3(0, -0.5f, 0);
        new GameObject("boss spawn") { tag = "Finish" }.transform.position = new Vector3(0, 0, 10);
        var canvas = Ui("Hud", null).AddComponent<Canvas>().transform;
        Ui("Score", canvas, "").AddComponent<Txt_Help_gui>().doo = Txt_Help_gui.Do.score;
        var match = new GameObject("easy").AddComponent<easy>();
        // erase switches the car off; Respawn and Finish are the tags given to the spawn and boss
        // spawn objects above.
        match.create_car = Tagg.erase;
        match.create_player = Tagg.Respawn;
        match.create_boss = Tagg.Finish;
        match.invoke_finish = 20;
    }

    /// <summary>
    /// Makes the shared objects and registers the scenes, the manager and the sound objects. It
    /// then opens Menu and reads one command a line until quit or the end of input.
    /// </summary>
    static void Main()
    {
        GameObject levelButton;
        var heroes = new List<manage.Stuff>();
        // Heroes and the level button are made once, before any scene exists; the lambdas below
        // capture them, so every Menu load and the manage object use the same objects.
        using (Host.Assets())
        {
            foreach (var name in new[] { "Knight", "Ninja", "Robot" })
                heroes.Add(new manage.Stuff { name = name, iam = Fighter(name), iampresent = new GameObject(name + " preview") });
            // Only heroes[0], the Knight, starts with igot set.
            heroes[0].igot = true;
            levelButton = Ui("level", null);
            levelButton.AddComponent<Image>();
            levelButton.AddComponent<Button>();
            var info = levelButton.AddComponent<Menu_info>();
            info.txt_score = Ui("best", levelButton.transform, "").GetComponent<Text>();
            info.txt_level = Ui("label", levelButton.transform, "").GetComponent<Text>();
            info.cadena = Ui("lock", levelButton.transform);
            var bt = levelButton.AddComponent<btmenu>();
            bt.vmenu = "GoToThisLevel";
            bt.FinishTime = 0.2f;
        }
        // Scene order is Menu, Level1, Level2, Level3; the same four names get builders below.
        Host.BuildList("Menu", "Level1", "Level2", "Level3");
        Host.Build(() =>
        {
            var m = new GameObject("manage").AddComponent<manage>();
            m.perso = heroes;
            m.money = 500;
            m.cost = 100;
            m.cost_multplicateur = 1.5f;
            m.lvl = new int[6];
            // Next_Level names the same level scenes in an order of its own, starting with Level3.
            m.Next_Level = new[] { "Level3", "Level1", "Level2" };
            m.opt_mode = Mode_de_jeu.Ffa;
            var s = new GameObject("Sonman").AddComponent<Sonman>();
            s.mix = new UnityEngine.Audio.AudioMixer { groups = { new UnityEngine.Audio.AudioMixerGroup { name = "Master" }, new UnityEngine.Audio.AudioMixerGroup { name = "sfx" } } };
            s.Muse = s.gameObject.AddComponent<AudioSource>();
            // Enum.GetValues gives the values in ascending order, so All gets one entry per
            // Sonnore, from none at 0 to ok at 10, and each entry's index equals its value, as
            // Sonnore requires.
            foreach (Sonnore so in Enum.GetValues(typeof(Sonnore)))
            {
                var src = new GameObject(so.ToString()).AddComponent<AudioSource>();
                // Each source is a child of Sonman, with a clip named after its sound.
                src.transform.SetParent(s.transform);
                src.clip = new AudioClip { name = so.ToString() };
                s.All.Add(new Sonman.all_son { typ = so, son = new List<AudioSource> { src } });
            }
        });
        // The lambda reads levelButton when the scene is built, so it gets the template made
        // above.
        Host.Scene("Menu", () => Menu(levelButton));
        // All three levels share one builder, so they differ only in name.
        foreach (var name in new[] { "Level1", "Level2", "Level3" }) Host.Scene(name, Level);
        Host.Open("Menu");
        // Half a second of game time runs before the first screen is printed.
        Host.Seconds(0.5f);
        Console.WriteLine("Commands: click <button>, key <Escape|H|...>, wait <seconds>, screen, quit");
        Show();
        string line;
        // Ends on quit, when Host.quit is set in some other way, or when input closes and ReadLine
        // returns null.
        while (!Host.quit && (line = Console.ReadLine()) != null)
        {
            // Splits once at most, so the argument keeps its inner spaces: "click To Shop" gives
            // click and To Shop. A blank line gives no words and is skipped.
            var words = line.Trim().Split(new[] { ' ' }, 2, StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0) continue;
            string arg = words.Length > 1 ? words[1] : "";
            switch (words[0])
            {
                // continue skips the frames and the print; the loop test then sees the flag and
                // stops.
                case "quit": Host.quit = true; continue;
                case "click": Click(arg); break;
                case "key":
                    KeyCode key;
                    // Key names match KeyCode without regard to case, so escape works like Escape.
                    if (Enum.TryParse(arg, true, out key)) Host.Press(key); else Console.WriteLine("no key " + arg);
                    break;
                case "wait":
                    float s;
                    // The invariant culture reads 0.5 with a dot on any system locale; text that
                    // does not parse is ignored without a message.
                    if (float.TryParse(arg, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out s)) Host.Seconds(s);
                    break;
                case "screen": break;
                default: Console.WriteLine("unknown command: " + words[0]); break;
            }
            // Every command, even an unknown one or screen, runs 10 frames before the print, so
            // the game reacts before it is shown.
            Host.Frames(10);
            Show();
        }
        // On exit the game is saved if a manage instance exists, whether the loop ended by quit or
        // by end of input.
        if (manage.me != null) manage.me.Save_Game();
    }

    /// <summary>
    /// Presses the first found button whose name equals name, case included; a disabled or
    /// non-interactable one is reported, not pressed.
    /// </summary>
    static void Click(string name)
    {
        var button = Object.FindObjectsOfType<Button>().FirstOrDefault(b => b.name == name);
        if (button == null) Console.WriteLine("no button " + name + " on the screen");
        else if (!button.interactable || !button.enabled) Console.WriteLine(name + " is not ready");
        else button.onClick.Invoke();
    }

    static void Show()
    {
        // A timeScale of 0 is shown as paused.
        Console.WriteLine("== scene: " + SceneManager.GetActiveScene().name + (Time.timeScale == 0 ? " (paused)" : ""));
        // A panel is a direct child of any canvas that is itself active, has children and is not a
        // button: Levels and Shop qualify, while the Money text, having no children, does not.
        var panels = Object.FindObjectsOfType<Canvas>().SelectMany(c => c.transform.Cast<Transform>())
            .Where(t => t.gameObject.activeSelf && t.childCount > 0 && t.GetComponent<Button>() == null);
        Console.WriteLine("panels: " + string.Join(", ", panels.Select(t => t.name)));
        // Texts under a button are left out here because Label prints them with their button;
        // empty texts are skipped.
        var texts = Object.FindObjectsOfType<Text>().Where(t => !string.IsNullOrEmpty(t.text) && t.GetComponentInParent<Button>() == null);
        Console.WriteLine("texts: " + string.Join(" | ", texts.Select(t => t.name + ": " + t.text.Replace("\n", " "))));
        // Sibling index counts within each parent, so buttons of different parents interleave by
        // that index, not by their place on screen.
        var buttons = Object.FindObjectsOfType<Button>().OrderBy(b => b.transform.GetSiblingIndex());
        Console.WriteLine("buttons: " + string.Join(", ", buttons.Select(b => Label(b))));
        // easy.me and its player are checked in turn, so this line appears only in a level that
        // has a player.
        var player = easy.me != null && easy.me.player != null ? easy.me.player.GetComponent<Perso>() : null;
        if (player != null) Console.WriteLine("player: life " + player.stat.life + " at " + player.transform.position);
    }

    static string Label(Button b)
    {
        // Joins the button's non-empty texts with spaces; with none, the label is just the name,
        // as in [Gauche].
        var texts = b.GetComponentsInChildren<Text>().Where(t => !string.IsNullOrEmpty(t.text)).Select(t => t.text);
        string label = string.Join(" ", texts);
        return "[" + b.name + (label.Length > 0 ? " " + label : "") + "]";
    }
}
