/*
 * Holds one piece's identity and resolves its sprite and sell cost from the shared ChessData
 * arrays.
 */
using UnityEngine;
using UnityEngine.UI;

public class ChessBase : MonoBehaviour
{
	public string Name;
	public int Index;
	public ChessData Data;
	public SpriteRenderer HeroSprite;
	public int SellCost;
	public int Tier;
	public bool Enemy;
	

    void Start ()
    {
		
    }

	public void FormChess ()
	{
		// If no name matches, Index keeps its previous value; cost 3 at Tier 2 gives SellCost 6.
		for (int i = 0; i < Data.Name.Length; i++) {
			if (Name == Data.Name [i]) {
				Index = i;
				break;
			}
		}
        HeroSprite.sprite = Data.Sprite[Index];

		SellCost = Data.Cost [Index] * Tier;
	}


}
