/*
 * Drives the main menu scene. Start sets up the ad SDKs, creates a top banner kept in the static
 * adView and loads an interstitial, then shows the saved cash total. Unless isFromNext is set, it
 * shows a loading panel for three seconds before the menu; with isFromNext set, it opens level
 * selection at once. The public methods are button handlers that swap which panels are active and
 * store choices in PlayerPrefs under keys such as SelectMode, ControlSelect, Sound and RateUsGame.
 * The static IDs are only set in Start, so playUI relies on this scene having started first.
 */
using UnityEngine;
using System.Collections;
using AudienceNetwork;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class main_UI : MonoBehaviour {

    /// <summary>
    /// Static so playUI can build its own banner and interstitial from the same IDs; null until
    /// Start runs.
    /// </summary>
    public static string InterstitialId = null;
    public static string BannerId = null;
    
    /// <summary>
    /// Static so playUI.press_ok can dispose this banner once gameplay begins.
    /// </summary>
    public static AdView adView;

    InterstitialAd interstitialAd;

    public AudioSource click;
    public GameObject loading_panel,mode_selection_panel, main_menu_panel, exit_panel, sound_on, soundOff, car_selection_pannel;

    public  GameObject vehicle_sel_cash;

   

    public  GameObject level_selection;

    public GameObject setting_panel,quit_exit,quit_rateUs;

    int i_cash;

    /// <summary>
    /// When set, Start opens level selection instead of the loading screen and then clears the
    /// flag, so the next menu load shows the loading screen again.
    /// </summary>
    public static bool isFromNext = false;

    int hm;

    public static bool is_music;

    int hmode;

    // Use this for initialization
    void Start()
    {

        BannerId = "YOUR_BANNER_PLACEMENT_ID";
        InterstitialId = "YOUR_INTERSTITIAL_PLACEMENT_ID";

        Heyzap.HeyzapAds.Start("YOUR_HEYZAP_PUBLISHER_ID", 1);

        Heyzap.HZInterstitialAd.Fetch();

        Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID");

        adView = new AdView (BannerId, AdSize.BANNER_HEIGHT_50);
		
		adView.Register(this.gameObject);

		adView.Show(AdPosition.TOP);

        adView.LoadAd();

        interstitialAd = new InterstitialAd(InterstitialId);

		interstitialAd.Register(this.gameObject);

        interstitialAd.LoadAd();

        // GetInt returns 0 when TotalCash was never saved, so a new player sees 0.
        i_cash = PlayerPrefs.GetInt("TotalCash");
        vehicle_sel_cash.GetComponent<Text>().text=i_cash+"";




        // ControlSelect is reset to 1 on every menu load, overriding any value stored by
        // contrel_set on an earlier visit.
        PlayerPrefs.SetInt("ControlSelect", 1);
        if (!is_music)
        {
            is_music = true;
            PlayerPrefs.SetInt("ControlSelect", 1);

        }

        

        // Restores normal time, since playUI.pause leaves the time scale near zero.
        Time.timeScale = 1;

        car_selection_pannel.SetActive(false);

        main_menu_panel.SetActive(false);
        loading_panel.SetActive(false);
        if (!isFromNext)
        {
            loading_panel.SetActive(true);
            StartCoroutine(show_main_menu());
            showAd();
        }
        else
        {
            isFromNext = false;
            level_selection.SetActive(true);
            GameObject.Find("GameObject").GetComponent<level_selection>().set_btn();
        }
       

       
    }



    // Update is called once per frame
    void Update () {
	
	}

    /// <summary>
    /// Prefers a ready Unity Ads video and otherwise calls Show on the interstitial without
    /// checking whether it has loaded.
    /// </summary>
    void showAd()
    {
        if (Advertisement.IsReady())
        {
            Advertisement.Show("video");
        }
        else
        {
            interstitialAd.Show();
        }
    }

    /// <summary>
    /// Started from Start or GDPR_no: waits three seconds of scaled time, then swaps the loading
    /// panel for the main menu.
    /// </summary>
    IEnumerator show_main_menu()
    {
        yield return new WaitForSeconds(3);
        print("AA");
       

        main_menu_panel.SetActive(true);
        loading_panel.SetActive(false);
    }
    public void play()
    {
        click_sound();
        main_menu_panel.SetActive(false);
        car_selection_pannel.SetActive(true);
        // The banner sits at the bottom while car selection is open; back_from_car_selection moves
        // it back to the top.
        adView.Show(AdPosition.BOTTOM);

    }

   public void rate_us()
    {
        click_sound();
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.hoverboard.racer");
    }

    public void more_game()
    {
        Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Games");
    }


    public void exit()
    {
        main_menu_panel.SetActive(false);
        exit_panel.SetActive(true);

        click_sound();

        // RateUsGame stays 0 until quit_rateUsFunc stores 1, so until then the exit dialog opens
        // on the rate prompt.
        if(PlayerPrefs.GetInt("RateUsGame")==0)
        {
            quit_exit.SetActive(false);
            quit_rateUs.SetActive(true);
        }
        else
        {
            quit_exit.SetActive(true);
            quit_rateUs.SetActive(false);
        }



    }

    /// <summary>
    /// Sets the bg_music volume to 0 and stores Sound = 0, which also silences click_sound;
    /// sound_off_func reverses both.
    /// </summary>
    public void sound_on_func()
    {

        GameObject.Find("bg_music").GetComponent<AudioSource>().volume = 0;
        soundOff.SetActive(true);
        sound_on.SetActive(false);
        PlayerPrefs.SetInt("Sound", 0);


    }

    public void sound_off_func()
    {

        GameObject.Find("bg_music").GetComponent<AudioSource>().volume = 1;
        soundOff.SetActive(false);
        sound_on.SetActive(true);
        PlayerPrefs.SetInt("Sound", 1);

    }

    public void yes()
    {
        Application.Quit();

        click_sound();
    }

    public void no()
    {
        main_menu_panel.SetActive(true);
        exit_panel.SetActive(false);
        click_sound();
    }

   public  void back_from_modeSelection()
    {
        click_sound();

        mode_selection_panel.SetActive(false);

        car_selection_pannel.SetActive(true);

        
    }
    public void back_from_car_selection()
    {
        print("ZZZZZ");
        main_menu_panel.SetActive(true);
        car_selection_pannel.SetActive(false);

        adView.Show(AdPosition.TOP);
    }
    /// <summary>
    /// mode is stored as SelectMode, and player.OnTriggerEnter indexes its environment array with
    /// SelectMode - 1, so modes must start at 1.
    /// </summary>
    public void select_mode(int mode)
    {
        
        
        mode_selection_panel.SetActive(false);

        level_selection.SetActive(true);

        PlayerPrefs.SetInt("SelectMode", mode);

        GameObject.Find("GameObject").GetComponent<level_selection>().set_btn();

    }

    /// <summary>
    /// Dismisses the rate prompt without setting RateUsGame, so it comes back on the next exit.
    /// </summary>
    public void later()
    {
        quit_exit.SetActive(true);
        quit_rateUs.SetActive(false);
    }
    /// <summary>
    /// After this stores RateUsGame = 1, exit shows the plain quit dialog.
    /// </summary>
    public void quit_rateUsFunc()
    {
        PlayerPrefs.SetInt("RateUsGame",1);
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.hoverboard.racer");
        quit_exit.SetActive(true);
        quit_rateUs.SetActive(false);
    }
    /// <summary>
    /// The shop is a Canvas on the GunSelection object, toggled through enabled rather than
    /// SetActive, so the object stays active and GameObject.Find can still reach it in
    /// back_from_Shop.
    /// </summary>
    public void goToShop()
    {
        main_menu_panel.SetActive(false);
        GameObject.Find("GunSelection").GetComponent<Canvas>().enabled=true;
    }
    public void back_from_Shop()
    {
        print("AA");
        main_menu_panel.SetActive(true);
         GameObject.Find("GunSelection").GetComponent<Canvas>().enabled=false;

    }

    public void back_from_level_selection()
    {
        print("AA");

        mode_selection_panel.SetActive(true);

        level_selection.SetActive(false);
    }
    /// <summary>
    /// Repeats the first-visit loading sequence from Start, so the menu appears three seconds
    /// later.
    /// </summary>
    public void GDPR_no()
    {
        loading_panel.SetActive(true);
        StartCoroutine(show_main_menu());
        showAd();
        
        
        PlayerPrefs.SetInt("ShowGDPR",1);//1=>already show privacy policy

        
    }

    public void privacy_policy()
    {
        Application.OpenURL("https://games.example/");
    }
    public void privacy_policy2()
    {
        PlayerPrefs.SetInt("ShowGDPR", 1);
        Application.OpenURL("http://studio.example/privacy-policy/");
        
    }
   /// <summary>
   /// Plays only when Sound is exactly 1; a player who never touched the sound buttons has the
   /// default Sound = 0 and hears no clicks.
   /// </summary>
   public void click_sound()
    {
        if(PlayerPrefs.GetInt("Sound")==1)
        click.Play();
    }

    public void show_setting()
    {
        setting_panel.SetActive(true);
    }
    public void contrel_set(int control)
    {
        setting_panel.SetActive(false);
        PlayerPrefs.SetInt("ControlSelect",control);
    }



}
