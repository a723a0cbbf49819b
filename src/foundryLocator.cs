/*
 * Each frame aims its up axis from the player toward centerObject; once PlayerObject is gone, it
 * sits on foundryOreHolderObject instead.
 */
using UnityEngine;

[System.Serializable]
public class foundryLocator : MonoBehaviour {
        public GameObject PlayerObject;
        public GameObject centerObject;
        public GameObject foundryOreHolderObject;


        void Update () {
                if (PlayerObject != null)
                        transform.up = centerObject.transform.position - PlayerObject.transform.position;
		else
                        transform.position = foundryOreHolderObject.transform.position;


        }
}
