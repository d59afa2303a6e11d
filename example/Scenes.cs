// The game's four scenes, built in code in place of the editor's scene files: each builder makes
// the objects that the scripts' fields and GameObject.Find calls name, with plain inspector values.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using n_level_handeling;

public static class Scenes
{
    /// <summary>
    /// Engine's Load looks up the pending name in Engine.scenes and calls the builder after
    /// clearing the old scene, so any name given to SceneManager.LoadScene must be registered here,
    /// or the dictionary lookup throws.
    /// </summary>
    public static void Register()
    {
        Engine.scenes["splash"] = Splash;
        Engine.scenes["main_menu"] = MainMenu;
        Engine.scenes["game_play"] = GamePlay;
        Engine.scenes["level_end"] = LevelEnd;
    }

    /// <summary>
    /// The GameObject constructor already adds the object to Engine.objects. The parent is set
    /// before localPosition because the parent setter keeps the world position, so localPosition is
    /// reset afterwards to place the object at the parent's origin.
    /// </summary>
    static GameObject Obj(string name, GameObject parent = null, bool active = true)
    {
        var obj = new GameObject(name);
        obj.transform.parent = parent?.transform;
        obj.transform.localPosition = Vector3.zero;
        obj.SetActive(active);
        return obj;
    }

    /// <summary>
    /// A hidden panel makes everything parented under it inactive in the hierarchy, so Engine skips
    /// its scripts and GameObject.Find skips it and its children until the panel is activated.
    /// </summary>
    static GameObject Panel(string name, GameObject parent = null)
    {
        return Obj(name, parent, false);
    }

    static GameObject Label(string name, GameObject parent = null)
    {
        var obj = Obj(name, parent);
        obj.AddComponent<Text>();
        return obj;
    }

    static GameObject Btn(string name, GameObject parent)
    {
        var obj = Obj(name, parent);
        obj.AddComponent<Button>();
        return obj;
    }

    /// <summary>
    /// The splash script's object is the only active object built here, so it is the only one whose
    /// Start and Update run.
    /// </summary>
    static void Splash()
    {
        var s = Obj("splash").AddComponent<splash>();
        s.loading = Panel("loading");
        s.privacy = Panel("privacy");
        s.tick = Panel("tick");
        s.ok = Panel("ok");
    }

    static void MainMenu()
    {
        var ui = Obj("main_UI").AddComponent<main_UI>();
        ui.click = Obj("click").AddComponent<AudioSource>();
        ui.loading_panel = Panel("loading_panel");
        ui.main_menu_panel = Panel("main_menu_panel");
        // sound_on is active itself but sits under the hidden main_menu_panel, so it counts as
        // inactive until that panel is shown.
        ui.sound_on = Obj("sound_on", ui.main_menu_panel);
        ui.soundOff = Panel("soundOff", ui.main_menu_panel);
        ui.car_selection_pannel = Panel("car_selection_pannel");
        ui.mode_selection_panel = Panel("mode_selection_panel");
        ui.exit_panel = Panel("exit_panel");
        ui.quit_exit = Panel("quit_exit", ui.exit_panel);
        ui.quit_rateUs = Panel("quit_rateUs", ui.exit_panel);
        ui.setting_panel = Panel("setting_panel");
        ui.vehicle_sel_cash = Label("vehicle_sel_cash");

        // The level panel is the object that main_UI finds by the name "GameObject".
        ui.level_selection = Panel("GameObject");
        var levels = ui.level_selection.AddComponent<level_selection>();
        // level_btn and btns hold the same array, so changing an element through either field
        // shows through both.
        levels.level_btn = new[] { Btn("level1", ui.level_selection), Btn("level2", ui.level_selection), Btn("level3", ui.level_selection) };
        levels.btns = levels.level_btn;
        // This is the same object as ui.loading_panel, and the shop below reuses it too.
        levels.loading = ui.loading_panel;

        Obj("bg_music").AddComponent<AudioSource>();

        var shop = Obj("GunSelection");
        // The disabled Canvas shows as "canvas off" in the host's show output.
        shop.AddComponent<Canvas>().enabled = false;
        var g = shop.AddComponent<gun_selection>();
        g.obj = Obj("taxi", ui.car_selection_pannel);
        // The Renderer keeps a copy of this array, so a script must assign a new array to change
        // the materials that show prints.
        g.obj.AddComponent<Renderer>().materials = new[] { new Material("glass"), new Material("yellow") };
        g.guns = new[] { g.obj };
        g.clr = new[] { "yellow", "red", "blue", "green", "black", "white" }.Select(n => new Material(n)).ToArray();
        // Both cash labels are driven together: the menu's vehicle_sel_cash and car_cash under the
        // car selection panel.
        g.total_cash = new[] { ui.vehicle_sel_cash, Label("car_cash", ui.car_selection_pannel) };
        g.next_btn = Btn("next_btn", ui.car_selection_pannel);
        g.back_btn = Btn("back_btn", ui.car_selection_pannel);
        g.select = Obj("select", ui.car_selection_pannel);
        g.cashBar = Panel("cashBar", ui.car_selection_pannel);
        g.cashBarText = Label("cashBarText", g.cashBar);
        g.buyBtn = Panel("buyBtn", ui.car_selection_pannel);
        g.not_enough_cash = Panel("not_enough_cash", ui.car_selection_pannel);
        g.loading = ui.loading_panel;
        g.level_section = ui.mode_selection_panel;
        g.car_selection_pannel = ui.car_selection_pannel;
        g.click = ui.click;
    }

    static void GamePlay()
    {
        // The same three-section array is handed to both level_handeling and player.
        var modes = new[] { Section("city"), Section("highway"), Section("bridge") };
        var handeling = Obj("level_handeling").AddComponent<level_handeling>();
        handeling.enviroment = modes;
        handeling.inst_text = Label("inst_text");

        var ui = Obj("playUI").AddComponent<playUI>();
        ui.pause_panel = Panel("pause_panel");
        ui.instructional_panel = Panel("instructional_panel");
        ui.click = Obj("click").AddComponent<AudioSource>();

        var body = Obj("player");
        // The CharacterController is attached before player, so it is already on the object when
        // player's Awake runs inside AddComponent.
        body.AddComponent<CharacterController>();
        var p = body.AddComponent<player>();
        p.characcter = Obj("characcter", body);
        p.characcter.AddComponent<Animator>();
        p.other = Obj("start").transform;
        p.enviroment = modes;
        // There is one entry, 100, the same as a section's length in Section.
        p.distance = new float[] { 100 };
        p.movementSpeed = 10;
        p.minSwipeDistY = 50;
        // Label returns the GameObject, so GetComponent fetches the Text it just added.
        p.t_distance = Label("t_distance").GetComponent<Text>();
        p.t_coin = Label("t_coin").GetComponent<Text>();
    }

    /// <summary>
    /// One stretch of road, 100 long: coins, the next section's spawn point, the point that removes
    /// it, rails on both sides and a taxi in traffic.
    /// </summary>
    static GameObject Section(string name)
    {
        // Each section sits at the root with identity rotation, so the world positions Put gives
        // match local ones, spanning z from 0 to 100.
        var section = Obj(name);
        Put("coin", section, 0, 20);
        Put("coin", section, 0, 40);
        Put("coin", section, 0, 60);
        Put("spawn", section, 0, 50);
        Put("destroy", section, 0, 100);
        Put("side_bar", section, 5, 50);
        Put("side_bar2", section, -5, 50);
        // The traffic taxi stands at x 2, z 80, and its wheel child carries the wheel_rotation
        // script.
        var car = Put("traffic", section, 2, 80);
        car.AddComponent<traffic_move>();
        Obj("wheel", car).AddComponent<wheel_rotation>();
        return section;
    }

    /// <summary>
    /// The tag equals the name, so a host line such as "trigger coin" finds the first active object
    /// with that tag. The position is set after parenting and is a world position.
    /// </summary>
    static GameObject Put(string tag, GameObject parent, float x, float z)
    {
        var obj = Obj(tag, parent);
        obj.tag = tag;
        obj.transform.position = new Vector3(x, 0, z);
        return obj;
    }

    static void LevelEnd()
    {
        var end = Obj("level_end").AddComponent<level_end>();
        end.level_complete = Panel("level_complete");
        end.level_fail = Panel("level_fail");
        end.score_text = Label("score_text");
        end.total_cash = Label("total_cash");
        end.click = Obj("click").AddComponent<AudioSource>();
    }
}
