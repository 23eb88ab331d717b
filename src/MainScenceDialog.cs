/*
 * On the first run, detected by FirstRun not yet being 3, it seeds 8000 coins and gives ownership
 * of car 0 only. Back loads scene 1 and ExitGame quits.
 */
using UnityEngine;

public class MainScenceDialog : MonoBehaviour
{

    // Use this for initialization
    void Awake()
    {
        Judge();
    }
    //判断是不是第一次玩这个游戏
    private void Judge()
    {
        if (PlayerPrefs.GetInt("FirstRun") != 3)
        {
            print("................................");

            PlayerPrefs.SetInt("FirstRun", 3);
            PlayerPrefs.SetInt("MyCoins", 8000);
            PlayerPrefs.SetInt("Car0", 3);
            PlayerPrefs.SetInt("Car1", 0);
            PlayerPrefs.SetInt("Car2", 0);
            PlayerPrefs.Save();
        }
    }

    public void Back()
    {
        Application.LoadLevel(1);
    }
    public void ExitGame()
    {
        Application.Quit();
    }
}
