/*
 * Holds a set of placement preview objects, shows one at a time and recolours the shown one each
 * frame: green materials when its BuildSensor reports it can be built, red otherwise. The material
 * used comes from Greens or Reds at the same index as the object.
 */
using UnityEngine;

public class PlaceItemSwapper : MonoBehaviour
{
    public GameObject[] Objects = new GameObject[9];
    public Material[] Greens;
    public Material[] Reds;
    public int Current;
    void Start()
    {
        HideAll();
    }

    // Update is called once per frame
    void Update()
    {
        // Runs every frame on Objects[Current] even after HideAll, so that entry and its Greens
        // and Reds entries must exist.
        if (Objects[Current].GetComponent<BuildSensor>().CheckBuild())
        {
            Objects[Current].transform.GetChild(0).GetComponent<Renderer>().material = Greens[Current];
            // Only the first child is always tinted; a second child is tinted only when there are
            // exactly two children.
            if (Objects[Current].transform.childCount == 2)
            {
                Objects[Current].transform.GetChild(1).GetComponent<Renderer>().material = Greens[Current];

            }
        }
        else
        {
            Objects[Current].transform.GetChild(0).GetComponent<Renderer>().material = Reds[Current];
            if (Objects[Current].transform.childCount == 2)
            {
                Objects[Current].transform.GetChild(1).GetComponent<Renderer>().material = Reds[Current];

            }
        }
    }

    public void ShowObject(int j)
    {
        for (int i = 0; i < Objects.Length; i++)
        {

            // Empty slots are skipped here, but Objects[j] itself must be assigned.
            if (Objects[i] != null)
            {
                Objects[i].SetActive(false);
            }
        }
        Current = j;
        Objects[j].SetActive(true);
    }
    public void HideAll()
    {
        for (int i = 0; i < Objects.Length; i++)
        {

            if (Objects[i] != null)
            {
                Objects[i].SetActive(false);
            }
        }
    }

}
