using UnityEngine;

/// <summary>
/// Match manager: plays the tank chosen in the menu, pays coins for each parking and goes back to
/// the menu on a crash.
/// </summary>
public class GM : MonoBehaviour
{
    public GameObject[] tanks;// in the shop's order
    public GameObject[] parkings;
    public int reward = 100;// coins for one parking

    int score;
    int curr_parking;

    // Use this for initialization
    void Start()
    {
        for (int i = 0; i < tanks.Length; i++)
        {
            tanks[i].SetActive(i == PlayerPrefs.GetInt("curr_car"));
        }
        for (int i = 0; i < parkings.Length; i++)
        {
            parkings[i].SetActive(i == 0);
        }
    }

    public void ChoiceParking()
    {
        score++;
        PlayerPrefs.SetInt("Money", PlayerPrefs.GetInt("Money") + reward);
        if (score > PlayerPrefs.GetInt("Score"))
        {
            PlayerPrefs.SetInt("Score", score);
        }
        // The next place (after the last, the first) starts with its flags cleared.
        parkings[curr_parking].SetActive(false);
        curr_parking = (curr_parking + 1) % parkings.Length;
        parkings[curr_parking].SetActive(true);
    }

    public void Crash()
    {
        Application.LoadLevel(0);
    }
}
