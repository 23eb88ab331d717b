/*
 * Main menu. On start it shows the about-us button only when the kefu switch allows it, and shows
 * a main interstitial. StartLevel loads scene 2. Escape and ExitGame share a five-second window: a
 * first press calls ShowExit(false), and a second press inside the window calls ShowExit(true).
 */
using UnityEngine;
using UnityEngine.UI;

public class GameMenu : MonoBehaviour
{
    const float IntervalTime = 5;
    private float _elapsedTime;

    private bool _canCount;

    public Button _btnAboutUs;
    public Button _btnExit;
    public GameObject _aboutUsPanel;

    void Awake()
    {

    }

    // Use this for initialization
    void Start()
    {
        CheckToShowAboutUs();
        LorroFenAdManager.Instance.ShowInterstitial("main", false, null);
    }

    public void StartLevel()
    {
        Time.timeScale = 1;
        Application.LoadLevel(2);
        GameObject.Find("Camera").GetComponent<AudioSource>().Play();

    }
    public void ExitGame()
    {
        // An _elapsedTime of 0 means no window is open. The first press opens one, and Update
        // counts time while _canCount is true.
        if (_elapsedTime == 0)
        {
            _canCount = true;
            LorroFenAdManager.Instance.ShowExit(false);
        }
        else if (_elapsedTime < IntervalTime)
        {
            LorroFenAdManager.Instance.ShowExit(true);

            _canCount = false;
            _elapsedTime = 0;
        }
    }
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (_elapsedTime == 0)
            {
                _canCount = true;
               LorroFenAdManager.Instance.ShowExit(false);
            }
            else if (_elapsedTime < IntervalTime)
            {
                LorroFenAdManager.Instance.ShowExit(true);

                _canCount = false;
                _elapsedTime = 0;
            }
        }
        if (_canCount)
        {
            _elapsedTime += Time.deltaTime;
        }
        // Once the window passes five seconds it closes, so the next press counts as a first press
        // again.
        if (_elapsedTime > IntervalTime)
        {
            _canCount = false;
            _elapsedTime = 0;
        }
    }


    /// <summary>
    /// Reads the key inside a click handler, so ShowExit runs only if Escape went down in the same
    /// frame as the call.
    /// </summary>
    public void ExitGames()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            LorroFenAdManager.Instance.ShowExit();
        }
    }

    /// <summary>
    /// 检测是否出关于我们
    /// </summary>
    private void CheckToShowAboutUs()
    {
        if (LorroFenAdManager.Instance.CanShowSwich("kefu"))
        {
            _btnAboutUs.gameObject.SetActive(true);
        }
        else
        {
            _btnAboutUs.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// 关于我们
    /// </summary>
    public void OnClick_btnAboutUs()
    {
        _aboutUsPanel.SetActive(true);
    }
}
