/*
 * Smooths networked positions with DOTween. Move kills any running tween, snaps the transform to
 * the received position and tweens it from the old position, linearly over 0.1 s.
 */
using DG.Tweening;
using UnityEngine;

public class TweenStrategy : INetworkMovementStrategy
{
	private Tween m_positionTween;
	private const float TWEEN_TIME_DEFAULT = 0.1f;
	private Transform m_transform;
	private float m_tweenTime = TWEEN_TIME_DEFAULT;
	private float m_currentReceivedTime;
	private float m_lastReceivedTime;
	private AverageFloat m_average = new AverageFloat(10);


	public TweenStrategy(Transform transform)
	{
		m_transform = transform;
	}
	public void Move(Vector3 position)
	{
		TweenFrom(position);
	}
	void CalculateAverageTime()
	{
		// The interval since the previous call is averaged only when positive, and the timestamp
		// is updated every time.
		m_currentReceivedTime = Time.time - m_lastReceivedTime;
		if (m_currentReceivedTime > 0.0f)
		{
			m_average.AddData(m_currentReceivedTime);
		}
		m_lastReceivedTime = Time.time;
	}
	void TweenTo(Vector3 position)
	{
		if (m_positionTween != null)
		{
			m_positionTween.Kill();
		}
		m_positionTween = m_transform.DOMove(position, m_tweenTime).SetEase(Ease.Linear);


	}
	void TweenFrom(Vector3 position)
	{
		Vector3 from = m_transform.position;
		if (m_positionTween != null)
		{
			m_positionTween.Kill();
		}
		// The transform is placed at the target first, because From() runs the tween from the
		// given point back to the current position.
		m_transform.position = position;
		m_positionTween = m_transform.DOMove(from, m_tweenTime).From().SetEase(Ease.Linear);

	}
	public void UpdateMovement()
	{
	}
}
