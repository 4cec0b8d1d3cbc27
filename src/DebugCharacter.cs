/*
 * Drives a debug character from player input: each frame it reads a 2D move axis from a singleton
 * input manager, clamps it to unit length, turns it into a world direction relative to the
 * isometric camera and hands it to a sibling Movement component. While pointer data stored by
 * OnRotationDown is held, horizontal drag also spins the character about the vertical axis until
 * OnRotationUp clears it. Start aims the camera at this transform and, if no model is assigned,
 * adopts the child Animator's object as the model. OnModelLoaded swaps in a new model instance,
 * and SetPositiontransform snaps to an outer transform while turning auto motion off.
 */
using UnityEngine;
using Rewired;
using System.Collections.Generic;
using Talteno.Extensions;

public class DebugCharacter : MonoBehaviour {
	[HideInInspector]
	public List<AvatarData> list = new List<AvatarData>();

	Transform m_outerPositionTransform;

	[SerializeField]
	GameObject m_modelGameObject;

	UnityEngine.EventSystems.PointerEventData m_rotationEventData;

	public bool showCharacters;

	#region Cached components

	Movement _movement;

	/// <summary>
	/// Looked up once on first access and cached; stays null when no Movement is attached, which
	/// Update checks before moving.
	/// </summary>
	protected Movement movement
	{
		get
		{
			if (_movement == null) _movement = GetComponent<Movement>();
			return _movement;
		}
	}

	Animator _animator;

	protected Animator animator
	{
		get
		{
			if (_animator == null) _animator = GetComponentInChildren<Animator>();
			return _animator;
		}
	}

	AutoMotionAnimation _autoMotion;

	protected AutoMotionAnimation autoMotion
	{
		get
		{
			if (_autoMotion == null) _autoMotion = GetComponent<AutoMotionAnimation>();
			return _autoMotion;
		}
	}

	IsometricCamera _camera;

	protected IsometricCamera camera
	{
		get
		{
			// Start and InitializeModel check the result for null, since the main camera may lack
			// an IsometricCamera.
			if (_camera == null) _camera = Camera.main.GetComponent<IsometricCamera>();
			return _camera;
		}
	}

	#endregion

	public void LoadPlayer(CharacterDTO character)
	{
		LoadPlayer(character.id);
	}

	public void LoadPlayer(string characterID)
	{
	}


	/// <summary>
	/// Callback after the model has been loaded
	/// </summary>
	void OnModelLoaded(GameObject prefab)
	{
		
		if (m_modelGameObject != null)
		{
			// delete previous instance
			if (Application.isPlaying)
			{
				Destroy(m_modelGameObject);
			}
			else
			{
				DestroyImmediate(m_modelGameObject);
			}
		}

		// create new instance
		var model = Instantiate<GameObject>(prefab);
		InitializeModel(model);
	}


	/// <summary>
	/// Called once the model is instantiated and ready 
	/// </summary>
	void InitializeModel(GameObject model)
	{
		model.transform.SetParent(transform);

		if (model != null)
		{
			// Zeroing the local pose puts the model exactly on the character root.
			model.transform.localPosition = Vector3.zero;
			model.transform.localRotation = Quaternion.identity;

			m_modelGameObject = model;
			var anim = model.GetComponent<Animator>();

			// set auto motion animation
			autoMotion.animator = anim;

			// assign camera target
			if (camera != null) camera.SetTarget(transform); 
		}
	}

	protected void Start()
	{
		// assign camera target
		if (camera != null) camera.SetTarget(transform);

		// initialize default model
		if (m_modelGameObject == null && animator != null)
		{
			// Reusing the existing child Animator's object lets InitializeModel hand that Animator
			// to autoMotion.
			m_modelGameObject = animator.gameObject;
			InitializeModel(m_modelGameObject);
		}
	}

	/// <summary>
	/// Starts rotating with the pointer drag
	/// </summary>
	/// <param name="data">Pointer event data</param>
	void OnRotationDown(UnityEngine.EventSystems.PointerEventData data)
	{
		m_rotationEventData = data;
	}

	void OnRotationUp()
	{
		m_rotationEventData = null;
	}

	protected void Update()
	{
		Vector2 axes = Singleton<AwsomeRewiredManager>.Instance.moveAxis;

		// Only lengths above 1 are normalized, so a half-tilted stick still moves slowly while
		// diagonal keys (1,1), length about 1.414, become unit length.
		if (axes.magnitude > 1)
		{
			axes.Normalize();
		}

		Vector3 direction = camera.transform.RelativeDirectionV3(axes);

		// move if controller assigned
		if (movement != null) movement.ApplyMove(direction);

		if (m_rotationEventData != null)
		{
			// Half a degree per unit of horizontal drag: a delta.x of 10 lowers the yaw by 5
			// degrees.
			this.transform.rotation = Quaternion.AngleAxis(transform.eulerAngles.y - m_rotationEventData.delta.x*0.5f, Vector3.up);
		}

	}

	public void SetPositiontransform(Transform outer)
	{
		// Auto motion runs only when no outer transform is given.
		if (autoMotion != null) autoMotion.enabled = outer == null;
		// reset inplace animations for smooth outer transition
		if (animator != null)
		{
			animator.SetFloat(AnimationParamsID.motion, 0);
		}
		//saving position
		m_outerPositionTransform = outer;
		if (m_outerPositionTransform != null)
		{
			// Position and rotation are copied once here; nothing in this class follows the outer
			// transform afterwards.
			transform.position = m_outerPositionTransform.position;
			transform.rotation = m_outerPositionTransform.rotation;
		}
	}

}
