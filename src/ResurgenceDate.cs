using UnityEngine;

/// <summary>
/// Where the car comes back after a revive: its pose when the level starts. Start runs after
/// CarToPoint.Awake has put the car on the start point.
/// </summary>
public class ResurgenceDate : MonoBehaviour
{
    public static ResurgenceDate Instance;
    public Vector3 ResurrectionPosition;
    public Quaternion ResurrectionRotation;

    void Awake()
    {
        Instance = this;
    }

    // Use this for initialization
    void Start()
    {
        ResurrectionPosition = transform.position;
        ResurrectionRotation = transform.rotation;
    }
}
