/*
 * Cycles through the three follow-camera components on this object. Each OnPressClick disables the
 * enabled one and enables the next, in the order 1, 2, 3, then back to 1.
 */
using UnityEngine;

public class CameraManager : MonoBehaviour
{
	public CamSmoothFollow Camera_1;
	public CamSmoothFollow_2 Camera_2;
	public CamSmoothFollow_3 Camera_3;

	void Awake ()
	{
		Camera_1 = gameObject.GetComponent <CamSmoothFollow>();
		Camera_2 = gameObject.GetComponent <CamSmoothFollow_2>();
		Camera_3 = gameObject.GetComponent <CamSmoothFollow_3>();
	}

	public void OnPressClick()
	{
		if(Camera_1.enabled)
		{
			Camera_1.enabled = false;
			Camera_2.enabled = true;
			Camera_3.enabled = false;
			return;
		}
		
		if(Camera_2.enabled)
		{
			Camera_1.enabled = false;
			Camera_2.enabled = false;
			Camera_3.enabled = true;
			return;
		}
		
		// If none of the three is enabled, no branch matches and the click does nothing.
		if(Camera_3.enabled)
		{
			Camera_1.enabled = true;
			Camera_2.enabled = false;
			Camera_3.enabled = false;
			return;
		}
	}
}
