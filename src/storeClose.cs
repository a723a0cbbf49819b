/*
 * Clears the store's open state when this object is disabled: OnDisable deactivates every
 * referenced tab highlight, upgrade and customization panel and repair page, so the store reopens
 * with nothing selected.
 */
using UnityEngine;

[System.Serializable]
public class storeClose : MonoBehaviour
{

    public GameObject weaponShopActiveObject;
    public GameObject itemShopActiveObject;
    public GameObject shipUpgradesActiveObject;
    public GameObject shipCustomizationActiveObject;
    public GameObject shipUpgradesObject;
    public GameObject shipCustomizationObject;
    public GameObject healthRepairObject;
    public GameObject hullRepairObject;
    public GameObject shieldRepairObject;

    /// <summary>
    /// Each reference must be assigned; SetActive on an unassigned one throws and stops the
    /// remaining calls.
    /// </summary>
    public void OnDisable()
    {
        weaponShopActiveObject.SetActive(false);
        itemShopActiveObject.SetActive(false);
        shipUpgradesActiveObject.SetActive(false);
        shipCustomizationActiveObject.SetActive(false);
        shipUpgradesObject.SetActive(false);
        shipCustomizationObject.SetActive(false);
        healthRepairObject.SetActive(false);
        hullRepairObject.SetActive(false);
        shieldRepairObject.SetActive(false);
    }
}
