using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using AudienceNetwork;
using UnityEngine.Advertisements;

/// <summary>
/// Level picker: enables buttons up to the highest reached level for the chosen mode, then loads
/// gameplay after an ad.
/// </summary>
public class level_selection : MonoBehaviour
{

    public GameObject[] level_btn;
    public GameObject[] btns;

    public GameObject loading;

    int hl;

    private InterstitialAd interstitialAd;


    // Use this for initialization
    void Start ()
    {
        // The ad is created half a second later; picking a level before that leaves interstitialAd
        // null, and no Audience Network ad is shown.
        StartCoroutine(init_ad());
        set_btn();
       
    }
	
	// Update is called once per frame
	void Update ()
    {
	
	}

    IEnumerator init_ad()
    {
        yield return new WaitForSeconds(0.5f);
        interstitialAd = new InterstitialAd(main_UI.InterstitialId);
        interstitialAd.Register(gameObject);

        interstitialAd.LoadAd();
    }
    public void set_btn()
    {
        for (int s = 0; s < level_btn.Length; s++)
        {
            level_btn[s].GetComponent<Button>().interactable = false;
        }

        if (PlayerPrefs.GetInt("SelectMode") == 1)
        {
            hl = PlayerPrefs.GetInt("HighestLevel1");
            // HighestLevelN is the highest level completed: the buttons run from the first to one
            // past it, so 0 enables level 1 and 2 enables all three.
            for (int s = 0; s <= hl; s++)
            {
                level_btn[s].GetComponent<Button>().interactable = true;
            }
        }
        else if (PlayerPrefs.GetInt("SelectMode") == 2)
        {
            hl = PlayerPrefs.GetInt("HighestLevel2");
            for (int s = 0; s <= hl; s++)
            {
                level_btn[s].GetComponent<Button>().interactable = true;
            }
        }
        else if (PlayerPrefs.GetInt("SelectMode") == 3)
        {
            hl = PlayerPrefs.GetInt("HighestLevel3");
            for (int s = 0; s <= hl; s++)
            {
                level_btn[s].GetComponent<Button>().interactable = true;
            }
        }
    }

    /// <summary>
    /// level_no is saved as the 1-based SelectLevel that gameplay reads.
    /// </summary>
    public void level_select(int level_no)
    {
        if (level_no == 1)
        {
            PlayerPrefs.SetInt("SelectLevel", level_no);
            loading.SetActive(true);

        }
        else
        {
            PlayerPrefs.SetInt("SelectLevel", level_no);
            loading.SetActive(true);
        }
        main_UI.adView.Show(AdPosition.TOP);
        // Loading starts two seconds later whether or not an ad is showing.
        StartCoroutine(loadNext());

        if(Advertisement.IsReady())
        {
			Advertisement.Show("video");
        }   
        else
        {
           interstitialAd?.Show();
        }
    }

    IEnumerator loadNext()
    {
        yield return new WaitForSeconds(2f);
        // Loads gameplay by scene name, so it must match the scene in the build list.
        Application.LoadLevel("game_play");
    }
}
