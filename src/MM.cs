using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;


/// <summary>
/// Main menu shop: pages through tank icons, sells tanks for saved coins, shows the best score and
/// starts the match scene.
/// </summary>
public class MM : MonoBehaviour
{
    [Header("Menu Shop")]
    public GameObject[] cars_icones;
    public GameObject PrevArrow;
    public GameObject NextArrow;
    public GameObject btn_Play;
    public GameObject btn_Buy;
    public Text text_Money;
    public Text Tank_cost;
    public Text Text_bestScore;

    int curr_Tank ;
    /// <summary>
    /// One flag per tank, 1 meaning owned; mirrored in the PlayerPrefs keys "BoughtTank0",
    /// "BoughtTank1" and so on.
    /// </summary>
    int[] BoughtTank = new int[7];
    /// <summary>
    /// Prices are charged in purchase order, not by tank index: TankCost[count_tank] is the price
    /// of the next tank bought, whichever one is shown. With tanks 0 and 1 owned, count_tank is 2,
    /// so any unowned tank costs 2200.
    /// </summary>
    int[] TankCost = { 0,500,2200,4500,7000,11500,22000,37000}; // keep the costs in an array for each car
    /// <summary>
    /// Number of owned tanks, counted in Start from the saved flags and raised by one on each
    /// purchase.
    /// </summary>
    int count_tank;//to access the array index for the car's cost
    int money;
    public  Button MusicLicens;
    public GameObject TextMus;
    bool showAdds= true;
    public GBNHZshow adds;
    public void Exit()
    {
        Application.Quit();
    }


    // Use this for initialization
    void Start()
    {
        //get the previous amount of money save
        if (!PlayerPrefs.HasKey("Money"))
        {
            PlayerPrefs.SetInt("Money", 0);
        }
        // Tank 0 is always owned and its saved flag is rewritten on each start, so count_tank
        // starts at 1 or more.
        BoughtTank[0] = 1;    //So set the video car as the first car in the array
        PlayerPrefs.SetInt("BoughtTank" + 0, 1);
        for (int i = 0; i < BoughtTank.Length; i++)
        {
            if (!PlayerPrefs.HasKey("BoughtTank" + i))
            {
                PlayerPrefs.SetInt("BoughtTank" + i, 0);
                BoughtTank[i] = 0;
            }
            else
            {
                BoughtTank[i] = PlayerPrefs.GetInt("BoughtTank" + i);
            }
            // Reads the saved value again rather than BoughtTank[i], so the count follows what is
            // stored.
            if (PlayerPrefs.GetInt("BoughtTank" + i) == 1)
            {
                count_tank++;
            }
        }
        // Start shows tank 0, which is owned, so the arrow to the previous tank, the price and Buy
        // start hidden.
        Display();
        //make a shop automatically shows the first car
        PrevArrow.SetActive(false);
        Tank_cost.gameObject.SetActive(false);
        btn_Buy.SetActive(false);
        Text_bestScore.text = "Your the best score is  " + PlayerPrefs.GetInt("Score");
        // Each click flips the music licence text between shown and hidden.
        MusicLicens.onClick.AddListener(() => { TextMus.SetActive(!TextMus.active); });
    }

  

    public void Click_YoutubeButton()
    {
        Application.OpenURL("https://channel.example/subscribe");
    }
    public void Game()
    {
        //change level on level 1 (Game scene)
        PlayerPrefs.SetInt("curr_car", curr_Tank);
        Application.LoadLevel(1);
        FindObjectOfType<LANRIDORFlurry>().pSetEventStr("Tap Play Game");
    }

    public void Display()// show amount of the money
    {
        text_Money.text = PlayerPrefs.GetInt("Money").ToString();
    }

    /// <summary>
    /// i == 1 steps to the next tank and i == 0 to the previous one; steps past either end are
    /// ignored, but the arrows and buttons are still refreshed.
    /// </summary>
    public void CarSwitcher(int i)// the previous or next car of the array
    {
        if (i == 1 && curr_Tank != cars_icones.Length - 1)
        {
            curr_Tank++;
            cars_icones[curr_Tank].SetActive(true);
            cars_icones[curr_Tank - 1].SetActive(false);
        }
        else if (i == 0 && curr_Tank != 0)
        {
            curr_Tank--;
            cars_icones[curr_Tank].SetActive(true);
            cars_icones[curr_Tank + 1].SetActive(false);
        }


        //if it first car, so dont display the "arrow to prev car"
        if (curr_Tank == 0)
        {
            PrevArrow.SetActive(false);
        } else
        {
            PrevArrow.SetActive(true);
        }
        //if it last car, so dont display the "arrow to Next car"
        if (curr_Tank == cars_icones.Length - 1)
        {
            NextArrow.SetActive(false);
        }
        else
        {
            NextArrow.SetActive(true);
        }
        //if the car WAS bought, so display the button "Play"
        if (BoughtTank[curr_Tank] == 1)
        {
            // Child 0 of an icon is switched off once the tank is owned.
            cars_icones[curr_Tank].transform.GetChild(0).gameObject.SetActive(false);
            btn_Buy.SetActive(false);
            btn_Play.SetActive(true);
            Tank_cost.gameObject.SetActive(false);
        }// if the car did not bought, so display the button "Buy a car"
        else
        {
            btn_Buy.SetActive(true);
            btn_Play.SetActive(false);
            Tank_cost.gameObject.SetActive(true);
            Tank_cost.text = TankCost[count_tank].ToString();
        }
    }

    public void BuyACar()// to buy a car
    {
        // Buying needs money at least equal to the price: with 2200 saved and a price of 2200 the
        // purchase goes through and leaves 0.
        if (TankCost[count_tank] <= PlayerPrefs.GetInt("Money"))// if it is enough money
        {
            PlayerPrefs.SetInt("Money", PlayerPrefs.GetInt("Money") - TankCost[count_tank]);//Minus the cash
            money = PlayerPrefs.GetInt("Money");
            BoughtTank[curr_Tank] = 1;// indicate that this car bought
            PlayerPrefs.SetInt("BoughtTank" + curr_Tank, 1);
            // Moves the price of the following purchase to the next entry in TankCost.
            count_tank++;
            cars_icones[curr_Tank].transform.GetChild(0).gameObject.SetActive(false);
            Tank_cost.gameObject.SetActive(false);
            btn_Buy.SetActive(false);
            btn_Play.SetActive(true);
            Display();
        }
    }

    IEnumerator TimerAdds()
    {
        yield return new WaitForSeconds(180);
        showAdds = true;
    }


    /// <summary>
    /// Shows an ad at most once per 180 seconds; calls made while the timer runs do nothing.
    /// </summary>
    public void ShowAdds()
    {
        if (showAdds)
        {
            adds.ShowNow();
            showAdds = false;
            // Started by name so the coroutine matches the method name TimerAdds.
            StartCoroutine("TimerAdds");
        }
    }
}
