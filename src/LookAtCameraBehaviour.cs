using UnityEngine;

public class LookAtCameraBehaviour : MonoBehaviour
{
	private void Start()
	{
	}

	private void Update()
	{
		if (!(Camera.current == null))
		{
			// The target keeps this object's own height, so it turns only about Y.
			base.transform.LookAt(new Vector3(Camera.current.transform.position.x, base.transform.position.y, Camera.current.transform.position.z));
		}
	}
}
