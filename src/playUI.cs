/*
 * Runs the in-game pause and instruction UI. Start builds a top banner and an interstitial from
 * main_UI's static IDs and shows the instructional panel. press_ok starts play by setting the
 * shared is_time flag and disposing the menu banner. pause, resume, retry and menu toggle the
 * static is_pause, which player.Update checks before moving anything.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using AudienceNetwork;

public class playUI : MonoBehaviour {

   public GameObject pause_panel;

    public GameObject instructional_panel;

    InterstitialAd interstitialAd;

    public AudioSource click;

    public AdView banner_view;

   public static bool is_pause;

	// Use this for initialization
	void Start () {
        is_pause = false;

        banner_view = new AdView (main_UI.BannerId, AdSize.BANNER_HEIGHT_50);
		
		banner_view.Register(this.gameObject);

		banner_view.Show(AdPosition.TOP);

        interstitialAd = new InterstitialAd(main_UI.InterstitialId);

		interstitialAd.Register(this.gameObject);

        interstitialAd.LoadAd();

        pause_panel.SetActive(false);
        instructional_panel.SetActive(true);
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public void pause()
    {
        is_pause = true;
        
        banner_view.LoadAd();
        // Tries a Heyzap interstitial first, then a ready Unity Ads video, and only then the
        // Audience Network interstitial.
        if (Heyzap.HZInterstitialAd.IsAvailable())
        {
            Heyzap.HZInterstitialAd.Show();
        }
        else if (UnityEngine.Advertisements.Advertisement.IsReady())
        {
            UnityEngine.Advertisements.Advertisement.Show("video");
        }
        else
        {
            interstitialAd.Show();
        }
        pause_panel.SetActive(true);
        // A tiny non-zero scale rather than 0; player.Update compares against this exact literal.
        Time.timeScale = 0.000001f;

    }

    public void resume()
    {
        is_pause = false;
        banner_view.Dispose();
        pause_panel.SetActive(false);
        Time.timeScale = 1;
    }

    public void retry()
    {
        is_pause = false;
        click_sound();

        banner_view.Dispose();
        Time.timeScale = 1;

        // retry and menu restore the time scale before loading, because a new scene keeps the
        // paused scale otherwise.
        Application.LoadLevel("game_play");
    }

    public void menu()
    {
       
        is_pause = false;
        click_sound();
        banner_view.Dispose();
        Time.timeScale = 1;
        Application.LoadLevel("main_menu");
    }

   public void click_sound()
    {
    }

    public void press_ok()
    {
        instructional_panel.SetActive(false);
        n_level_handeling.level_handeling.is_time = true;

        main_UI.adView.Dispose();
        
    }
    
}
