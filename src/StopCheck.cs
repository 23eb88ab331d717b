using UnityEngine;

/// <summary>
/// The gas control's car, set by CarToPoint when the level starts.
/// </summary>
public class StopCheck : MonoBehaviour
{
    public Transform target;
}
