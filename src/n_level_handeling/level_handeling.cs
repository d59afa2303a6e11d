/*
 * Sets up a level from saved choices. Start resets the shared static run state and enables only
 * the environment for SelectMode. It then takes the target distance and speed cap from SelectLevel
 * and writes the distance into the instruction text. The statics are read from other classes;
 * level_end, for example, reads coin_counter and is_complete.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using AudienceNetwork;
using UnityEngine.Advertisements;

namespace n_level_handeling
{
    public class level_handeling : MonoBehaviour
    {
        [HideInInspector]
        public static bool is_time;
        [HideInInspector]
        public static bool is_complete = false;
        public GameObject[] enviroment;

        public GameObject inst_text;

        int i_level;
        public static int dist;
        public static int max_speed;

        public static int coin_counter;

        int i_mode;

        string zone = "rewardedVideo";

        public int chk_level;
        // Use this for initialization
        void Start()
        {
            //// AD CODE ////
            Time.timeScale = 1.0f;
            zone = "rewardedVideo";
            is_time = false;
            // These statics outlive the previous scene, so they are cleared here before a new run.
            is_complete = false;

            dist = 0;
            max_speed = 0;
            i_mode = 0;
            coin_counter = 0;
            for (int s = 0; s < enviroment.Length; s++)
            {
                enviroment[s].SetActive(false);
            }

            i_level = PlayerPrefs.GetInt("SelectLevel");
            i_mode = PlayerPrefs.GetInt("SelectMode");
            // SelectMode is 1-based, so mode 1 shows enviroment[0]. This needs a saved mode of at
            // least 1.
            enviroment[i_mode - 1].SetActive(true);

            // Level 2, for example, gives a 2500 distance and a speed cap of 18. Any level other
            // than 1 to 3 leaves both at 0.
            if (i_level == 1)
            {
                dist = 1500;
                max_speed = 15;
            }
            else if (i_level == 2)
            {
                dist = 2500;
                max_speed = 18;
            }
            else if (i_level == 3)
            {
                dist = 5000;
                max_speed = 22;
            }
            inst_text.GetComponent<Text>().text = "YOU HAVE TO COVER " + dist + " METER DISTANCE TO AVOID FRON HURDLES";
        }

        // Update is called once per frame
        void Update()
        {

        }
        ////// CODE FOR ADD /////
        public void ShowAd(int val)
        {
        }
    }
}
