using UnityEngine;

/// <summary>
/// The player's data for this run of the app: the app's version and the revives left.
/// </summary>
public class PlayerData
{
    /// <summary>
    /// 每次运行可以复活的次数
    /// </summary>
    const int ResurgenceCount = 1;

    public static PlayerData Instance = new PlayerData();

    int resurgenceLeft = ResurgenceCount;

    public static string VersionName
    {
        get { return Application.version; }
    }

    public bool CanResurgence
    {
        get { return resurgenceLeft > 0; }
    }

    public void ResurgenceSuccess()
    {
        resurgenceLeft--;
    }
}
