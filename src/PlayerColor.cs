/*
 * Tints this object's sprite on Start with one of eight fixed colours chosen at random.
 */
using UnityEngine;

public class PlayerColor : MonoBehaviour {



    SpriteRenderer spr;

    void Start()
    {
        RandomColor();
    }


    void RandomColor()
    {
        // The integer overload of Range excludes its maximum, so rnd is 1 to 8 and exactly one
        // branch below matches.
        int rnd = UnityEngine.Random.Range(1, 9);
        spr = this.gameObject.GetComponent<SpriteRenderer>();
        if (rnd == 1)
        {
            spr.color = new Color(1f, 1f, 0.5f, 1f);
        }
        if (rnd == 2)
        {
            spr.color = new Color(0.5f, 1f, 0.5f, 1f);
        }
        if (rnd == 3)
        {
            spr.color = new Color(0.5f, 1f, 1f, 1f);
        }
        if (rnd == 4)
        {
            spr.color = new Color(0.5f, 0.5f, 1f, 1f);
        }
        if (rnd == 5)
        {
            spr.color = new Color(0.8f, 0.5f, 1f, 1f);
        }
        if (rnd == 6)
        {
            spr.color = new Color(1f, 0.5f, 1f, 1f);
        }
        if (rnd == 7)
        {
            spr.color = new Color(1f, 0.5f, 0.5f, 1f);
        }
        if (rnd == 8)
        {
            spr.color = new Color(1f, 0.75f, 0.5f, 1f);
        }
    }

}
