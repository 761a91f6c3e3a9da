using UnityEngine;

public class BuildControl : MonoBehaviour
{
    public BuildingsData BuildData;

    /// <summary>
    /// Shows the building whose object is named _Name.
    /// </summary>
    public void OkayBuild(string _Name)
    {
        foreach (Transform Building in BuildData.BuildingsTransforms)
        {
            if (Building.gameObject.name == _Name)
                Building.gameObject.SetActive(true);
        }
    }
}
