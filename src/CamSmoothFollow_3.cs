using UnityEngine;

/// <summary>
/// Crane view: high above and a little behind its target.
/// </summary>
public class CamSmoothFollow_3 : MonoBehaviour
{
    public Transform target;
    public Vector3 offset = new Vector3(0, 15, -5);
    public float damping = 2;

    void LateUpdate()
    {
        CamSmoothFollow.Follow(transform, target, offset, damping);
    }
}
