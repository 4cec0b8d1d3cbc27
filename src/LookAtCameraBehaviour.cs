/*
 * Each frame, turns this object toward the main camera, and does nothing while no main camera
 * exists.
 */
using UnityEngine;

public class LookAtCameraBehaviour : MonoBehaviour
{
	private void Start()
	{
	}

	private void Update()
	{
		if (!(Camera.main == null))
		{
			// Using this object's own height as the target's y keeps the look direction level, so
			// it turns only around the vertical axis.
			base.transform.LookAt(new Vector3(Camera.main.transform.position.x, base.transform.position.y, Camera.main.transform.position.z));
		}
	}
}
