using UnityEngine;

/// <summary>
/// Level clock. curLevel is the saved ToLevel, and runTime the seconds played on it.
/// </summary>
public class GameManager : MonoBehaviour
{
    public static GameManager instance;
    public int curLevel;
    public float runTime;

    void Awake()
    {
        instance = this;
    }

    // Use this for initialization
    void Start()
    {
        curLevel = PlayerPrefs.GetInt("ToLevel");
    }

    // Update is called once per frame
    void Update()
    {
        runTime += Time.deltaTime;
    }

    /// <summary>
    /// The best time saved for the level, 0 when none.
    /// </summary>
    public int GetLevelRecord(int level)
    {
        return PlayerPrefs.GetInt("LevelRecord" + level, 0);
    }
}
