/*
 * Wanders a NavMeshAgent. Once the last pick is over five seconds old, it chooses a random NavMesh
 * point within range of the current position and sets it as the destination. Age is measured by
 * wall-clock DateTime.Now, not game time.
 */
using UnityEngine;
using System;
using UnityEngine.AI;

public class RandMover : MonoBehaviour
{
    public float range = 10.0f;

    protected DateTime LastRand;

    protected NavMeshAgent NMA;

    void Awake()
    {
        LastRand = Now();
        NMA = GetComponent<NavMeshAgent>();
    }

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (LastRand < Now(-5000))
        {
            RandPos();
        }
    }

    protected void RandPos()
    {
        // The timer resets even when no point is found, so a failed pick waits another five
        // seconds.
        LastRand = Now();
        Vector3 v;
        if (RandomPoint(transform.position, range, out v))
        {
            NMA.destination = v;
        }
    }

    protected DateTime Now()
    {
        return Now(0);
    }
    protected DateTime Now(int ms)
    {
        return DateTime.Now.AddMilliseconds(ms);
    }

    public bool RandomPoint(Vector3 center, float range, out Vector3 result)
    {
        // Up to 50 tries, each snapping a random point in the sphere to the NavMesh within 1 unit;
        // if all fail, result is Vector3.zero.
        for (int i = 0; i < 50; i++)
        {
            NavMeshHit hit;
            if (NavMesh.SamplePosition(center + UnityEngine.Random.insideUnitSphere * range, out hit, 1.0f, NavMesh.AllAreas))
            {
                result = hit.position;
                return true;
            }
        }
        result = Vector3.zero;
        return false;
    }
}
