/*
 * Runs one driving level. Awake reads the level from ToLevel and adds it to the PlayedLevel list.
 * It puts the first car on that level's start point, points the gas control and three follow
 * cameras at it, and moves Cube to the finish point. Update handles the Escape pause and ends the
 * run when tempCrash reaches TempCrash. GameWin and GameOver slow time, show a result panel and an
 * interstitial, and report progress. ResurrctionCar shows an ad, then puts the car back at the
 * position held by ResurgenceDate.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class CarToPoint : MonoBehaviour
{
    public GameObject[] Car;
    public GameObject Cube;
    public int TotalLevelCount;
    public int ToLevel;
    private GameObject LevelStartPoint;
    private GameObject LevelFinishPoint;

    /// <summary>
    /// Number of crashes that ends the run. The slider shows crashes left: with 20 and a tempCrash
    /// of 5, it reads 15.
    /// </summary>
    public int TempCrash = 20;

    /// <summary>
    /// Both flags start true. Each drops to false once its win or fail handler runs, so each
    /// handler acts only once. Resurrection sets flagGameOver back to true.
    /// </summary>
    bool flagGameWin = true;
    bool flagGameOver = true;

    public GameObject panelFailed;
    public GameObject panelSucess;
    public Button resurgeneButton;

    public Slider carLife;

    [Header("Level Finish Panels")]
    public GameObject PanelBack;

    void Awake()
    {
        panelSucess.SetActive(false);
        panelFailed.SetActive(false);
        Time.timeScale = 1;

        ShowResurgeneButton();

        // On the very first launch only the key is created, and the car and finish setup below is
        // skipped for this load.
        if (!PlayerPrefs.HasKey("ToLevel"))
        {
            PlayerPrefs.SetInt("ToLevel", 1);
        }
        else
        {
            ToLevel = PlayerPrefs.GetInt("ToLevel");
            if (!PlayerPrefs.HasKey("PlayedLevel"))
            {
                Debug.Log("Yeni Oluşturuldu");
                PlayerPrefs.SetString("PlayedLevel", ToLevel.ToString() + ",");

            }
            else
            {
                if (PlayerPrefs.GetString("PlayedLevel").IndexOf(ToLevel.ToString()) < 0)
                {
                    Debug.Log("Ustune eklendi: " + PlayerPrefs.GetString("PlayedLevel"));
                    PlayerPrefs.SetString("PlayedLevel", PlayerPrefs.GetString("PlayedLevel") + ToLevel.ToString() + ",");


                }
            }

            //Assign Main Car Objcet to first active car 
            LevelStartPoint = GameObject.Find("LevelPoints/Level_" + ToLevel + "/StartPoint");

            // Only Car[0] is used. It is activated, then handed to the gas control and the
            // cameras.
            Car[0].SetActive(true);
            GameObject.Find("ControlUI/Control_Gas").GetComponent<StopCheck>().target = Car[0].transform;

            //Find Willing Cameras and assign the main Car Object.
            Camera.main.GetComponent<CamSmoothFollow>().target = Car[0].transform.GetChild(0);   //Low
            Camera.main.GetComponent<CamSmoothFollow_2>().target = Car[0].transform.GetChild(1);//behind
            Camera.main.GetComponent<CamSmoothFollow_3>().target = Car[0].transform.GetChild(0);//craneview



            // LevelStartPoint comes from the path LevelPoints/Level_N/StartPoint. If that object
            // is missing for the current level, this line throws.
            Car[0].transform.position = LevelStartPoint.transform.position;
            Car[0].transform.rotation = LevelStartPoint.transform.rotation;

            LevelFinishPoint = GameObject.Find("LevelPoints/Level_" + ToLevel + "/FinishPoint");
            Cube.transform.position = LevelFinishPoint.transform.position;
            Cube.transform.rotation = LevelFinishPoint.transform.rotation;
        }

    }

    void Update()
    {
        // Escape toggles pause only while neither result handler has run, so the pause panel never
        // opens over a result panel.
        if (Input.GetKeyUp(KeyCode.Escape) && flagGameWin && flagGameOver)
        {
            if (!PanelBack.activeSelf)
            {
                Pause();
            }
            else
            {
                Continue();
            }

        }

        carLife.value = TempCrash - PlayerPrefs.GetInt("tempCrash");

        // After a win flagGameWin is false, so later crashes no longer fail the level.
        if (PlayerPrefs.GetInt("tempCrash") == TempCrash && flagGameWin)
            GameOver();

    }

    public void Pause()
    {
        PanelBack.SetActive(true);
        Time.timeScale = 0.01f;
        LorroFenAdManager.Instance.ShowInterstitial("pause", false, null);
    }

    public void GameWin()
    {
        if (!flagGameWin)
            return;

        Time.timeScale = 0.05f;
        panelSucess.SetActive(true);
        LorroFenAdManager.Instance.ShowInterstitial("end", false, null);
        flagGameWin = false;


        int curLevel = GameManager.instance.curLevel;
        int recordTime = GameManager.instance.GetLevelRecord(curLevel);
        int maxLevel = PlayerPrefs.HasKey("LevelCount") ? PlayerPrefs.GetInt("LevelCount") : 1;
        if (curLevel > maxLevel)
        {
            PlayerPrefs.SetInt("LevelCount", curLevel);
        }

        // A stored record of 0 means none yet. A lower run time replaces the record and is
        // truncated when saved, so 41.8 becomes 41.
        if (recordTime == 0 || GameManager.instance.runTime < recordTime)
        {
            PlayerPrefs.SetInt("LevelRecord" + curLevel, (int)GameManager.instance.runTime);
        }

        LorroFenAdManager.Instance.FinishLevel(LorroFenUmengId.CurLevelId);
    }


    public void GameOver()
    {
        if (!flagGameOver)
            return;
        Time.timeScale = 0.05f;
        panelFailed.SetActive(true);

        LorroFenAdManager.Instance.ShowInterstitial("end", false, null);

        flagGameOver = false;
        LorroFenAdManager.Instance.FailLevel(LorroFenUmengId.CurLevelId);

    }

    public void Next()
    {
        Time.timeScale = 1;
        int nextLevel = GameManager.instance.curLevel + 1;
        // Past level 20 nothing is loaded, but timeScale has already been reset to 1.
        if (nextLevel <= 20)
        {
            PlayerPrefs.SetInt("ToLevel", nextLevel);
            Application.LoadLevel(3);
        }
    }
    public void Retry()
    {
        Application.LoadLevel(Application.loadedLevel);
    }


    public void ExitToStart()
    {
        Application.LoadLevel(1);
    }

    public void Yes()
    {
        Time.timeScale = 1;
        Application.LoadLevel(2);
    }

    public void Continue()
    {
        Time.timeScale = 1;
        PanelBack.SetActive(false);
    }


    public void ResurrctionCar()
    {
        // Both branches require CanResurgence. A loaded gift video is played as a rewarded video;
        // otherwise an interstitial tagged gift is shown. Either success callback revives the car,
        // and a failed video does nothing.
        if (LorroFenAdManager.Instance.HaveVideo("gift") && PlayerData.Instance.CanResurgence)
        {
            LorroFenAdManager.Instance.PlayLorroFenVideo(1, "gift", delegate (int succ)
            {
                Resurrection();
            }, delegate (int fail)
            {

            });
        }
        if (!LorroFenAdManager.Instance.HaveVideo("gift") && PlayerData.Instance.CanResurgence)
        {
            LorroFenAdManager.Instance.ShowInterstitial("gift", true, delegate (int succ)
            {
                Resurrection();
            });

        }
    }

    /// <summary>
    /// resurgence
    /// </summary>
    void Resurrection()
    {
        Time.timeScale = 1;
        panelFailed.SetActive(false);
        // tempCrash is zeroed before flagGameOver is reset, so Update does not fail the level
        // again on the next frame.
        PlayerPrefs.SetInt("tempCrash", 0);
        PlayerPrefs.Save();
        flagGameOver = true;


        // The car stays inactive while it is moved and its velocities are zeroed. WaitToActiveCar
        // reactivates it 0.1 seconds later, so it restarts from rest.
        Car[0].SetActive(false);
        Car[0].transform.position = ResurgenceDate.Instance.ResurrectionPosition;
        Car[0].transform.rotation = ResurgenceDate.Instance.ResurrectionRotation;
        Rigidbody rb = Car[0].GetComponent<Rigidbody>();
        rb.velocity = Vector3.zero;
        rb.angularVelocity = Vector3.zero;
        StartCoroutine(WaitToActiveCar(0.1f));

        PlayerData.Instance.ResurgenceSuccess();
    }

    IEnumerator WaitToActiveCar(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);
        Car[0].SetActive(true);
    }

    /// <summary>
    /// 决定是否打开复活按钮
    /// </summary>
    public void ShowResurgeneButton()
    {
        // Checked only in Awake, so the button does not change if the switch or CanResurgence
        // changes during the level.
        if (LorroFenAdManager.Instance.CanShowSwich("incentive_ad") && PlayerData.Instance.CanResurgence)
        {
            resurgeneButton.interactable = true;
        }
        else
        {
            resurgeneButton.interactable = false;
        }
    }
}
