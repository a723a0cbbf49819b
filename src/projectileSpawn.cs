/*
 * Spawns projectile prefabs at this object's position, aimed along the player's rotation, while
 * the Fire button is held. The weapon prefabs, split counts and spreads are static fields that
 * weaponEquip.setWeapon writes when an item is equipped, so every instance reads the same loadout.
 * Each frame, Update checks each kind's equip flag in itemStorage and reload flag in
 * statusBarScale. A ready kind has its reload flag cleared and then fires either one straight shot
 * or a fan through SplitSpawn.
 */
using System;
using UnityEngine;

[Serializable]
public class projectileSpawn : MonoBehaviour
{
	public GameObject PlayerObject;

	private player playerScript;

	public GameObject bottomGUI;

	public GameObject barScalerObject;

	private statusBarScale statusBarScaleScript;

	[NonSerialized]
	public static GameObject EnergyWeapon;

	[NonSerialized]
	public static GameObject MissileWeapon;

	private itemStorage itemStorageScript;

	[NonSerialized]
	public static int energySplit;

	[NonSerialized]
	public static int missileSplit;

	[NonSerialized]
	public static int energySpread;

	[NonSerialized]
	public static int missileSpread;

	[NonSerialized]
	public static int Burst;

	[NonSerialized]
	public static float energyFireRate;

	[NonSerialized]
	public static float missileFireRate;

	/// <summary>
	/// Caches the player, status bar and item storage components from the assigned objects, so each
	/// of those objects must carry that component.
	/// </summary>
	public virtual void Start()
	{
		playerScript = (player)PlayerObject.GetComponent(typeof(player));
		statusBarScaleScript = (statusBarScale)barScalerObject.GetComponent(typeof(statusBarScale));
		itemStorageScript = (itemStorage)bottomGUI.GetComponent(typeof(itemStorage));
	}

	public virtual void Update()
	{
		// Energy and missile are checked independently, so both can fire in the same frame.
		if (Input.GetButton("Fire") && PlayerObject != null)
		{
			if (itemStorage.energyEquip == 1 && statusBarScale.energyReloaded == 1)
			{
				// The reload flag is cleared before spawning, so holding Fire gives one volley per
				// reload: nothing more fires until the flag is set back to 1.
				statusBarScale.energyReloaded = 0;
				if (energySplit == 0)
				{
					energySpawn();
				}
				else
				{
					// SplitSpawn fires only the kind that it is told has reloaded.
					SplitSpawn(1, 0);
				}
			}
			if (itemStorage.missileEquip == 1 && statusBarScale.missileReloaded == 1)
			{
				statusBarScale.missileReloaded = 0;
				if (missileSplit == 0)
				{
					missileSpawn();
				}
				else
				{
					SplitSpawn(0, 1);
				}
			}
		}
	}

	/// <summary>
	/// Fires a single shot with exactly the player's rotation, used when the split is 0.
	/// </summary>
	public virtual void energySpawn()
	{
		Quaternion rotation = PlayerObject.transform.rotation;
		UnityEngine.Object.Instantiate(EnergyWeapon, this.transform.position, rotation);
	}

	public virtual void missileSpawn()
	{
		Quaternion rotation = PlayerObject.transform.rotation;
		UnityEngine.Object.Instantiate(MissileWeapon, this.transform.position, rotation);
	}

	/// <summary>
	/// energy and missile act as 1/0 selectors. Each block fires a kind only when that kind's own
	/// split matches the block, so a split other than 0, 1, 2 or 4 spawns nothing. The loops step
	/// the offset by 4, and the angle of 360 minus offset times spread turns each shot about the z
	/// axis relative to the player's heading.
	/// </summary>
	public virtual void SplitSpawn(int energy, int missile)
	{
		int offset = 0;
		Quaternion rotation = PlayerObject.transform.rotation;
		// Split 1 fires two shots and no centre shot: the loop only runs for offset 2 and -2.
		if (energySplit == 1 || missileSplit == 1)
		{
			offset = 2;
			while (offset >= -2)
			{
				rotation = PlayerObject.transform.rotation;
				// The two spreads are added, so when both kinds fan each widens the other's fan.
				// With energySpread 4 and no missile spread, offset 2 gives 360 - 8 =
				// 352 and offset -2 gives 368, which is 8 degrees either side of the ship's heading.
				rotation *= Quaternion.Euler(0f, 0f, 360 - offset * (energySpread + missileSpread));
				if (energy == 1 && energySplit == 1)
				{
					UnityEngine.Object.Instantiate(EnergyWeapon, this.transform.position, rotation);
				}
				if (missile == 1 && missileSplit == 1)
				{
					UnityEngine.Object.Instantiate(MissileWeapon, this.transform.position, rotation);
				}
				offset -= 4;
			}
		}
		// Split 2 fires a centre shot plus offsets 2 and -2, three in all. With the dual blast's
		// spread of 4, the side shots land 8 degrees either side of centre.
		if (energySplit == 2 || missileSplit == 2)
		{
			offset = 2;
			rotation = PlayerObject.transform.rotation;
			if (energy == 1 && energySplit == 2)
			{
				UnityEngine.Object.Instantiate(EnergyWeapon, this.transform.position, rotation);
			}
			if (missile == 1 && missileSplit == 2)
			{
				UnityEngine.Object.Instantiate(MissileWeapon, this.transform.position, rotation);
			}
			while (offset >= -2)
			{
				rotation = PlayerObject.transform.rotation;
				rotation *= Quaternion.Euler(0f, 0f, 360 - offset * (energySpread + missileSpread));
				if (energy == 1 && energySplit == 2)
				{
					UnityEngine.Object.Instantiate(EnergyWeapon, this.transform.position, rotation);
				}
				if (missile == 1 && missileSplit == 2)
				{
					UnityEngine.Object.Instantiate(MissileWeapon, this.transform.position, rotation);
				}
				offset -= 4;
			}
		}
		// Split 4 fires a centre shot plus offset 6, 2, -2 and -6: five in all. With a combined
		// spread of 4 the offsets are ±8 and ±24 degrees.
		if (energySplit == 4 || missileSplit == 4)
		{
			offset = 6;
			rotation = PlayerObject.transform.rotation;
			if (energy == 1 && energySplit == 4)
			{
				UnityEngine.Object.Instantiate(EnergyWeapon, this.transform.position, rotation);
			}
			if (missile == 1 && missileSplit == 4)
			{
				UnityEngine.Object.Instantiate(MissileWeapon, this.transform.position, rotation);
			}
			while (offset >= -6)
			{
				rotation = PlayerObject.transform.rotation;
				rotation *= Quaternion.Euler(0f, 0f, 360 - offset * (energySpread + missileSpread));
				if (energy == 1 && energySplit == 4)
				{
					UnityEngine.Object.Instantiate(EnergyWeapon, this.transform.position, rotation);
				}
				if (missile == 1 && missileSplit == 4)
				{
					UnityEngine.Object.Instantiate(MissileWeapon, this.transform.position, rotation);
				}
				offset -= 4;
			}
		}
	}
}
