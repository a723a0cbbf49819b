using UnityEngine;

[System.Serializable]
public class despawnRange : MonoBehaviour
{
    public GameObject PlayerObject;
    private player playerScript;

    // Start is called before the first frame update
    void Start()
    {
        playerScript = (player)PlayerObject.GetComponent(typeof(player));
    }

    // Update is called once per frame
    void Update()
    {
        if(player.despawn == 1)
        {
            // Objects inside the current spawn window on both axes are kept; anything outside
            // either range is destroyed.
            if (!(transform.position.x > player.spawnRangeX.y || transform.position.x < player.spawnRangeX.x) && !(transform.position.y > player.spawnRangeY.y || transform.position.y < player.spawnRangeY.x)) { }
            else Destroy(this.gameObject);
        }
    }
}
