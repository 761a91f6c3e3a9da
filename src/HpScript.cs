using UnityEngine;
using UnityEngine.UI;

public class HpScript : MonoBehaviour
{
    public Image Bar;

    /// <summary>
    /// Called before the hit is taken; the bar shows the hp left after it.
    /// </summary>
    public void GotDamage(StatController _Stats, int _Damage)
    {
        Bar.fillAmount = Mathf.Clamp01((float)(_Stats.GetHp() - _Damage) / _Stats.MaxHp);
    }
}
