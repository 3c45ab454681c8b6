/*
 * Each frame, scroll-wheel input times sensitivity is added to the main camera's field of view,
 * which is then clamped between minFov and maxFov.
 */
using UnityEngine;

public class CameraZoom : MonoBehaviour
{

	public float minFov = 15f;
	public float maxFov = 90f;
	public float sensitivity = 10f;
	
	void Update ()
	{
		float fov = Camera.main.fieldOfView;
		fov += Input.GetAxis ("Mouse ScrollWheel") * sensitivity;
		fov = Mathf.Clamp (fov, minFov, maxFov);
				Camera.main.fieldOfView = fov;
	}
}
