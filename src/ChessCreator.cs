/*
 * Builds board pieces from tiered prefabs and pairs each one with a health-bar object. CreateChess
 * and CreateEnemy pick a prefab by tier and instantiate it, together with a bar from FriendlyHp or
 * EnemyHp. They link the two through OpeningCrate.Target and ChessLogic.MyHp and parent them under
 * ChessWrapper and HpWrapper. Each piece also receives the scene references GameField and
 * Projectile, and each bar receives Canv. Each piece takes its ChessData from the GameObject this
 * component sits on, and FormChess then fills in its sprite and sell cost; enemy pieces are also
 * flagged Enemy.
 */
using UnityEngine;

public class ChessCreator : MonoBehaviour
{
	/// <summary>
	/// Prefabs for tiers 1 to 3; each must carry ChessBase and ChessLogic, since both are read
	/// right after Instantiate.
	/// </summary>
	public GameObject Tier1;
	public GameObject Tier2;
	public GameObject Tier3;
    public GameObject EnemyTier1;
    public GameObject EnemyTier2;
    public GameObject EnemyTier3;

    /// <summary>
    /// Bar prefabs; they must carry OpeningCrate and RectTransform, which every creation path
    /// reads.
    /// </summary>
    public GameObject FriendlyHp;
    public GameObject EnemyHp;
    public Transform ChessWrapper;
    public Transform HpWrapper;

    public RectTransform Canv;

	public GamplayField GameField;
    public GameObject Projectile;

    void Start()
	{
	}

	/// <summary>
	/// Returns null for any tier other than 1, 2 or 3, with nothing instantiated; the three tier
	/// blocks differ only in the prefab they clone.
	/// </summary>
	public GameObject CreateChess (string _Name, int _Tier, Vector3 _Location)
	{
		GameObject Obj = null;
        GameObject ObjHp = null;
		if (_Tier == 1) {
			Obj = Instantiate (Tier1);

            ObjHp = Instantiate(FriendlyHp);
            // The link runs both ways: the bar is given the piece's transform as its Target, and
            // the piece's ChessLogic holds the bar.
            ObjHp.GetComponent<OpeningCrate>().Target = Obj.transform;
            Obj.GetComponent<ChessLogic>().MyHp = ObjHp.GetComponent<OpeningCrate>();

            // The bar is reparented before its local scale and rotation are set, so those values
            // are relative to HpWrapper; setting them first would let reparenting, which keeps the
            // world transform, change them.
            ObjHp.transform.parent = HpWrapper;
            ObjHp.GetComponent<RectTransform>().localScale = new Vector3 (100, 13, 1);
            ObjHp.GetComponent<RectTransform> ().localRotation = Quaternion.Euler (new Vector3 (0, 0, 0));
            ObjHp.GetComponent<OpeningCrate> ().canvas = Canv;

            // Position is set before reparenting, and assigning Transform.parent keeps the world
            // position, so the piece stays at _Location inside ChessWrapper.
            Obj.transform.position = _Location;
			Obj.GetComponent<ChessBase> ().Name = _Name;
			// Requires ChessData on this same GameObject; without it Data is null and FormChess
			// throws when it reads the arrays.
			Obj.GetComponent<ChessBase> ().Data = GetComponent<ChessData> ();
			Obj.transform.parent = ChessWrapper;
			Obj.GetComponent<ChessBase> ().Tier = _Tier;
            Obj.GetComponent<ChessLogic>().GameField = GameField;
            Obj.GetComponent<ChessLogic>().Projectile = Projectile;
            // Called last because it reads the Name, Data and Tier assigned just above.
            Obj.GetComponent<ChessBase> ().FormChess ();


            
        }
		if (_Tier == 2) {
			Obj = Instantiate (Tier2);

            ObjHp = Instantiate(FriendlyHp);
            ObjHp.GetComponent<OpeningCrate>().Target = Obj.transform;
            Obj.GetComponent<ChessLogic>().MyHp = ObjHp.GetComponent<OpeningCrate>();

            ObjHp.transform.parent = HpWrapper;
            ObjHp.GetComponent<RectTransform>().localScale = new Vector3 (100, 13, 1);
            ObjHp.GetComponent<RectTransform> ().localRotation = Quaternion.Euler (new Vector3 (0, 0, 0));
            ObjHp.GetComponent<OpeningCrate> ().canvas = Canv;

            Obj.transform.position = _Location;
			Obj.GetComponent<ChessBase> ().Name = _Name;
			Obj.GetComponent<ChessBase> ().Data = GetComponent<ChessData> ();
			Obj.transform.parent = ChessWrapper;
			Obj.GetComponent<ChessBase> ().Tier = _Tier;
            Obj.GetComponent<ChessLogic>().GameField = GameField;
            Obj.GetComponent<ChessLogic> ().Projectile = Projectile;
            Obj.GetComponent<ChessBase> ().FormChess ();
		}
		if (_Tier == 3) {
			Obj = Instantiate (Tier3);

            ObjHp = Instantiate(FriendlyHp);
            ObjHp.GetComponent<OpeningCrate>().Target = Obj.transform;
            Obj.GetComponent<ChessLogic>().MyHp = ObjHp.GetComponent<OpeningCrate>();

            ObjHp.transform.parent = HpWrapper;
            ObjHp.GetComponent<RectTransform>().localScale = new Vector3 (100, 13, 1);
            ObjHp.GetComponent<RectTransform> ().localRotation = Quaternion.Euler (new Vector3 (0, 0, 0));
            ObjHp.GetComponent<OpeningCrate> ().canvas = Canv;

            Obj.transform.position = _Location;
			Obj.GetComponent<ChessBase> ().Name = _Name;
			Obj.GetComponent<ChessBase> ().Data = GetComponent<ChessData> ();
			Obj.transform.parent = ChessWrapper;
			Obj.GetComponent<ChessBase> ().Tier = _Tier;
            Obj.GetComponent<ChessLogic>().GameField = GameField;
            Obj.GetComponent<ChessLogic> ().Projectile = Projectile;
            Obj.GetComponent<ChessBase> ().FormChess ();
		}
		return Obj;
	}


    /// <summary>
    /// Same construction as CreateChess, using the enemy prefabs and the EnemyHp bar, and it
    /// likewise returns null for an unknown tier.
    /// </summary>
    public GameObject CreateEnemy(string _Name, int _Tier, Vector3 _Location)
    {
        GameObject Obj = null;
        GameObject ObjHp = null;
        if (_Tier == 1)
        {
            Obj = Instantiate(EnemyTier1);

            ObjHp = Instantiate(EnemyHp);
            ObjHp.GetComponent<OpeningCrate>().Target = Obj.transform;
            Obj.GetComponent<ChessLogic>().MyHp = ObjHp.GetComponent<OpeningCrate>();

            ObjHp.transform.parent = HpWrapper;
            ObjHp.GetComponent<RectTransform>().localScale = new Vector3(100, 13, 1);
            ObjHp.GetComponent<RectTransform>().localRotation = Quaternion.Euler(new Vector3(0, 0, 0));
            ObjHp.GetComponent<OpeningCrate>().canvas = Canv;

            Obj.transform.position = _Location;
            Obj.GetComponent<ChessBase>().Name = _Name;
            Obj.GetComponent<ChessBase>().Data = GetComponent<ChessData>();
            Obj.transform.parent = ChessWrapper;
            Obj.GetComponent<ChessBase>().Tier = _Tier;
            Obj.GetComponent<ChessLogic>().GameField = GameField;
            Obj.GetComponent<ChessLogic>().Projectile = Projectile;
            
            Obj.GetComponent<ChessBase>().FormChess();
            // FormChess does not read Enemy, so setting the flag afterwards leaves the sprite and
            // sell cost unchanged.
            Obj.GetComponent<ChessBase>().Enemy = true;
        }
        if (_Tier == 2)
        {
            Obj = Instantiate(EnemyTier2);

            ObjHp = Instantiate(EnemyHp);
            ObjHp.GetComponent<OpeningCrate>().Target = Obj.transform;
            Obj.GetComponent<ChessLogic>().MyHp = ObjHp.GetComponent<OpeningCrate>();

            // Here the piece is positioned before the bar is parented; the two objects are
            // separate, so the result matches the other tiers.
            Obj.transform.position = _Location;
            ObjHp.transform.parent = HpWrapper;
            ObjHp.GetComponent<RectTransform>().localScale = new Vector3(100, 13, 1);
            ObjHp.GetComponent<RectTransform>().localRotation = Quaternion.Euler(new Vector3(0, 0, 0));
            ObjHp.GetComponent<OpeningCrate>().canvas = Canv;

            Obj.GetComponent<ChessBase>().Name = _Name;
            Obj.GetComponent<ChessBase>().Data = GetComponent<ChessData>();
            Obj.transform.parent = ChessWrapper;
            Obj.GetComponent<ChessBase>().Tier = _Tier;
            Obj.GetComponent<ChessLogic>().GameField = GameField;
            Obj.GetComponent<ChessLogic>().Projectile = Projectile;
            Obj.GetComponent<ChessBase>().FormChess();
            Obj.GetComponent<ChessBase>().Enemy = true;
        }
        if (_Tier == 3)
        {
            Obj = Instantiate(EnemyTier3);

            ObjHp = Instantiate(EnemyHp);
            ObjHp.GetComponent<OpeningCrate>().Target = Obj.transform;
            Obj.GetComponent<ChessLogic>().MyHp = ObjHp.GetComponent<OpeningCrate>();

            ObjHp.transform.parent = HpWrapper;
            ObjHp.GetComponent<RectTransform>().localScale = new Vector3(100, 13, 1);
            ObjHp.GetComponent<RectTransform>().localRotation = Quaternion.Euler(new Vector3(0, 0, 0));
            ObjHp.GetComponent<OpeningCrate>().canvas = Canv;

            Obj.transform.position = _Location;
            Obj.GetComponent<ChessBase>().Name = _Name;
            Obj.GetComponent<ChessBase>().Data = GetComponent<ChessData>();
            Obj.transform.parent = ChessWrapper;
            Obj.GetComponent<ChessBase>().Tier = _Tier;
            Obj.GetComponent<ChessLogic>().GameField = GameField;
            Obj.GetComponent<ChessLogic>().Projectile = Projectile;
            
            Obj.GetComponent<ChessBase>().FormChess();
            Obj.GetComponent<ChessBase>().Enemy = true;
        }
        return Obj;
    }




}
