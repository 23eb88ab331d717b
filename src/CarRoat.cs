using UnityEngine;

public class CarRoat : MonoBehaviour
{
    /// <summary>
    /// 车自己转动的坐标
    /// </summary>
    public Transform CarPoint;

    /// <summary>
    /// 车转动的速度
    /// </summary>
    public float RoatSpeed;
    // Use this for initialization
    void Start()
    {

        CarPoint = transform.parent;
    }

    // Update is called once per frame
    void Update()
    {
        // RoatSpeed is applied in degrees per frame, not per second, so the spin rate follows the
        // frame rate.
        transform.RotateAround(CarPoint.position, Vector3.up, RoatSpeed);
    }
}
