/*
 * Keeps a static eight-slot item array and two equip counters, shared by every instance and zeroed
 * in Awake; openSlot finds the first slot holding 0.
 */
using UnityEngine;

[System.Serializable]
public class itemStorage : MonoBehaviour
{
    [System.NonSerialized]
    public static int[] itemArray = new int[8];

    [System.NonSerialized]
    public static int energyEquip;
    [System.NonSerialized]
    public static int missileEquip;


    virtual public void Awake()
    {
        int x = 0;
        energyEquip = 0;
        missileEquip = 0;
        for (; x <= 7; x++)
            itemArray[x] = 0;
    }

    /// <summary>
    /// Returns 0 when every slot is filled, the same value as when slot 0 is free.
    /// </summary>
    virtual public int openSlot()
    {
        int n = 0;
        int i = 0;
        int isOpen = 0;
        for (; n < itemArray.Length && isOpen == 0; n++)
        {
            if (itemArray[n] == 0)
            {
                i = n;
                isOpen = 1;
            }
        }
        return i;
    }
}
