/*
 * Turns one TrailRenderer's emitting on for a timed span when an activation targets its side. The
 * renderer is fetched lazily and given its own material copy, which OnDestroy destroys. Activate
 * stops any running timer and starts a new one, so the latest request decides when emitting stops.
 */
using System.Collections;
using UnityEngine;

[RequireComponent(typeof(TrailRenderer))]
public class TrailEffect : MonoBehaviour
{
	[SerializeField]
	TrailSideType side;

	private TrailRenderer _trailRenderer;
	private Material _material;

	private TrailRenderer trailRenderer
	{
		get
		{
			if (_trailRenderer == null)
			{
				_trailRenderer = GetComponent<TrailRenderer>();

				_material = new Material(_trailRenderer.material);
				_trailRenderer.material = _material;

				// The field is already assigned at this point, so this nested property read
				// returns it without recursing.
				trailRenderer.emitting = false;
			}
			return _trailRenderer;
		}
	}
	WaitForSeconds waitForSeconds;
	/// <summary>
	/// Flag values make Both equal 3, yet Activate compares with ==, so a component set to Both
	/// matches only Both requests.
	/// </summary>
	public enum TrailSideType { Left = 1 << 0, Right = 1 << 1, Both = Left | Right };

	void Awake()
	{
		Deactivate();
	}

	void OnDestroy()
	{
		Destroy(_material);
	}


	public void Activate(TrailData data)
	{
		// A Left (1) request is ignored by a Right (2) component, while a Both (3) request reaches
		// every side.
		if (data.side == side || data.side == TrailSideType.Both)
		{
			waitForSeconds = new WaitForSeconds(data.seconds);
			StopAllCoroutines();
			StartCoroutine(ActivateRoutine());
		}

	}


	public void Deactivate()
	{
		trailRenderer.emitting = false;
	}




	IEnumerator ActivateRoutine()
	{
		trailRenderer.emitting = true;
		yield return waitForSeconds;
		Deactivate();
	}


}
