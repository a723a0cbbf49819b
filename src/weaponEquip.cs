/*
 * Lets a weapon item be clicked between an inventory slot and an equipped holder. On Start the
 * item marks the storage slot it sits on as occupied in itemStorage.itemArray, whose indices match
 * the storage array. Clicking an item whose kind is not equipped moves it from its slot to the
 * holder. Through setWeapon, that click also writes the prefab, fire rate, split and spread into
 * projectileSpawn's static fields. Clicking the equipped item sends it back to the slot given by
 * itemStorage.openSlot and clears the kind's equip flag.
 */
using System;
using UnityEngine;

[Serializable]
public class weaponEquip : MonoBehaviour
{
	public GameObject[] storage;

	public GameObject[] weaponArray;

	public GameObject PlayerObject;

	public GameObject bottomGUI;

	public GameObject weaponSpawner;

	public GameObject energyItemHolder;

	public GameObject missileItemHolder;

	private GameObject weaponItemLocation;

	private player playerScript;

	private itemStorage itemStorageScript;

	private projectileSpawn projectileSpawnScript;

	private int FireRate;

	private int Split;

	private int Spread;

	private int state;

	public int equipped;

	/// <summary>
	/// These default sizes give eight storage slots and four weapon prefabs, and setWeapon reads
	/// weaponArray indices 0 to 3.
	/// </summary>
	public weaponEquip()
	{
		this.storage = new GameObject[8];
		this.weaponArray = new GameObject[4];
	}

	public virtual void Start()
	{
		int found = 0;
		int slot = 0;
		playerScript = (player)bottomGUI.GetComponent(typeof(player));
		itemStorageScript = (itemStorage)bottomGUI.GetComponent(typeof(itemStorage));
		projectileSpawnScript = (projectileSpawn)weaponSpawner.GetComponent(typeof(projectileSpawn));
		// Every storage entry must be assigned, since each one's position is read.
		while (slot < storage.Length)
		{
			// Only the first storage slot at this item's position is marked occupied; found stops
			// later matches.
			if (this.transform.position == storage[slot].transform.position && found == 0)
			{
				itemStorage.itemArray[slot] = 1;
				found = 1;
			}
			slot++;
		}
	}

	public virtual void OnMouseDown()
	{
		int kindEquipped = 0;
		int slot = 0;
		int found = 0;
		// The tag decides which equip flag applies. For any other tag kindEquipped stays 0, so the
		// item is treated as equippable.
		if (this.gameObject.tag == "Energy")
		{
			kindEquipped = itemStorage.energyEquip;
		}
		if (this.gameObject.tag == "Missile")
		{
			kindEquipped = itemStorage.missileEquip;
		}
		if (kindEquipped == 0)
		{
			// The item is equipped only if it sits exactly on a storage slot. That slot is then
			// freed, and found stops the search.
			while (slot < itemStorage.itemArray.Length && found == 0)
			{
				// The loop is bounded by itemArray's length but indexes storage, so storage needs
				// at least that many entries.
				if (this.transform.position == storage[slot].transform.position)
				{
					setWeapon();
					itemStorage.itemArray[slot] = 0;
					found = 1;
				}
				slot++;
			}
			// The item moves to the holder whether or not a slot matched, and weaponItemLocation
			// is the holder chosen in setWeapon.
			this.transform.position = weaponItemLocation.transform.position;
			equipped = 1;
		}
		else
		{
			// When another item of the same kind is already equipped, this item's equipped is 0
			// and the click does nothing.
			if (kindEquipped == 1 && equipped == 1)
			{
				slot = itemStorageScript.openSlot();
				this.transform.position = storage[slot].transform.position;
				itemStorage.itemArray[slot] = 1;
				if (this.gameObject.tag == "Energy")
				{
					itemStorage.energyEquip = 0;
				}
				else
				{
					if (this.gameObject.tag == "Missile")
					{
						itemStorage.missileEquip = 0;
					}
				}
				equipped = 0;
			}
		}
	}

	/// <summary>
	/// The tag picks the holder and equip flag, and the object name picks the prefab. Fire rates
	/// derive from player.FireRate: with FireRate 1, the dual blast gets 0.5, the stream laser 0.1
	/// and the small missile 2. A name that matches none of these still sets the equip flag but
	/// leaves the previous prefab and stats in place.
	/// </summary>
	public virtual void setWeapon()
	{
		if (this.gameObject.tag == "Energy")
		{
			weaponItemLocation = energyItemHolder;
			itemStorage.energyEquip = 1;
			if (this.gameObject.name == "singleBlastObject")
			{
				projectileSpawn.EnergyWeapon = weaponArray[0].gameObject;
				projectileSpawn.energyFireRate = player.FireRate;
				projectileSpawn.energySplit = 0;
				projectileSpawn.energySpread = 0;
				state = 1;
			}
			else
			{
				if (this.gameObject.name == "dualBlastObject")
				{
					projectileSpawn.EnergyWeapon = weaponArray[1].gameObject;
					projectileSpawn.energyFireRate = player.FireRate / 2f;
					projectileSpawn.energySplit = 2;
					projectileSpawn.energySpread = 4;
					state = 1;
				}
				else
				{
					if (this.gameObject.name == "streamLaserObject")
					{
						projectileSpawn.EnergyWeapon = weaponArray[2].gameObject;
						projectileSpawn.energyFireRate = player.FireRate / 10f;
						projectileSpawn.energySplit = 0;
						projectileSpawn.energySpread = 0;
						state = 1;
					}
				}
			}
		}
		if (this.gameObject.tag == "Missile")
		{
			weaponItemLocation = missileItemHolder;
			itemStorage.missileEquip = 1;
			if (this.gameObject.name == "smallMissileObject")
			{
				projectileSpawn.MissileWeapon = weaponArray[3].gameObject;
				projectileSpawn.missileFireRate = player.FireRate * 2f;
				projectileSpawn.missileSplit = 0;
				projectileSpawn.missileSpread = 0;
				state = 2;
			}
		}
	}
}
