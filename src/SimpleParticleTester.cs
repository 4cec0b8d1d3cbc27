/*
 * Spawns effect prefabs at this object's position for testing. Each RunFX method instantiates one
 * prefab at a world-space offset, with this object's rotation combined with the prefab's own
 * stored rotation. Instances are not parented or destroyed here.
 */
using UnityEngine;

public class SimpleParticleTester : MonoBehaviour
{
    public Vector3 PositionOffset1 = new Vector3(0, 0, 0);
    public Vector3 PositionOffset2 = new Vector3(0, 0, 0);
    public Vector3 PositionOffset4 = new Vector3(0, 0, 0);
    public Quaternion RotationOffset = Quaternion.Euler(0, 0, 0);

    public GameObject Skill01a;
    public GameObject Skill01b;
    public GameObject Skill01c;
    public GameObject Skill02;
    public GameObject Skill04;

    Animator anim;

    // Use this for initialization
    void Start()
    {
        anim = GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void RunFX01a()
    {
        // PositionOffset1 is shared by the three Skill01 variants. Offsets are added unrotated, so
        // they don't turn with the object.
        var hitVFX = Instantiate(Skill01a, transform.position + PositionOffset1, transform.rotation * Skill01a.transform.rotation) as GameObject;
    }
    public void RunFX01b()
    {
        var hitVFX = Instantiate(Skill01b, transform.position + PositionOffset1, transform.rotation * Skill01b.transform.rotation) as GameObject;
    }
    public void RunFX01c()
    {
        var hitVFX = Instantiate(Skill01c, transform.position + PositionOffset1, transform.rotation * Skill01c.transform.rotation) as GameObject;
    }

    public void RunFX02()
    {
        var hitVFX = Instantiate(Skill02, transform.position + PositionOffset2, transform.rotation * Skill02.transform.rotation) as GameObject;
    }

    public void RunFX04()
    {
        // Instantiate throws if the referenced prefab field is unassigned.
        var hitVFX = Instantiate(Skill04, transform.position + PositionOffset4, transform.rotation * Skill04.transform.rotation) as GameObject;
    }
}
