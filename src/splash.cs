using UnityEngine;
using UnityEngine.SceneManagement;
using AudienceNetwork;

public class splash : MonoBehaviour {

    public static string BannerId;
    public static string InterstitialId;

    public GameObject loading,privacy,tick,ok;

    
	// Use this for initialization
	void Start () {


        loading.SetActive(true);

        // The loading panel stays up for 2 seconds before the main menu scene loads.
        Invoke("load_main_menu",2);

	}
	void load_main_menu()
    {
       Application.LoadLevel ("main_menu");
    }
	// Update is called once per frame
	void Update () {
	
	}

  
}
