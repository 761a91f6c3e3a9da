using UnityEngine;

/// <summary>
/// Placed buildings: position and yaw per building, kept in PlayerPrefs under "Building" + index.
/// </summary>
public class BuildingsData : MonoBehaviour
{
    public Transform[] BuildingsTransforms;
    public Vector3[] BuildingsPositions;
    public float[] BuildingsRotations;

    /// <summary>
    /// Puts back every building saved as built.
    /// </summary>
    void Start()
    {
        for (int i = 0; i < BuildingsTransforms.Length; i++)
        {
            if (PlayerPrefs.GetInt("Building" + i + "Built") == 1)
            {
                BuildingsPositions[i] = new Vector3(PlayerPrefs.GetFloat("Building" + i + "X"), PlayerPrefs.GetFloat("Building" + i + "Y"), PlayerPrefs.GetFloat("Building" + i + "Z"));
                BuildingsRotations[i] = PlayerPrefs.GetFloat("Building" + i + "Yaw");
                BuildingsTransforms[i].position = BuildingsPositions[i];
                BuildingsTransforms[i].rotation = Quaternion.Euler(0, BuildingsRotations[i], 0);
                BuildingsTransforms[i].gameObject.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Keeps each building's position and yaw, and whether it is shown (built).
    /// </summary>
    public void Save()
    {
        for (int i = 0; i < BuildingsTransforms.Length; i++)
        {
            PlayerPrefs.SetFloat("Building" + i + "X", BuildingsPositions[i].x);
            PlayerPrefs.SetFloat("Building" + i + "Y", BuildingsPositions[i].y);
            PlayerPrefs.SetFloat("Building" + i + "Z", BuildingsPositions[i].z);
            PlayerPrefs.SetFloat("Building" + i + "Yaw", BuildingsRotations[i]);
            if (BuildingsTransforms[i].gameObject.activeSelf)
                PlayerPrefs.SetInt("Building" + i + "Built", 1);
            else
                PlayerPrefs.SetInt("Building" + i + "Built", 0);
        }
    }
}
