/*
 * Backs an about-us panel. On start it shows PlayerData.VersionName in textVersion. Its public
 * click handlers open a web link, pass fixed QQ or phone strings or an email request to the ad
 * manager singleton, or hide the panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class AboutAsPanel : MonoBehaviour {

    public Text textVersion;
    public Button _lorroFenButton;
    public Button _qqButton;
    public Button _emailButton;
    public Button _phoneButton;
    public Button _backButton;
    public Button _btnAboutUs;

    public GameObject _fiveStarWind;

    // Use this for initialization
    void Start () {
        textVersion.text = PlayerData.VersionName;
    }

    // Update is called once per frame
    void Update () {
		
	}

    public void OnClick_lorroFenButton()
    {
        Application.OpenURL("http://jump.example/WeChat/?k=APP_KEY_PLACEHOLDER&i=556");
    }

    public void OnClick_qqButtonn()
    {
        string qq = "10000000";
        LorroFenAdManager.Instance.SkipQQ(qq);
    }

    public void OnClick_emailButton()
    {
        LorroFenAdManager.Instance.OpenEmail();
    }

    public void OnClick_phoneButton()
    {
        string phone = "000000000000";
        LorroFenAdManager.Instance.CallPhone(phone);
    }

    public void OnClick_backButton()
    {
        // Hides the panel instead of destroying it, so the same object can be activated again
        // later.
        this.gameObject.SetActive(false);
    }
}
