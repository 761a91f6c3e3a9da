using UnityEngine;

/// <summary>
/// The 6x6 board cells; Grids[x, y] is the i-th child of GridWrapper with x = i % 6, y = i / 6.
/// </summary>
public class FieldData : MonoBehaviour
{
    public Transform GridWrapper;
    public Transform[,] Grids = new Transform[6, 6];

    void Awake()
    {
        for (int i = 0; i < 36; i += 1)
        {
            Grids[i % 6, i / 6] = GridWrapper.GetChild(i);
        }
    }
}
