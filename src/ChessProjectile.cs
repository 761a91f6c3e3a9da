using UnityEngine;
using DG.Tweening;

/// <summary>
/// Flies to its target, deals the damage on arrival and destroys itself.
/// </summary>
public class ChessProjectile : MonoBehaviour
{
    public void FlyAndDamage(int _Damage, ChessLogic _Target, bool _Crit)
    {
        transform.DOMove(_Target.transform.position, 0.3f).OnComplete(() =>
        {
            // The target may have died while the projectile was flying.
            if (_Target != null)
            {
                _Target.GetDamage(_Damage);
                if (_Crit)
                {
                    GameObject CritIndicator = Instantiate(_Target.MissBlock);
                    CritIndicator.GetComponent<ShowSomeDamage>().ActivateCrit(_Damage.ToString(), Color.red, _Target.transform.position);
                }
            }
            Destroy(gameObject);
        });
    }
}
