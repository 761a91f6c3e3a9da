using UnityEngine;

public class BuildControl : MonoBehaviour
{
    public BuildingsData BuildData;

    /// <summary>
    /// Shows the building whose object is named _Name.
    /// </summary>
    public void OkayBuild(string _Name)
    {
        for (int i = 0; i < BuildData.BuildingsTransforms.Length; i++)
        {
            if (BuildData.BuildingsTransforms[i].gameObject.name == _Name)
                BuildData.BuildingsTransforms[i].gameObject.SetActive(true);
        }
    }
}
