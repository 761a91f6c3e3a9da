using UnityEngine;
using DG.Tweening;

/// <summary>
/// Floating text (Miss, Block, crit damage) that rises a little and destroys itself.
/// </summary>
public class ShowSomeDamage : MonoBehaviour
{
    public void ActivateCrit(string _Text, Color _Color, Vector3 _Place)
    {
        TextMesh Mesh = GetComponent<TextMesh>();
        Mesh.text = _Text;
        Mesh.color = _Color;
        transform.position = _Place;
        transform.DOMoveY(_Place.y + 0.5f, 0.6f).OnComplete(Killmyself);
    }
    public void Killmyself()
    {
        Destroy(gameObject);
    }
}
