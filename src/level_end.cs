/*
 * Runs when the level-end scene starts. It shows a top banner and adds the run's coin_counter to
 * the saved TotalCash. It then shows the complete or fail panel according to
 * level_handeling.is_complete, and on completion raises the saved highest level for the current
 * mode. Finally it shows one interstitial, trying Heyzap first, then Unity Ads, then Audience
 * Network. The navigation methods each load a scene and dispose the banner.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using AudienceNetwork;
using Heyzap;
using UnityEngine.Advertisements;

public class level_end : MonoBehaviour
{
    public GameObject level_complete;
    public GameObject level_fail;

    public GameObject score_text;
    public GameObject total_cash;
    private InterstitialAd interstitialAd;

    public AudioSource click;

    int sl, sm, hl, hm;
    int i_total;

    public AdView banner_view;

    // Use this for initialization
    void Start ()
    {
        ///// AD CODE ////
        banner_view = new AdView(main_UI.BannerId,AdSize.BANNER_HEIGHT_50);
        banner_view.Register(this.gameObject);
        banner_view.Show(AdPosition.TOP);
        banner_view.LoadAd();

        
        score_text.GetComponent<Text>().text = "Score : " + n_level_handeling.level_handeling.coin_counter.ToString();
        // The coins from this run are added to the stored total. For example, 300 saved plus 45
        // coins saves 345.
        i_total = PlayerPrefs.GetInt("TotalCash") + n_level_handeling.level_handeling.coin_counter;
        total_cash.GetComponent<Text>().text = i_total.ToString();
        PlayerPrefs.SetInt("TotalCash", i_total);
        total_cash.GetComponent<Text>().text = PlayerPrefs.GetInt("TotalCash").ToString();

        if (n_level_handeling.level_handeling.is_complete)
        {
            level_complete.SetActive(true);
            level_fail.SetActive(false);
            unlock();
        }
        else
        {
            level_complete.SetActive(false);
            level_fail.SetActive(true);
        }

        interstitialAd = new InterstitialAd(main_UI.InterstitialId);
        interstitialAd.Register(gameObject);
        interstitialAd.LoadAd();

        // Only one ad is shown. The Audience Network interstitial is the last fallback.
        if (HZInterstitialAd.IsAvailable())
        {
            HZInterstitialAd.Show();
        }
        else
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
    }


	// Update is called once per frame
	void Update ()
    {
	
	}

    public void next()
    {
        click_sound();
        main_UI.isFromNext = true;
        SceneManager.LoadScene("main_menu");
        // LoadScene swaps scenes at the end of the frame, so banner_view is still valid for this
        // Dispose call.
        banner_view.Dispose();
        

    }

    public void retry()
    {
        click_sound();
        
        SceneManager.LoadScene("game_play");
        banner_view.Dispose();
       
    }

    public void menu()
    {
        click_sound();
       
        SceneManager.LoadScene("main_menu");
        banner_view.Dispose();
       
        
    }

    public void click_sound()
    {
    }

    public void unlock()
    {
        // The mode and level were saved earlier as SelectMode and SelectLevel.
        sm = PlayerPrefs.GetInt("SelectMode");
        sl = PlayerPrefs.GetInt("SelectLevel");

        if (sm == 1)
        {
            hl = PlayerPrefs.GetInt("HighestLevel1");

            // The stored highest level only moves up, and never past 2. For example, with hl 0,
            // clearing level 1 stores 1, and clearing level 3 with hl 2 stores nothing.
            if (sl >= hl + 1 && sl < 3)
            {
                PlayerPrefs.SetInt("HighestLevel1", sl);
            }

        }
        else if (sm == 2)
        {
            hl = PlayerPrefs.GetInt("HighestLevel2");

            if (sl >= hl + 1 && sl < 3)
            {
                PlayerPrefs.SetInt("HighestLevel2", sl);
            }
        }
        else if (sm == 3)
        {
            hl = PlayerPrefs.GetInt("HighestLevel3");

            if (sl >= hl + 1 && sl < 3)
            {
                PlayerPrefs.SetInt("HighestLevel3", sl);
            }
        }
    }
}
