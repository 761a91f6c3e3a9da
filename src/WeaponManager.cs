/*
 * Each call returns a new Hashtable holding the Damage field under the key "Damage".
 */
using UnityEngine;
using System.Collections;

public class WeaponManager : MonoBehaviour
{
    public int Damage;

    public Hashtable GetCurrentWeapon()
    {
        Hashtable Weapon = new Hashtable();
        Weapon["Damage"] = Damage;
        return Weapon;
    }
}
