/*
 * Drives a selection screen that steps through entries by the index gun_counter. Each step
 * recolours the second material slot of one renderer from clr and saves the index as SelectTaxi.
 * Entries 1 to 5 each have a price and an UnlockTaxiN flag in PlayerPrefs, where N is the index
 * plus one. A locked entry shows the cash bar and buy button in place of the select object.
 * buy_Gun compares the price with the saved TotalCash and, through purchase_gun, deducts it and
 * refreshes every cash label, while the next and back buttons switch off at the ends of the clr
 * range.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using AudienceNetwork;
using UnityEngine.Advertisements;

public class gun_selection : MonoBehaviour
{

    /// <summary>
    /// This is static, so it is shared by all instances and keeps its value across scene loads
    /// until Start sets it back to 0.
    /// </summary>
    public static int gun_counter = 0;
    public GameObject[] guns;
    public GameObject[] total_cash;

    public GameObject next_btn;
    public GameObject back_btn;
    public GameObject loading;

    public GameObject select;
    public GameObject level_section;
    public GameObject car_selection_pannel;

    public AudioSource click;

    public GameObject cashBar;
    public GameObject cashBarText;
    public GameObject buyBtn;

    public GameObject not_enough_cash;
    /// <summary>
    /// Holds the price of the entry in view. Navigation and buy_Gun both set it before use.
    /// </summary>
    int coin_value;

    Material[] mats;
    public GameObject obj;
    /// <summary>
    /// The length of clr sets how many entries can be browsed. Prices and flags exist only for
    /// indexes 1 to 5.
    /// </summary>
    public Material[] clr;
    // Use this for initialization
    void Start()
    {
        not_enough_cash.SetActive(false);
        for (int s = 0; s < total_cash.Length; s++)
        {
            // PlayerPrefs.GetInt returns 0 for a missing key, so a new player sees 0.
            total_cash[s].GetComponent<Text>().text = PlayerPrefs.GetInt("TotalCash").ToString();
        }
        coin_value = 0;
        gun_counter = 0;
        for (int y = 0; y < guns.Length; y++)
        {
            // Every object in guns is hidden and only guns[0] is shown. Browsing changes the
            // material, not which object is active.
            guns[y].SetActive(false);
        }
        guns[gun_counter].SetActive(true);
        // The screen opens at index 0, so there is nothing to go back to.
        back_btn.GetComponent<Button>().interactable = false;

        cashBar.SetActive(false);
        buyBtn.SetActive(false);

        Invoke("Adini",1f);
        // Renderer.materials hands back an array, so the slot is changed in mats and the array is
        // assigned back. Changing mats alone would not recolour the object. The renderer needs at
        // least two material slots.
        mats = obj.GetComponent<Renderer>().materials;
        mats[1] = clr[gun_counter];
        obj.GetComponent<Renderer>().materials = mats;
        PlayerPrefs.SetInt("SelectTaxi", 0);


    }

    void Adini()
    {
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void next_gun()
    {
        click_sound();
        // This stays inside clr. With 6 colours, a press at index 5 leaves it at 5 and only
        // reapplies the same colour.
        if (gun_counter < clr.Length - 1)
        {
            gun_counter++;
        }
        mats = obj.GetComponent<Renderer>().materials;
        mats[1] = clr[gun_counter];
        obj.GetComponent<Renderer>().materials = mats;
        PlayerPrefs.SetInt("SelectTaxi", gun_counter);
        // The prices are 200, 500, 1000, 7000 and 10000 for indexes 1 to 5, and each is checked
        // against the flag UnlockTaxi2 to UnlockTaxi6. A flag of 0 means locked.
        if (gun_counter == 1)
        {
            if (PlayerPrefs.GetInt("UnlockTaxi2") == 0)
            {
                coin_value = 200;
                cashBar.SetActive(true);
                select.SetActive(false);
                cashBarText.GetComponent<Text>().text = coin_value.ToString();
                buyBtn.SetActive(true);

            }
            else
            {
                cashBar.SetActive(false);
                buyBtn.SetActive(false);
                select.SetActive(true);
            }
        }
        else if (gun_counter == 2)
        {
            if (PlayerPrefs.GetInt("UnlockTaxi3") == 0)
            {
                coin_value = 500;
                cashBar.SetActive(true);
                cashBarText.GetComponent<Text>().text = coin_value.ToString();
                buyBtn.SetActive(true);
                select.SetActive(false);

            }
            else
            {
                cashBar.SetActive(false);
                buyBtn.SetActive(false);
                select.SetActive(true);
            }

        }
        else if (gun_counter == 3)
        {
            if (PlayerPrefs.GetInt("UnlockTaxi4") == 0)
            {
                coin_value = 1000;
                cashBar.SetActive(true);
                cashBarText.GetComponent<Text>().text = coin_value.ToString();
                buyBtn.SetActive(true);
                select.SetActive(false);

            }
            else
            {
                cashBar.SetActive(false);
                buyBtn.SetActive(false);
                select.SetActive(true);
            }

        }
        else if (gun_counter == 4)
        {
            if (PlayerPrefs.GetInt("UnlockTaxi5") == 0)
            {
                coin_value = 7000;
                cashBar.SetActive(true);
                cashBarText.GetComponent<Text>().text = coin_value.ToString();
                buyBtn.SetActive(true);
                select.SetActive(false);

            }
            else
            {
                cashBar.SetActive(false);
                buyBtn.SetActive(false);
                select.SetActive(true);
            }

        }
        else if (gun_counter == 5)
        {
            if (PlayerPrefs.GetInt("UnlockTaxi6") == 0)
            {
                coin_value = 10000;
                cashBar.SetActive(true);
                cashBarText.GetComponent<Text>().text = coin_value.ToString();
                buyBtn.SetActive(true);
                select.SetActive(false);

            }
            else
            {
                cashBar.SetActive(false);
                buyBtn.SetActive(false);
                select.SetActive(true);
            }

        }
        // At the last colour the next button is turned off. Reaching index 1 from 0 turns the back
        // button on again.
        if (gun_counter == clr.Length - 1)
        {
            next_btn.GetComponent<Button>().interactable = false;
        }
        if (gun_counter == 1)
        {
            back_btn.GetComponent<Button>().interactable = true;
        }

    }

    public void back_gun()
    {
        click_sound();
        // Going back never drops below index 0.
        if (gun_counter >= 1)
        {
            gun_counter--;
        }
        mats = obj.GetComponent<Renderer>().materials;
        mats[1] = clr[gun_counter];
        obj.GetComponent<Renderer>().materials = mats;
        PlayerPrefs.SetInt("SelectTaxi", gun_counter);
        // Index 0 has no price or flag, so it is always selectable.
        if (gun_counter == 0)
        {
            cashBar.SetActive(false);
            buyBtn.SetActive(false);
            select.SetActive(true);
        }
        else if (gun_counter == 1)
        {
            if (PlayerPrefs.GetInt("UnlockTaxi2") == 0)
            {
                coin_value = 200;
                cashBar.SetActive(true);
                cashBarText.GetComponent<Text>().text = coin_value.ToString();
                buyBtn.SetActive(true);
                select.SetActive(false);

            }
            else
            {
                cashBar.SetActive(false);
                buyBtn.SetActive(false);
                select.SetActive(true);
            }
        }

        else if (gun_counter == 2)
        {

            if (PlayerPrefs.GetInt("UnlockTaxi3") == 0)
            {
                coin_value = 500;
                cashBar.SetActive(true);
                cashBarText.GetComponent<Text>().text = coin_value.ToString();
                buyBtn.SetActive(true);
                select.SetActive(false);

            }
            else
            {
                cashBar.SetActive(false);
                buyBtn.SetActive(false);
                select.SetActive(true);
            }

        }
        else if (gun_counter == 3)
        {
            if (PlayerPrefs.GetInt("UnlockTaxi4") == 0)
            {
                coin_value = 1000;
                cashBar.SetActive(true);
                cashBarText.GetComponent<Text>().text = coin_value.ToString();
                buyBtn.SetActive(true);
                select.SetActive(false);

            }
            else
            {
                cashBar.SetActive(false);
                buyBtn.SetActive(false);
                select.SetActive(true);
            }

        }
        else if (gun_counter == 4)
        {
            if (PlayerPrefs.GetInt("UnlockTaxi5") == 0)
            {
                coin_value = 7000;
                cashBar.SetActive(true);
                cashBarText.GetComponent<Text>().text = coin_value.ToString();
                buyBtn.SetActive(true);
                select.SetActive(false);

            }
            else
            {
                cashBar.SetActive(false);
                buyBtn.SetActive(false);
                select.SetActive(true);
            }

        }
        else if (gun_counter == 5)
        {
            if (PlayerPrefs.GetInt("UnlockTaxi6") == 0)
            {
                coin_value = 10000;
                cashBar.SetActive(true);
                cashBarText.GetComponent<Text>().text = coin_value.ToString();
                buyBtn.SetActive(true);
                select.SetActive(false);

            }
            else
            {
                cashBar.SetActive(false);
                buyBtn.SetActive(false);
                select.SetActive(true);
            }

        }
        // clr.Length − 2 is one step back from the last entry. With 6 colours, moving from 5 to 4
        // turns the next button back on.
        if (gun_counter == clr.Length - 2)
        {
            next_btn.GetComponent<Button>().interactable = true;
        }
        if (gun_counter == 0)
        {
            back_btn.GetComponent<Button>().interactable = false;
        }

    }


    public void buy_Gun()
    {
        click_sound();
        // Each branch also needs the flag to be 0, so pressing buy on an owned entry or on index 0
        // does nothing.
        if (gun_counter == 1 && PlayerPrefs.GetInt("UnlockTaxi2") == 0)
        {
            coin_value = 200;
            // A purchase goes ahead when the price is no more than the saved cash. For example,
            // 199 cash against a price of 200 shows not_enough_cash instead.
            if (coin_value <= PlayerPrefs.GetInt("TotalCash"))
            {
                purchase_gun(coin_value);
                // The unlock flag is written only after purchase_gun has deducted the cash.
                PlayerPrefs.SetInt("UnlockTaxi2", 1);
                select.SetActive(true);
            }
            else
            {
                not_enough_cash.SetActive(true);
                // RemoveCashImage is called by name after two seconds, which hides the message
                // again.
                Invoke("RemoveCashImage", 2f);
            }
        }
        else if (gun_counter == 2 && PlayerPrefs.GetInt("UnlockTaxi3") == 0)
        {
            coin_value = 500;
            if (coin_value <= PlayerPrefs.GetInt("TotalCash"))
            {
                purchase_gun(coin_value);
                PlayerPrefs.SetInt("UnlockTaxi3", 1);
                select.SetActive(true);

            }
            else
            {
                not_enough_cash.SetActive(true);
                Invoke("RemoveCashImage", 2f);
            }
        }
        else if (gun_counter == 3 && PlayerPrefs.GetInt("UnlockTaxi4") == 0)
        {
            coin_value = 1000;
            if (coin_value <= PlayerPrefs.GetInt("TotalCash"))
            {
                purchase_gun(coin_value);
                PlayerPrefs.SetInt("UnlockTaxi4", 1);
                select.SetActive(true);

            }
            else
            {
                not_enough_cash.SetActive(true);
                Invoke("RemoveCashImage", 2f);
            }
        }
        else if (gun_counter == 4 && PlayerPrefs.GetInt("UnlockTaxi5") == 0)
        {
            coin_value = 7000;
            if (coin_value <= PlayerPrefs.GetInt("TotalCash"))
            {
                purchase_gun(coin_value);
                PlayerPrefs.SetInt("UnlockTaxi5", 1);
                select.SetActive(true);

            }
            else
            {
                not_enough_cash.SetActive(true);
                Invoke("RemoveCashImage", 2f);
            }
        }
        else if (gun_counter == 5 && PlayerPrefs.GetInt("UnlockTaxi6") == 0)
        {
            {
                coin_value = 10000;
                if (coin_value <= PlayerPrefs.GetInt("TotalCash"))
                {
                    purchase_gun(coin_value);
                    PlayerPrefs.SetInt("UnlockTaxi6", 1);
                    select.SetActive(true);

                }
                else
                {
                    not_enough_cash.SetActive(true);
                    Invoke("RemoveCashImage", 2f);
                }
            }
        }
    }
    void RemoveCashImage()
    {
        not_enough_cash.SetActive(false);
    }
    /// <summary>
    /// Takes price from the saved TotalCash and refreshes every cash label, e.g. 750 - 500
    /// leaves 250.
    /// </summary>
    void purchase_gun(int price)
    {
        click_sound();
        // The entry is now owned, so its price bar and buy button are hidden. The caller then
        // shows select.
        cashBar.SetActive(false);
        buyBtn.SetActive(false);
        // There is no lower bound here; buy_Gun's price check is what keeps the total from going
        // negative.
        PlayerPrefs.SetInt("TotalCash", PlayerPrefs.GetInt("TotalCash") - price);
        for (int s = 0; s < total_cash.Length; s++)
        {
            total_cash[s].GetComponent<Text>().text = PlayerPrefs.GetInt("TotalCash").ToString();
        }
    }


    public void got_to_next()
    {
        click_sound();
        // This shows the level panels; it does not load a scene.
        level_section.SetActive(true);
        car_selection_pannel.SetActive(true);

    }
    void LoadNext()
    {
        // The scene is loaded by name, so game_play must be in the build's scene list.
        SceneManager.LoadScene("game_play");
    }
    public void click_sound()
    {
        // The click plays only when the saved Sound value is 1. A missing key reads as 0 and stays
        // silent.
        if (PlayerPrefs.GetInt("Sound") == 1)
        {
            click.Play();
        }
    }
}
