using UnityEngine;

/// <summary>
/// This class only carries a particleDust prefab reference. Start and Update do nothing.
/// </summary>
[System.Serializable]
public class largeDustTrail : MonoBehaviour {
        public GameObject particleDust;


        // Use this for initialization
        void Start () {
			
        }
	


        // Update is called once per frame
        void Update () {
			
        }
}
