using UnityEngine;

/// <summary>
/// Sweets menu data; the sweets count is kept in PlayerPrefs "SweetsLeft".
/// </summary>
public class MenuData : MonoBehaviour
{
    public void ChangeSweets(int _Amount)
    {
        PlayerPrefs.SetInt("SweetsLeft", PlayerPrefs.GetInt("SweetsLeft") + _Amount);
    }
}
