/*
 * Reads the weapon table's "Damage" entry as an int and subtracts it through the target's
 * StatController.LossHp.
 */
using UnityEngine;
using System.Collections;

public class AttackController : MonoBehaviour
{
    public void Attack(GameObject _Attacker, GameObject _Target, Hashtable _Weapon)
    {
        _Target.GetComponent<StatController>().LossHp((int)_Weapon["Damage"]);
    }
}
