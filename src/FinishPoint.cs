/*
 * Awards 500 coins and reports a win when a collider enters this trigger. If the finished level is
 * the highest unlocked one, it also raises LevelCount.
 */
using UnityEngine;
using UnityEngine.UI;

public class FinishPoint : MonoBehaviour
{
    int ToLevel;
    int LevelCount;
    bool paid;
    public Text CoinsText;

    /// <summary>
    /// Any collider entering counts. The 500 coins are added before the level checks and are paid
    /// on the first trigger only.
    /// </summary>
    void OnTriggerEnter(Collider other)
    {
        if (paid)
            return;
        paid = true;
        PayCoins();

        if (PlayerPrefs.HasKey("ToLevel"))
        {
            ToLevel = PlayerPrefs.GetInt("ToLevel");
            LevelCount = PlayerPrefs.GetInt("LevelCount", 1);
            

                if (ToLevel <= GameObject.Find("GAME_SETTINGS").GetComponent<CarToPoint>().TotalLevelCount)
                {
                    // Finishing level 3 with LevelCount 3 unlocks level 4, while replaying level 2
                    // leaves LevelCount at 3.
                    if (ToLevel == LevelCount)
                        LevelCount++;

                    PlayerPrefs.SetInt("LevelCount", LevelCount);



                    GameObject.Find("GAME_SETTINGS").GetComponent<CarToPoint>().GameWin();


                }
                else
                {
                    ToLevel = 1;

                }

        }

    }


    public int BackCoins()
    {
        return PlayerPrefs.GetInt("MyCoins");

    }

    void PayCoins()
    {
        PlayerPrefs.SetInt("MyCoins", (BackCoins() + 500));
        PlayerPrefs.Save();
    }
}
