/*
 * Gives projectiles their particle effects, chosen by the clone name of the object. Start
 * schedules repeating dust and trail spawns at rates set per projectile type and sets spread,
 * which is the angle range for scattering particles. For a small missile it first releases a burst
 * of dust. Names not listed schedule nothing.
 */
using UnityEngine;

[System.Serializable]
public class weaponParticle : MonoBehaviour
{
    public GameObject energyDust;
    public GameObject energyTrail;
    private int dustTime;
    private int trailTime;
    System.Random rand;
    int tempRotation;
    float spread;
    // Start is called before the first frame update
    void Start()
    {
        float dustCheck = 0.1f;
        float trailCheck = 0.2f;
        if (gameObject.name == "singleBlast(Clone)")
        {
            InvokeRepeating("dustSpawn", 0.2f, 0.2f);
            InvokeRepeating("trailSpawn", 0.05f, 0.05f);
            spread = 20f;
        }
        if (gameObject.name == "dualBlast(Clone)")
        {
            InvokeRepeating("dustSpawn", 0.1f, 0.1f);
            InvokeRepeating("trailSpawn", 0.01f, 0.01f);
            spread = 40f;
        }
        // spread must be set before initialSpread runs, because the burst size and angle come from
        // it.
        if (gameObject.name == "smallMissile(Clone)")
        {
            spread = 15f;
            initialSpread();
            InvokeRepeating("dustSpawn", 0.05f, 0.05f);
            
            InvokeRepeating("trailSpawn", 0.1f, 0.1f);
        }
        tempRotation = (int)transform.rotation.z;
        dustTime = (int)dustCheck;
        trailTime = (int)trailCheck;
    }

    public void initialSpread()
    {
        // The burst size is spread truncated: 15 dust particles for a small missile, each within
        // ±7.5 degrees of the projectile's heading.
        int count = (int) spread;
        
        
        Quaternion tempRot = transform.rotation;

        
        for (; count > 0; count--)
        {
            // Adding 360 degrees leaves the orientation unchanged. tempRot is reset after each
            // spawn, so the offsets do not build up.
            tempRot *= Quaternion.Euler(0, 0, 360+Random.Range(-spread*0.5f, spread*0.5f));
            Instantiate(energyDust, transform.position, tempRot);
            tempRot = transform.rotation;
        }
    }

    public void dustSpawn()
    {
        Quaternion tempRot = transform.rotation;
        // Dust scatters within ±0.65 × spread, which is ±13 degrees for a single blast. Trails use
        // ±0.25 × spread, only ±5 degrees.
        tempRot *= Quaternion.Euler(0, 0, 360 + Random.Range(-spread*0.65f, spread*0.65f));
        Instantiate(energyDust, transform.position, tempRot);
    }

    public void trailSpawn()
    {
        Quaternion tempRot = transform.rotation;
        tempRot *= Quaternion.Euler(0, 0, 360 + Random.Range(-spread*0.25f, spread*0.25f));
        Instantiate(energyTrail, transform.position, tempRot);
    }
}
