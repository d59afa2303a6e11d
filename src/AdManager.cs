/*
 * Holds cash label objects and a reward zone name, and resets the cash counter and zone in Awake.
 */
using UnityEngine;
using AudienceNetwork;
using UnityEngine.Advertisements;

public class AdManager : MonoBehaviour
{
    public GameObject[] cash_text;
    int i_cash;
	string zone = "rewardedVideo";

    void Awake()
	{
        i_cash = 0;
        zone = "rewardedVideo";
    }

    public void ShowAd()
    {
    }
}
