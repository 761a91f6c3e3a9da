using UnityEngine;

public class PointerScript : MonoBehaviour
{
    public GameObject Hero;
    RectTransform ArrowRect;


    // Use this for initialization
    void Start()
    {
        ArrowRect = GetComponent<RectTransform>();
    }

    // Update is called once per frame
    void Update()
    {
        // Negated because positive UI z turns counterclockwise, while positive yaw turns clockwise
        // seen from above.
        ArrowRect.rotation = Quaternion.Euler(new Vector3(0, 0, -Hero.transform.eulerAngles.y));
    }
}
