/*
 * Decides once, at Start, which bonus prefab this brick may drop. The prefab references come from
 * the loadprefab component on the scene object named prefabs. A roll R from 1 to 69 picks a case,
 * and rolls 13 to 69 leave Drop null. Brick reads Drop and R later and spawns Drop only when R is
 * 12 or less.
 */
using UnityEngine;

public class BrickBonusDrop : MonoBehaviour {

    GameObject Candy1;
    GameObject Candy2;
    GameObject Fast;
    GameObject Slow;
    GameObject Pent;
    GameObject Multi;
    GameObject Gun;
    GameObject Laser;
    GameObject Clock;
    GameObject Life;
    GameObject Wide;
    GameObject Small;

    public GameObject Drop;

    public int R;

	// Use this for initialization
	void Start () {

        GameObject prefabObj = GameObject.Find("prefabs");
        loadprefab prefabs = prefabObj.GetComponent<loadprefab>();

        Candy1 = prefabs.Candy1;
        Candy2 = prefabs.Candy2;
        Fast = prefabs.Fast;
        Slow = prefabs.Slow;
        Pent = prefabs.Pent;
        Multi = prefabs.Multi;
        Gun = prefabs.Gun;
        Laser = prefabs.Laser;
        Clock = prefabs.Clock;
        Life = prefabs.Life;
        Wide = prefabs.Wide;
        Small = prefabs.Small;

        // Integer Random.Range leaves out 70, so each of the 69 values is equally likely; 12 of
        // them choose a prefab, about 17%.
        R = Random.Range(1, 70); //the percent of drop in game
        switch (R)
        {
            case 1:
                Drop = Candy1;
                break;
            case 2:
                Drop = Candy2;
                break;
            case 3:
                // A nested roll from 1 to 5 overwrites R: 4 or 5 (2 in 5) gives the rarer bonus,
                // and anything else gives Candy2. The new R stays between 1 and 5, so Brick's R <=
                // 12 check still passes.
                R = Random.Range(1, 6);
                if (R >= 4)
                {
                    Drop = Multi;
                }
                else
                {
                    Drop = Candy2;
                }
                break;
            case 4:
                Drop = Fast;
                break;
            case 5:
                Drop = Slow;
                break;
            case 6:
                R = Random.Range(1, 6);
                if (R >= 4)
                {
                    Drop = Pent;
                }
                else
                {
                    Drop = Candy2;
                }
                break;
            case 7:
                R = Random.Range(1, 6);
                if (R >= 4)
                {
                    Drop = Gun;
                }
                else
                {
                    Drop = Candy2;
                }
                break;
            case 8:
                R = Random.Range(1, 6);
                // Laser is rarer: only a roll of exactly 2 (1 in 5) gives it, so a brick has a 1
                // in 345 chance overall; other rolls give Candy1.
                if (R == 2)
                {
                    Drop = Laser;
                }
                else
                {
                    Drop = Candy1;
                }
                break;
            case 9:
                R = Random.Range(1, 6);
                if (R >= 4)
                {
                    Drop = Clock;
                }
                else
                {
                    Drop = Candy2;
                }
                break;
            case 10:
                Drop = Life;
                break;
            case 11:
                Drop = Wide;
                break;
            case 12:
                    R = Random.Range(1, 6);
                    if (R >= 4)
                    {
                        Drop = Small;
                    }
                    else
                    {
                        Drop = Candy2;
                    }
                break;
        }
	}
}
