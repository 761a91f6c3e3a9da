/*
 * Makes the parent RectTransform a horizontal drag strip, kept between BorderLeft and BorderRight.
 * BeginDrag records the grab point, Update follows the mouse while IsDragged and clamps the
 * position every frame, and UpState releases with a momentum slide.
 */
using UnityEngine;
using DG.Tweening;
public class ReciepesScroll : MonoBehaviour
{
    private RectTransform DragTransform;
    public float OriginalPosition;
    public float GrabbedX;
    public float MouseOriginalX;
    public float PreviousX;
    public float BorderLeft;
    public float BorderRight;
    public bool IsDragged;

    // Use this for initialization
    void Start()
    {
		// The object moved is the parent, not this one.
		DragTransform = transform.parent.GetComponent<RectTransform>();
    }
    public void OpenScroll()
    {
		DragTransform = transform.parent.GetComponent<RectTransform>();
        // Starts 200 units left of BorderRight and eases back to it over 1 s.
        DragTransform.localPosition = new Vector3(BorderRight - 200, DragTransform.localPosition.y, DragTransform.localPosition.z);
        DragTransform.DOLocalMoveX(BorderRight, 1f).SetEase(Ease.OutQuint);
    }
    void Update()
    {
        // The position at the start of each Update; UpState uses it as the last frame's movement.
        PreviousX = DragTransform.localPosition.x;
        if (IsDragged)
        {
            DragTransform.DOKill();
            // Equals GrabbedX plus the mouse's x travel since BeginDrag, so the strip moves one to
            // one with the pointer.
            DragTransform.localPosition = new Vector3(GrabbedX - (MouseOriginalX - Input.mousePosition.x), DragTransform.localPosition.y, DragTransform.localPosition.z);
        }
        if (DragTransform.localPosition.x < BorderLeft)
        {
            DragTransform.localPosition = new Vector3(BorderLeft, DragTransform.localPosition.y, DragTransform.localPosition.z);
        }
        if (DragTransform.localPosition.x > BorderRight)
        {
            DragTransform.localPosition = new Vector3(BorderRight, DragTransform.localPosition.y, DragTransform.localPosition.z);
        }
    }
    public void BeginDrag()
    {
        GrabbedX = DragTransform.localPosition.x;
        MouseOriginalX = Input.mousePosition.x;
        IsDragged = true;
    }
    public void UpState()
    {
        IsDragged = false;
        DragTransform.DOKill();
        // Projects ten times the last frame's movement, e.g. 100 with previous 95 gives 150,
        // clamped to the borders before the slide.
        float NewX = DragTransform.localPosition.x + (DragTransform.localPosition.x - PreviousX) * 10;
        if (NewX < BorderLeft)
        {
            NewX = BorderLeft;
        }
        if (NewX > BorderRight)
        {
            NewX = BorderRight;
        }
        DragTransform.DOLocalMoveX(NewX, 0.6f).SetEase(Ease.OutQuart);
    }
    public void DownState()
    {
    }
}
