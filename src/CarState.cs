/*
 * Ends the run when this object falls too low. Start reads the level from the ToLevel preference.
 * Every frame, Update compares the object's world height with a fixed floor for that level. At or
 * below the floor, it asks the CarToPoint component on GAME_SETTINGS to fail the level. The call
 * repeats each frame while the object stays low, and CarToPoint.GameOver's own flag limits it to
 * one failure panel.
 */
using UnityEngine;

public class CarState : MonoBehaviour
{
    public int ToLevel;
    // Use this for initialization
    void Start()
    {
        // Read once per scene. A missing key gives 0, which matches no case, so the height check
        // never fires.
        ToLevel = PlayerPrefs.GetInt("ToLevel");
    }

    // Update is called once per frame
    void Update()
    {
        // Each case is one level's floor height in world units. On level 5 the run ends once y is
        // 270 or lower; on level 1, at 100 or lower. Levels outside 1 to 20 have no floor.
        switch (ToLevel)
        {
            case 1: if (transform.position.y <= 100)
                {
                    GameOver();
                }
                break;
            case 2: if (transform.position.y <= 200)
                {
                    GameOver();
                }
                break;
            case 3: if (transform.position.y <= 130)
                {
                    GameOver();
                }
                break;
            case 4: if (transform.position.y <= 170)
                {
                    GameOver();
                }
                break;
            case 5: if (transform.position.y <= 270)
                {
                    GameOver();
                }
                break;
            case 6: if (transform.position.y <= 140)
                {
                    GameOver();
                }
                break;
            case 7: if (transform.position.y <= 160)
                {
                    GameOver();
                }
                break;
            case 8: if (transform.position.y <= 170)
                {
                    GameOver();
                }
                break;
            case 9: if (transform.position.y <= 160)
                {
                    GameOver();
                }
                break;
            case 10:
                if (transform.position.y <= 230)
                {
                    GameOver();
                }
                break;
            case 11:
                if (transform.position.y <= 220)
                {
                    GameOver();
                }
                break;
            case 12:
                if (transform.position.y <= 300)
                {
                    GameOver();
                }
                break;
            case 13:
                if (transform.position.y <= 270)
                {
                    GameOver();
                }
                break;
            case 14:
                if (transform.position.y <= 220)
                {
                    GameOver();
                }
                break;
            case 15:
                if (transform.position.y <= 290)
                {
                    GameOver();
                }
                break;
            case 16:
                if (transform.position.y <= 150)
                {
                    GameOver();
                }
                break;
            case 17:
                if (transform.position.y <= 230)
                {
                    GameOver();
                }
                break;
            case 18:
                if (transform.position.y <= 230)
                {
                    GameOver();
                }
                break;
            case 19:
                if (transform.position.y <= 100)
                {
                    GameOver();
                }
                break;
            case 20:
                if (transform.position.y <= 250)
                {
                    GameOver();
                }
                break;

        }
    }

   /// <summary>
   /// Looks up GAME_SETTINGS by name on every call, so that object must exist with a CarToPoint
   /// component or the call throws.
   /// </summary>
   public void GameOver()
   {
       GameObject.Find("GAME_SETTINGS").GetComponent<CarToPoint>().GameOver();
   }

}
