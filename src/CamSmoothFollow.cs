using UnityEngine;

/// <summary>
/// Low camera: eases to a place just behind and above its target and looks at it.
/// </summary>
public class CamSmoothFollow : MonoBehaviour
{
    public Transform target;
    // 相对目标的位置
    public Vector3 offset = new Vector3(0, 2, -6);
    public float damping = 3;

    void LateUpdate()
    {
        Follow(transform, target, offset, damping);
    }

    /// <summary>
    /// Shared by the three follow cameras, none of which derives from another, so GetComponent
    /// finds each by its own type.
    /// </summary>
    public static void Follow(Transform camera, Transform target, Vector3 offset, float damping)
    {
        if (target == null)
            return;
        Vector3 wanted = target.position + target.rotation * offset;
        camera.position = Vector3.Lerp(camera.position, wanted, damping * Time.deltaTime);
        camera.rotation = Quaternion.LookRotation(target.position - camera.position);
    }
}
