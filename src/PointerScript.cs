using UnityEngine;

public class PointerScript : MonoBehaviour
{
    public GameObject Hero;
    RectTransform imgComp;


    // Use this for initialization
    void Start()
    {
        imgComp = GetComponent<RectTransform>();
    }

    // Update is called once per frame
    void Update()
    {
        // Negated because positive UI z turns counterclockwise, while positive yaw turns clockwise
        // seen from above.
        imgComp.rotation = Quaternion.Euler(new Vector3(0, 0, -Hero.transform.eulerAngles.y));
    }
}
