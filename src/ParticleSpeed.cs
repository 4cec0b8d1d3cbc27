using UnityEngine;

/// <summary>
/// Forces the child particle system's simulation speed to ParticleSpd every frame, so changes made
/// in the Inspector take effect live.
/// </summary>
public class ParticleSpeed : MonoBehaviour
{

    ParticleSystem ps;
    public float ParticleSpd = 1;

    // Use this for initialization
    void Start()
    {
        ps = this.GetComponentInChildren<ParticleSystem>();
    }

    // Update is called once per frame
    void Update()
    {
        ParticleSystem.MainModule main = ps.main;
        main.simulationSpeed = ParticleSpd;
    }


}
