/*
 * Smooths network position updates: each Move records the target, measures the gap since the
 * previous update, keeps a 10-sample average of those gaps and tweens the transform linearly to
 * the target over that average, so each glide lasts about as long as the wait for the next update.
 */
using UnityEngine;
using DG.Tweening;
using RootMotion.FinalIK;

public interface INetworkMovementStrategy {
  void Move(Vector3 position);
	void UpdateMovement();
}

public class TestingStrategy : INetworkMovementStrategy {
	Tween m_positionTween;
	Transform m_transform;
	Vector3 m_latestCorrectPos;

	Vector3 m_onUpdatePos;
	float m_fraction;
	float m_currentReceivedTime;
	float m_lastReceivedTime;
	float teleportDistance = 3f;
		
	AverageFloat m_average = new AverageFloat(10);
	public TestingStrategy(Transform transform)
	{
		m_transform = transform;
	}
	public void Move(Vector3 position)
	{
	    m_latestCorrectPos = position;
		m_currentReceivedTime = Time.time - m_lastReceivedTime;
		// Two updates in the same frame give a zero gap, and the first update has no gap before
		// it; both are kept out of the average.
		if (m_currentReceivedTime > 0 && m_lastReceivedTime > 0)
		{
			m_average.AddData(m_currentReceivedTime);
		}
		m_lastReceivedTime = Time.time;
		// Killing the old tween first keeps two tweens from moving the same transform.
		if (m_positionTween != null) m_positionTween.Kill();
		m_positionTween = m_transform.DOMove(position, m_average.average).SetEase(Ease.Linear);
	}

	public void UpdateMovement()
	{
	}
	private void Lerpish()
	{
		var distance = Vector3.Distance(m_latestCorrectPos, m_transform.position);
		var fraction = 1 - distance / teleportDistance;
		Logger.Log(m_average.average, fraction);
		// Beyond 3 units the transform snaps; otherwise it closes 10% of the remaining gap per
		// call.
		if (distance > teleportDistance)
		{
			m_transform.position = m_latestCorrectPos;
			return;
		}
		m_transform.position = Vector3.Lerp(m_transform.position, m_latestCorrectPos, 0.1f);
	}
}
