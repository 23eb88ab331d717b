// Stand-in for the ad, remote-switch and analytics SDK: every call is reported on the console, ads play
// at once and call back with success, and the video and the switches answer from settings that are on.
using UnityEngine;

public class LorroFenAdManager
{
    public static LorroFenAdManager Instance = new LorroFenAdManager();

    /// <summary>Whether a rewarded video is ready.</summary>
    public bool VideoReady = true;
    /// <summary>Remote switches that are off; all others are on.</summary>
    public readonly HashSet<string> SwitchesOff = new HashSet<string>();

    static void Report(string call) => Debug.Log("LorroFenAdManager." + call);

    public string GetAppVersionName()
    {
        Report("GetAppVersionName");
        return Application.version;
    }

    public bool CanShowSwich(string name)
    {
        Report("CanShowSwich " + name);
        return !SwitchesOff.Contains(name);
    }

    public bool HaveVideo(string place)
    {
        Report("HaveVideo " + place);
        return VideoReady;
    }

    public void ShowInterstitial(string place, bool rewarded, Action<int> onClose)
    {
        Report("ShowInterstitial " + place);
        onClose?.Invoke(1);
    }

    public void PlayLorroFenVideo(int id, string place, Action<int> onSuccess, Action<int> onFail)
    {
        Report("PlayLorroFenVideo " + place);
        onSuccess(1);
    }

    public void ShowExit(bool sure = true) => Report("ShowExit " + sure);
    public void SkipQQ(string qq) => Report("SkipQQ " + qq);
    public void OpenEmail() => Report("OpenEmail");
    public void CallPhone(string phone) => Report("CallPhone " + phone);
    public void FinishLevel(int level) => Report("FinishLevel " + level);
    public void FailLevel(int level) => Report("FailLevel " + level);
}

public static class LorroFenUmengId
{
    /// <summary>The level being played.</summary>
    public static int CurLevelId => PlayerPrefs.GetInt("ToLevel");
}
