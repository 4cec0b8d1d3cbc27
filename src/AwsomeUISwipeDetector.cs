/*
 * Each frame, scans all touches and reports a quick, long enough gesture as a unit direction
 * through the static OnSwipe.
 */
using System;
using UnityEngine;

public class AwsomeUISwipeDetector : MonoBehaviour
{
    public static Action<Vector2> OnSwipe;

    Vector2 fingerStartPos = Vector2.zero;

    float minSwipeDist = 50f;
    float maxSwipeTime = .5f;
    
    /// <summary>
    /// All touches share this start time and position, so the latest Began overwrites them.
    /// </summary>
    float fingerStartTime = 0;
    private bool isSwipe = false;
    
    void Update()
    {
        CheckForSwipe();
    }

	private void CheckForSwipe()
	{
        if (Input.touchCount > 0)
        {
            for (int i = 0; i < Input.touches.Length; i++)
            {
                Touch t = Input.touches[i];
                switch (t.phase)
                {
                    case TouchPhase.Began:
                        isSwipe = true;
                        fingerStartTime = Time.time;
                        fingerStartPos = t.position;
                        break;
                    case TouchPhase.Canceled:
                        isSwipe = false;
                        break;
                    case TouchPhase.Ended:

                        float gestureTime = Time.time - fingerStartTime;
                        float gestureDist = (t.position - fingerStartPos).magnitude;

                        // For example, a touch from (100, 100) to (200, 100) in 0.3 s covers 100 >
                        // 50 within 0.5 s, so OnSwipe receives (1, 0).
                        if (isSwipe && gestureTime < maxSwipeTime && gestureDist > minSwipeDist)
                        {
                            Vector2 direction = t.position - fingerStartPos;

                            if (OnSwipe != null)
                            {
                                OnSwipe(direction.normalized);
                            }
                            Logger.Log("swipe", direction.normalized);
                        }
                        break;
                }
            }
        }
    }
}
