using UnityEngine;

/// <summary>
/// Controller requires miniumum speed and allows maximum one, autosetting speed depending on input
/// Rotation will use rotation speed every tick
/// for lerp rotation use lerped movement
/// </summary>
 
[RequireComponent(typeof(CharacterController))]
public class CharacterControlerMovement : Movement {

	public static int animatorMotionID = Animator.StringToHash("Motion");

	CharacterController _charatcerController;
	CharacterController charatcerController {
		get {
			if (_charatcerController == null) _charatcerController = GetComponent<CharacterController>();
			return _charatcerController;
		}
	}

	public float minSpeed = 1f;
	public float maxSpeed = 6f;
	public float rotationSpeed = 10f;

	public override void ApplyMove(Vector3 direction) {
		// Below the minimum nothing moves or turns; with maxSpeed 6 and minSpeed 1, input under
		// about 0.17 is ignored.
		if (direction.magnitude * maxSpeed > minSpeed)
		{
			// SimpleMove applies gravity and uses units per second, so no deltaTime scaling here.
			charatcerController.SimpleMove(direction * maxSpeed);
			ApplyRotation(direction);
		}
	}

	Quaternion identity = Quaternion.identity;

	public override void ApplyRotation(Vector3 direction) {
		Quaternion desiredRotation =  direction != Vector3.zero ? Quaternion.LookRotation(direction.normalized) : identity;
		// Fraction per frame, so turning eases in and depends on frame rate rather than a fixed
		// angular speed.
		transform.rotation = Quaternion.Slerp(transform.rotation, desiredRotation, Time.deltaTime * rotationSpeed);
	}

	#region debug

	void OnValidate() {
		// Keeps 0 <= minSpeed <= maxSpeed <= 10; minSpeed is clamped first against the old
		// maxSpeed.
		minSpeed = Mathf.Clamp(minSpeed, 0, maxSpeed < 0 ? 0 : maxSpeed);
		maxSpeed = Mathf.Clamp(maxSpeed, minSpeed < 0 ? 0 : minSpeed, 10);
	}

	#endregion
}
