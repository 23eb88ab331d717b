using UnityEngine;

/// <summary>
/// Camera further behind its target.
/// </summary>
public class CamSmoothFollow_2 : MonoBehaviour
{
    public Transform target;
    public Vector3 offset = new Vector3(0, 3, -12);
    public float damping = 3;

    void LateUpdate()
    {
        CamSmoothFollow.Follow(transform, target, offset, damping);
    }
}
