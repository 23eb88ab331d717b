/*
 * Runs on the splash scene. It requests the app version, forces the Chinese language, and replaces
 * scheduled local notifications with four repeating reminders. Then it loads scene 1 after two
 * seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using I2.Loc;

public class FirstIn : MonoBehaviour {

    // Use this for initialization
    void Start () {

        LorroFenAdManager.Instance.GetAppVersionName();

        LocalizationManager.CurrentLanguage = "Chinese";

        // Cancels existing notifications first, so repeated launches do not stack duplicate
        // reminders.
        LocalNotificationHelper.CancleAllNotification();
        string content;
        
        if (LocalizationManager.CurrentLanguage == "Chinese")
        {
            content = "快来进行超越极限的驾驶比赛吧！";
        }
        else
        {
            content = "Go ahead and go beyond the limit.";
        }
        LocalNotificationHelper.ShowNotificationRepeated("越野达人", content, 18, 40, 0, 86400);
        LocalNotificationHelper.ShowNotificationRepeated("越野达人", content, 18, 50, 0, 86400);
        LocalNotificationHelper.ShowNotificationRepeated("越野达人", content, 19, 10, 0, 86400);
        LocalNotificationHelper.ShowNotificationRepeated("越野达人", content, 19, 20, 0, 86400);

        StartCoroutine(WaitToLoadNextScene(2));
    }

    IEnumerator WaitToLoadNextScene(float waitTime)
    {
        // WaitForSeconds uses scaled time, so the two-second delay assumes timeScale is 1.
        yield return new WaitForSeconds(waitTime);
        Application.LoadLevel(1);
    }
}
