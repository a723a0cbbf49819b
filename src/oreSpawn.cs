/*
 * Drops exactly one ore at this object's position, with a random spin, each time a
 * Projectile-tagged collider enters its trigger. A single roll from 1 to 100 is matched against
 * consecutive bands, and rarer ores get narrower bands.
 */
using UnityEngine;

[System.Serializable]
public class oreSpawn : MonoBehaviour
{
    public GameObject copperOre;
    public GameObject silverOre;
    public GameObject goldOre;
    public GameObject diamondOre;
    public GameObject uraniumOre;
    public GameObject siliconOre;
    public GameObject crystalOre;
    public GameObject magnesiumOre;
    public GameObject fluoriteOre;
    System.Random rand;

    void OnTriggerEnter2D(Collider2D collider)
    {
        if(collider.gameObject.tag == "Projectile")
        {
            // The roll is a float from 1 to 100, so the copper band covers 1 to 40. The later
            // bands are 40 to 60 silver, 60 to 72 gold, 72 to 81 diamond, 81 to 89 uranium, 89 to
            // 94 silicon, 94 to 97 crystal, 97 to 99 magnesium and 99 to 100 fluorite. Each band
            // excludes its lower bound and includes its upper one, so no roll matches two bands.
            // For example, 73.5 falls only in the diamond band.
            float gemSpawnChance = Random.Range(1f, 100f);
            if (gemSpawnChance <= 40 && gemSpawnChance > 0) Instantiate(copperOre, transform.position, Quaternion.Euler(0, 0, Random.Range(0f, 360f)));
            if (gemSpawnChance <= 60 && gemSpawnChance > 40) Instantiate(silverOre, transform.position, Quaternion.Euler(0, 0, Random.Range(0f, 360f)));
            if (gemSpawnChance <= 72 && gemSpawnChance > 60) Instantiate(goldOre, transform.position, Quaternion.Euler(0, 0, Random.Range(0f, 360f)));
            if (gemSpawnChance <= 81 && gemSpawnChance > 72) Instantiate(diamondOre, transform.position, Quaternion.Euler(0, 0, Random.Range(0f, 360f)));
            if (gemSpawnChance <= 89 && gemSpawnChance > 81) Instantiate(uraniumOre, transform.position, Quaternion.Euler(0, 0, Random.Range(0f, 360f)));
            if (gemSpawnChance <= 94 && gemSpawnChance > 89) Instantiate(siliconOre, transform.position, Quaternion.Euler(0, 0, Random.Range(0f, 360f)));
            if (gemSpawnChance <= 97 && gemSpawnChance > 94) Instantiate(crystalOre, transform.position, Quaternion.Euler(0, 0, Random.Range(0f, 360f)));
            if (gemSpawnChance <= 99 && gemSpawnChance > 97) Instantiate(magnesiumOre, transform.position, Quaternion.Euler(0, 0, Random.Range(0f, 360f)));
            if (gemSpawnChance <= 100 && gemSpawnChance > 99) Instantiate(fluoriteOre, transform.position, Quaternion.Euler(0, 0, Random.Range(0f, 360f)));
        }
    }
}
