/*
 * Holds hit points and experience. LossHp lowers Hp but never below 0, and IsDead is true once Hp
 * is 0.
 */
using UnityEngine;

public class StatController : MonoBehaviour
{
    public int Hp;
    public int MaxHp;
    public int Exp;
    public int ExpForEnemyHit;
    public HpScript EnemiesHp;

    public int GetHp()
    {
        return Hp;
    }

    /// <summary>
    /// For example, Hp 3 with damage 5 gives -2, which is then clamped to 0.
    /// </summary>
    public void LossHp(int _Damage)
    {
        Hp -= _Damage;
        if (Hp < 0)
            Hp = 0;
    }

    public bool IsDead()
    {
        return Hp <= 0;
    }

    public void AddExp(int _Exp)
    {
        Exp += _Exp;
    }
}
