/*
 * Drives the example game through each screen as a player would. Each test loads a scene with
 * Load, lets time pass with Wait or single frames, and calls the same handlers the buttons call.
 * It then reads back which objects are on, their texts, the saved prefs and the console output.
 * The GameTest constructor resets prefs and static flags first, so each test starts from a blank
 * save. Timed changes are checked on both sides of their boundary, just before and at the moment,
 * which pins the delay exactly rather than only the order of events.
 */
using System.Linq;
using n_level_handeling;
using UnityEngine;
using Xunit;
using static Host;

/// <summary>
/// One test for each thing the game does, from the splash to the keyboard character.
/// </summary>
public class JobTests : GameTest
{
    [Fact]
    public void Splash_shows_loading_then_the_main_menu_after_2_s()
    {
        Load("splash");
        Assert.True(On("loading"));
        // Checking at 1.9 s and again 0.1 s later places the scene switch at exactly 2 s: an
        // earlier switch fails the first check, a later one the second.
        Wait(1.9f);
        Assert.Equal("splash", Engine.scene);
        Wait(0.1f);
        Assert.Equal("main_menu", Engine.scene);
    }

    [Fact]
    public void Main_menu_starts_the_ads_shows_the_cash_and_opens_after_3_s()
    {
        // The saved 120 must reach the car selection's cash text on load, before any button is
        // pressed.
        PlayerPrefs.SetInt("TotalCash", 120);
        string ads = Output(() => Load("main_menu"));
        Assert.Contains("banner YOUR_BANNER_PLACEMENT_ID at TOP", ads);
        Assert.Contains("interstitial YOUR_INTERSTITIAL_PLACEMENT_ID", ads);
        Assert.Equal("120", TextOf("vehicle_sel_cash"));
        Assert.True(On("loading_panel"));
        // The menu panel stays off while the loading panel covers it, and swaps in at exactly 3 s.
        Wait(2.9f);
        Assert.False(On("main_menu_panel"));
        Wait(0.1f);
        Assert.True(On("main_menu_panel"));
        Assert.False(On("loading_panel"));
    }

    [Fact]
    public void Car_selection_moves_the_banner_down_and_back_up()
    {
        Load("main_menu");
        // Waiting 3 s lets the loading panel give way to the main menu before any button is
        // pressed.
        Wait(3);
        var ui = Get<main_UI>();
        // Each Output holds only the line printed by that one call, so play must move the banner
        // to the bottom and going back must return it to the top.
        Assert.Contains("at BOTTOM", Output(ui.play));
        Assert.True(On("car_selection_pannel"));
        Assert.False(On("main_menu_panel"));
        Assert.Contains("at TOP", Output(ui.back_from_car_selection));
        Assert.True(On("main_menu_panel"));
        Assert.False(On("car_selection_pannel"));
    }

    [Fact]
    public void Taxi_browse_shows_each_colour_with_its_price_or_select_and_stops_at_the_ends()
    {
        // Marking the fourth taxi unlocked turns its entry in prices to 0, which this test uses to
        // mean a colour that shows select instead of buy. UnlockTaxi names count from 1, while the
        // indices count from 0.
        PlayerPrefs.SetInt("UnlockTaxi4", 1);
        Load("main_menu");
        var g = Get<gun_selection>();
        int[] prices = { 0, 200, 500, 0, 7000, 10000 };
        // Shows checks that the taxi's second material is the same object as colour i and that
        // exactly one of select and buyBtn is on; with a price, the cash bar shows it, for example
        // 7000 at index 4.
        void Shows(int i)
        {
            Assert.Same(g.clr[i], Obj("taxi").GetComponent<Renderer>().materials[1]);
            Assert.Equal(prices[i] == 0, On("select"));
            Assert.Equal(prices[i] != 0, On("buyBtn"));
            if (prices[i] != 0)
            {
                Assert.Equal(prices[i].ToString(), TextOf("cashBarText"));
            }
        }
        Shows(0);
        // At the first colour back is disabled; after five presses of next, next is disabled.
        Assert.False(Enabled("back_btn"));
        for (int i = 1; i < 6; i++)
        {
            g.next_gun();
            Shows(i);
        }
        Assert.False(Enabled("next_btn"));
        // This extra press proves that index 5 holds even when next is called again, rather than
        // running past the end.
        g.next_gun();
        Shows(5);
        for (int i = 4; i >= 0; i--)
        {
            g.back_gun();
            Shows(i);
        }
        // Walking back to index 0 re-enables next and disables back again.
        Assert.True(Enabled("next_btn"));
        Assert.False(Enabled("back_btn"));
    }

    [Fact]
    public void Taxi_buy_takes_the_price_when_the_cash_covers_it_and_warns_when_not()
    {
        // Worked through: 700 buys index 1 for 200, leaving 500; index 2 costs 500, leaving 0;
        // index 3 then costs more than the empty balance, so its unlock stays 0 and the warning
        // shows.
        PlayerPrefs.SetInt("TotalCash", 700);
        Load("main_menu");
        var g = Get<gun_selection>();
        g.next_gun();
        g.buy_Gun();
        Assert.Equal(500, PlayerPrefs.GetInt("TotalCash"));
        Assert.Equal(1, PlayerPrefs.GetInt("UnlockTaxi2"));
        Assert.True(On("select"));
        Assert.False(On("buyBtn"));
        // The new balance must appear on both cash texts at once.
        Assert.Equal("500", TextOf("vehicle_sel_cash"));
        Assert.Equal("500", TextOf("car_cash"));

        g.next_gun();
        g.buy_Gun();
        Assert.Equal(0, PlayerPrefs.GetInt("TotalCash"));
        Assert.Equal(1, PlayerPrefs.GetInt("UnlockTaxi3"));

        g.next_gun();
        g.buy_Gun();
        Assert.Equal(0, PlayerPrefs.GetInt("UnlockTaxi4"));
        Assert.True(On("not_enough_cash"));
        // The warning hides itself within 2 s.
        Wait(2);
        Assert.False(On("not_enough_cash"));

        // Index 2 is already unlocked, so buying it again with 300 must neither charge nor warn.
        PlayerPrefs.SetInt("TotalCash", 300);
        g.back_gun();
        g.buy_Gun();
        Assert.Equal(300, PlayerPrefs.GetInt("TotalCash"));
        Assert.False(On("not_enough_cash"));
    }

    [Fact]
    public void Next_opens_mode_selection_and_back_returns_to_the_cars()
    {
        Load("main_menu");
        // Car selection is opened first so that back from mode selection has a panel to return to.
        Get<main_UI>().play();
        Get<gun_selection>().got_to_next();
        Assert.True(On("mode_selection_panel"));
        Get<main_UI>().back_from_modeSelection();
        Assert.False(On("mode_selection_panel"));
        Assert.True(On("car_selection_pannel"));
    }

    [Fact]
    public void Mode_selection_saves_the_mode_and_enables_its_levels()
    {
        // The levels enabled are the chosen mode's saved highest level plus one. Mode 1 has no
        // save, so only level 1 opens, while mode 2's highest of 2 opens all three; the save for
        // mode 2 must not leak into mode 1.
        PlayerPrefs.SetInt("HighestLevel2", 2);
        Load("main_menu");
        var ui = Get<main_UI>();
        ui.select_mode(1);
        Assert.Equal(1, PlayerPrefs.GetInt("SelectMode"));
        // The object named GameObject is the level panel, which select_mode shows and back hides.
        Assert.True(On("GameObject"));
        Assert.Equal(new[] { true, false, false }, LevelButtons());
        ui.back_from_level_selection();
        Assert.True(On("mode_selection_panel"));
        Assert.False(On("GameObject"));
        ui.select_mode(2);
        Assert.Equal(new[] { true, true, true }, LevelButtons());
    }

    [Fact]
    public void Level_selection_saves_the_level_shows_an_ad_and_loads_gameplay_2_s_later()
    {
        Load("main_menu");
        Wait(3);
        Get<main_UI>().select_mode(1);
        Wait(0.6f);
        // Choosing a level saves it, raises the loading panel and shows an interstitial, then
        // loads gameplay exactly 2 s later, as the checks at 1.9 s and 2 s pin.
        string ad = Output(() => Get<level_selection>().level_select(2));
        Assert.Equal(2, PlayerPrefs.GetInt("SelectLevel"));
        Assert.True(On("loading_panel"));
        Assert.Contains("interstitial", ad);
        Wait(1.9f);
        Assert.Equal("main_menu", Engine.scene);
        Wait(0.1f);
        Assert.Equal("game_play", Engine.scene);
    }

    [Fact]
    public void Run_set_up_turns_on_the_mode_and_sets_each_levels_distance_and_speed()
    {
        // Each tuple is a level with its expected distance and top speed in mode 2. Level 4,
        // outside the three, must read 0 for both even though level 3 set them just before, so
        // loading gameplay must clear them rather than keep the last values.
        foreach (var (level, dist, speed) in new[] { (1, 1500, 15), (2, 2500, 18), (3, 5000, 22), (4, 0, 0) })
        {
            PlayerPrefs.SetInt("SelectMode", 2);
            PlayerPrefs.SetInt("SelectLevel", level);
            Load("game_play");
            // Mode 2 turns on only the highway of the three environments.
            Assert.Equal(new[] { false, true, false }, new[] { "city", "highway", "bridge" }.Select(On));
            Assert.Equal(dist, level_handeling.dist);
            Assert.Equal(speed, level_handeling.max_speed);
            // The instruction text embeds the same distance, for example 2500 for level 2.
            Assert.Equal("YOU HAVE TO COVER " + dist + " METER DISTANCE TO AVOID FRON HURDLES", TextOf("inst_text"));
        }
    }

    [Fact]
    public void Run_moves_after_OK_spawns_collects_removes_and_ends_on_traffic()
    {
        PlayerPrefs.SetInt("SelectMode", 1);
        PlayerPrefs.SetInt("SelectLevel", 1);
        Load("main_menu");
        Load("game_play");
        var p = Get<player>();
        // Before OK, the player stays at z 0 however long the test waits.
        Wait(1);
        Assert.Equal(0, p.transform.position.z);
        Get<playUI>().press_ok();
        Wait(1);
        // The run starts at 10 a second, so one second after OK z is 10, and the distance text is
        // that z cut to a whole number.
        Assert.Equal(10, p.transform.position.z, 2);
        Assert.Equal(((int)p.transform.position.z).ToString(), TextOf("t_distance"));

        Contact("OnTriggerEnter", "spawn");
        // A spawn trigger places a copy of the city 100 ahead.
        Assert.Equal(100, Obj("city(Clone)").transform.position.z);
        var coin = Tagged("coin");
        Contact("OnTriggerEnter", "coin");
        // The coin is destroyed at the end of a frame, so one frame is stepped before checking
        // that it is gone and the counter shows 1.
        Engine.Frame(0.02f);
        Assert.DoesNotContain(coin, Engine.objects);
        Assert.Equal("1", TextOf("t_coin"));

        var city = Obj("city");
        Contact("OnTriggerEnter", "destroy");
        // A destroy trigger removes the old city exactly 30 s later.
        Wait(29.9f);
        Assert.Contains(city, Engine.objects);
        Wait(0.1f);
        Assert.DoesNotContain(city, Engine.objects);

        // Traffic ends the run: the death flag is set, the player stops moving, and the results
        // scene follows exactly 3 s later with the level marked not complete.
        Contact("OnTriggerEnter", "traffic");
        Assert.True(Obj("characcter").GetComponent<Animator>().GetBool("is_death"));
        float z = p.transform.position.z;
        Wait(2.9f);
        Assert.Equal(z, p.transform.position.z);
        Assert.Equal("game_play", Engine.scene);
        Wait(0.1f);
        Assert.Equal("level_end", Engine.scene);
        Assert.False(level_handeling.is_complete);
    }

    [Fact]
    public void Pause_stops_the_run_resume_goes_on_retry_reloads_and_menu_leaves()
    {
        var p = Ride(1, 1);
        var ui = Get<playUI>();
        ui.pause();
        Assert.True(On("pause_panel"));
        // While the game is paused a full second must leave z unchanged; after resume, the next
        // second adds 10 at the starting speed.
        float z = p.transform.position.z;
        Wait(1);
        Assert.Equal(z, p.transform.position.z);
        ui.resume();
        Assert.False(On("pause_panel"));
        Wait(1);
        Assert.Equal(z + 10, p.transform.position.z, 2);

        ui.retry();
        // The scene change takes effect on the next frame, so one is stepped before checking;
        // NotSame proves that retry built a fresh player.
        Engine.Frame(0.02f);
        Assert.Equal("game_play", Engine.scene);
        Assert.NotSame(p, Get<player>());
        Get<playUI>().menu();
        Engine.Frame(0.02f);
        Assert.Equal("main_menu", Engine.scene);
    }

    [Fact]
    public void Results_add_the_coins_and_show_complete_or_fail()
    {
        // With 300 saved and 40 coins, completing level 1 of mode 2 shows a score of 40, saves 340
        // and raises that mode's highest level to 1.
        PlayerPrefs.SetInt("TotalCash", 300);
        PlayerPrefs.SetInt("SelectMode", 2);
        PlayerPrefs.SetInt("SelectLevel", 1);
        level_handeling.coin_counter = 40;
        level_handeling.is_complete = true;
        Load("level_end");
        Assert.Equal("Score : 40", TextOf("score_text"));
        Assert.Equal("340", TextOf("total_cash"));
        Assert.Equal(340, PlayerPrefs.GetInt("TotalCash"));
        Assert.True(On("level_complete"));
        Assert.False(On("level_fail"));
        Assert.Equal(1, PlayerPrefs.GetInt("HighestLevel2"));

        // A failed level 2 still adds its 10 coins, giving 350, but leaves the highest level at 1.
        level_handeling.coin_counter = 10;
        level_handeling.is_complete = false;
        PlayerPrefs.SetInt("SelectLevel", 2);
        Load("level_end");
        Assert.Equal(350, PlayerPrefs.GetInt("TotalCash"));
        Assert.False(On("level_complete"));
        Assert.True(On("level_fail"));
        Assert.Equal(1, PlayerPrefs.GetInt("HighestLevel2"));
    }

    [Fact]
    public void Results_next_opens_the_level_panel_retry_replays_and_menu_returns()
    {
        PlayerPrefs.SetInt("SelectMode", 1);
        PlayerPrefs.SetInt("HighestLevel1", 1);
        Load("level_end");
        // next returns to the menu with the level panel open and no loading panel; with a highest
        // of 1 in mode 1, levels 1 and 2 are enabled.
        Get<level_end>().next();
        Engine.Frame(0.02f);
        Assert.Equal("main_menu", Engine.scene);
        Assert.True(On("GameObject"));
        Assert.False(On("loading_panel"));
        Assert.Equal(new[] { true, true, false }, LevelButtons());

        Load("level_end");
        Get<level_end>().retry();
        Engine.Frame(0.02f);
        Assert.Equal("game_play", Engine.scene);

        Load("level_end");
        // menu returns the other way round, with the loading panel up and the level panel off.
        Get<level_end>().menu();
        Engine.Frame(0.02f);
        Assert.Equal("main_menu", Engine.scene);
        Assert.True(On("loading_panel"));
        Assert.False(On("GameObject"));
    }

    [Fact]
    public void Exit_asks_for_a_rating_until_rated_then_asks_to_quit()
    {
        Load("main_menu");
        Wait(3);
        var ui = Get<main_UI>();
        // Until the game is rated, exit shows the rating prompt; later swaps it for the quit
        // prompt, and no closes the exit panel.
        ui.exit();
        Assert.True(On("exit_panel"));
        Assert.True(On("quit_rateUs"));
        Assert.False(On("quit_exit"));
        ui.later();
        Assert.True(On("quit_exit"));
        ui.no();
        Assert.True(On("main_menu_panel"));
        Assert.False(On("exit_panel"));

        ui.exit();
        Assert.True(On("quit_rateUs"));
        // Rating prints an open of a store link and saves RateUsGame as 1. After that, exit goes
        // straight to the quit prompt and yes prints quit.
        Assert.Contains("open https://play.google.com/store/apps/details?id=", Output(ui.quit_rateUsFunc));
        Assert.Equal(1, PlayerPrefs.GetInt("RateUsGame"));
        ui.no();
        ui.exit();
        Assert.True(On("quit_exit"));
        Assert.False(On("quit_rateUs"));
        Assert.Contains("quit", Output(ui.yes));
    }

    [Fact]
    public void Sound_switches_the_music_and_the_clicks()
    {
        Load("main_menu");
        var ui = Get<main_UI>();
        // sound_on_func turns the sound off: music volume 0, Sound saved as 0 and the off icon
        // shown, after which both click handlers print nothing. sound_off_func restores volume 1,
        // and then each click prints one line.
        ui.sound_on_func();
        Assert.Equal(0, Obj("bg_music").GetComponent<AudioSource>().volume);
        Assert.Equal(0, PlayerPrefs.GetInt("Sound"));
        Assert.True(On("soundOff"));
        Assert.Equal("", Output(ui.click_sound) + Output(Get<gun_selection>().click_sound));
        ui.sound_off_func();
        Assert.Equal(1, Obj("bg_music").GetComponent<AudioSource>().volume);
        Assert.Equal(1, PlayerPrefs.GetInt("Sound"));
        Assert.Equal("click plays\nclick plays\n", Output(ui.click_sound) + Output(Get<gun_selection>().click_sound));
    }

    [Fact]
    public void Settings_save_the_control_and_close()
    {
        Load("main_menu");
        var ui = Get<main_UI>();
        ui.show_setting();
        Assert.True(On("setting_panel"));
        // Choosing control 2 saves it and closes the settings panel in the same call.
        ui.contrel_set(2);
        Assert.Equal(2, PlayerPrefs.GetInt("ControlSelect"));
        Assert.False(On("setting_panel"));
    }

    [Fact]
    public void Shop_enables_its_canvas_in_place_of_the_menu_and_back()
    {
        Load("main_menu");
        Wait(3);
        var ui = Get<main_UI>();
        // The shop is shown by enabling its canvas, not by activating its object, so the check
        // reads Canvas.enabled.
        ui.goToShop();
        Assert.True(Obj("GunSelection").GetComponent<Canvas>().enabled);
        Assert.False(On("main_menu_panel"));
        ui.back_from_Shop();
        Assert.False(Obj("GunSelection").GetComponent<Canvas>().enabled);
        Assert.True(On("main_menu_panel"));
    }

    [Fact]
    public void Links_open_their_addresses_and_privacy_choices_are_saved()
    {
        Load("main_menu");
        Wait(3);
        var ui = Get<main_UI>();
        // Each link handler prints the address it opens, and after them ShowGDPR reads 1.
        Assert.Contains("open https://play.google.com/store/apps/details?id=", Output(ui.rate_us));
        Assert.Contains("open https://play.google.com/store/apps/developer?id=", Output(ui.more_game));
        Assert.Contains("open https://games.example/", Output(ui.privacy_policy));
        Assert.Contains("open http://studio.example/privacy-policy/", Output(ui.privacy_policy2));
        Assert.Equal(1, PlayerPrefs.GetInt("ShowGDPR"));

        // Prefs are cleared so that the 1 read after GDPR_no can only come from that call, which
        // also raises the loading panel for 3 s before the menu returns.
        PlayerPrefs.DeleteAll();
        ui.GDPR_no();
        Assert.Equal(1, PlayerPrefs.GetInt("ShowGDPR"));
        Assert.True(On("loading_panel"));
        Wait(3);
        Assert.False(On("loading_panel"));
        Assert.True(On("main_menu_panel"));
    }

    [Fact]
    public void Traffic_drives_forward_and_its_wheels_turn()
    {
        PlayerPrefs.SetInt("SelectMode", 1);
        Load("game_play");
        var car = Tagged("traffic");
        Wait(1);
        Assert.Equal(85, car.transform.position.z, 2);
        // 60 degrees about x is the rotation (sin 30, 0, 0, cos 30).
        Assert.Equal(0.5, Obj("wheel").transform.localRotation.x, 3);
    }

    [Fact]
    public void Timed_removal_takes_its_object_after_10_s()
    {
        // level_end is loaded only to have a running scene. The frame after AddComponent starts
        // the component, and the checks at 9.9 s and 10 s pin the removal to exactly 10 s.
        Load("level_end");
        var box = new GameObject("box");
        box.AddComponent<destroy_it>();
        Engine.Frame(0.02f);
        Wait(9.9f);
        Assert.Contains(box, Engine.objects);
        Wait(0.1f);
        Assert.DoesNotContain(box, Engine.objects);
    }

    [Fact]
    public void Keyboard_character_walks_runs_jogs_turns_and_jumps()
    {
        // Forward input for one second moves the hero 12 and sets is_walk.
        var hero = Hero();
        var anim = hero.GetComponent<Animator>();
        var c = hero.GetComponent<character_controller>();

        Input.axes["Vertical"] = 1;
        Wait(1);
        Assert.Equal(12, hero.transform.position.z, 2);
        Assert.True(anim.GetBool("is_walk"));
        float z = hero.transform.position.z;
        Key("LeftShift", 1);
        Assert.True(anim.GetBool("is_run"));
        // Held shift runs at 10 a second for as long as it is held.
        Assert.Equal(z + 10, hero.transform.position.z, 2);
        // LeftControl switches to jogging, and dropping the forward axis then clears walking
        // within a tenth of a second.
        Key("LeftControl");
        Assert.True(c.is_jogging);
        Input.axes["Vertical"] = 0;
        Wait(0.1f);
        Assert.False(c.is_walk);

        Input.axes["Horizontal"] = 1;
        Wait(0.9f);
        // 100 degrees a second about y for 0.9 s is the rotation (0, sin 45, 0, cos 45).
        Assert.Equal(0.7071, hero.transform.rotation.y, 3);
        Input.axes["Horizontal"] = 0;

        float y = hero.transform.position.y;
        // Pressed in a frame too short for a physics step, space still jumps in the next step.
        Input.keysDown.Add("space");
        Engine.Frame(0.01f);
        Engine.Frame(0.01f);
        Assert.True(anim.GetBool("is_jump"));
        Assert.Equal(y + 1, hero.transform.position.y, 3);
        Wait(1);
        Assert.False(anim.GetBool("is_jump"));
    }
}
