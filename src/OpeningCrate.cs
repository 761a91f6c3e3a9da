/*
 * Places a health-bar style image over a world target each frame and drives its per-instance
 * shader from prograess, prograess2 and AlphaMultyplier. HpHit animates prograess2 toward the
 * reduced value, and once prograess reaches zero the image fades out and destroys itself, as it
 * also does when the target is gone.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
public class OpeningCrate : MonoBehaviour
{
    public Transform Target;
    public float deltaY = 90;
    public float deltaZ = 90;
    Image Img;
    public float prograess;
    public float prograess2;
    public float AlphaMultyplier;
	public float MaxHp;
    public RectTransform canvas;
    public bool Showing;
    bool LastHit = true;
    bool FirstHit = true;
    void Start()
    {
        Img = GetComponent<Image>();
        // The material is copied so that the shader values set below change this image only.
        Img.material = new Material(Img.material);
        Img.material.SetFloat("_Prograess", prograess);
        Img.material.SetFloat("_Prograess2", prograess2);
        Img.material.SetFloat("_Alpha", AlphaMultyplier);
    }
    void Update()
    {
		// Development builds only: pressing U simulates a 7-damage hit.
		if (Debug.isDebugBuild && Input.GetKeyUp (KeyCode.U))
			HpHit (7);
        if (Target != null)
        {
            // Offsets the target by deltaY and deltaZ in world units, projects it to the screen,
            // then converts it into the canvas's local coordinates.
            Vector2 ScreenPosition = Camera.main.WorldToScreenPoint(new Vector3(Target.position.x, Target.position.y + deltaY, Target.position.z + deltaZ));
            Vector2 CanvasPosition;
            RectTransformUtility.ScreenPointToLocalPointInRectangle(canvas,
            ScreenPosition, Camera.main,
            out CanvasPosition);
            GetComponent<RectTransform>().localPosition = new Vector3(CanvasPosition.x, CanvasPosition.y, 0);

        }
        else
        {
            Killmyself();
        }
        // LastHit makes the fade start only once; its OnComplete destroys the object.
        if (prograess <= 0 && LastHit)
        { LastHit = false;
            DOTween.To(()=> AlphaMultyplier , x=> AlphaMultyplier = x, 0, 0.5f).SetEase(Ease.InSine).OnComplete(Killmyself);
        }
        Img.material.SetFloat("_Prograess", prograess);
        Img.material.SetFloat("_Prograess2", prograess2);
        Img.material.SetFloat("_AlphaMultyplier", AlphaMultyplier);
    }
    public void Killmyself()
    {
       Destroy(gameObject);
    }
    public void OkShow()
    {
        DOTween.To(() => AlphaMultyplier, x => AlphaMultyplier = x, 1, 0.5f).SetEase(Ease.InSine);
    }
    public void HpHit(float Damage)
    {
        prograess2 = prograess;
        // prograess2 jumps to prograess, then after 0.2 s eases down by Damage / MaxHp, e.g. 1 -
        // 7/70 = 0.9; prograess itself is left unchanged.
        DOTween.To(() => prograess2, x => prograess2 = x, prograess - Damage / MaxHp, 0.5f).SetEase(Ease.InSine).SetDelay(0.2f);
		if (FirstHit) {
			FirstHit = false;
		}
    }
}
