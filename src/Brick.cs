/*
 * Drives one brick, whose kind comes from one of four inspector flags: normal, kill, concrete or
 * break. Start registers normal and break bricks with the shared BrickCounter, tints normal bricks
 * at random and sets how many hits each kind takes. Half a second later getDrop copies the bonus
 * prefab and roll already chosen by the sibling BrickBonusDrop. Hits from the player, balls,
 * bullets, lasers and piercing balls then play sounds and step break bricks through their crack
 * overlays. They also remove bricks after a short animation delay and spawn the drop when the roll
 * allows it.
 */
using UnityEngine;

public class Brick : MonoBehaviour {

    SpriteRenderer spr;

    public bool normalBrick;
    public bool killBrick;
    public bool concreteBrick;
    public bool breakBrick;

    /// <summary>
    /// Hits left before the brick breaks; Start overwrites any inspector value according to the
    /// brick kind.
    /// </summary>
    public float maxHitCount;

    Animator anim;

    /// <summary>
    /// Holds the brick's own transform and all of its descendants; it is searched by name for the
    /// crack overlays.
    /// </summary>
    Transform[] childs;

    Transform childy;

    GameObject Drop;
    BrickBonusDrop brd;

    /// <summary>
    /// Roll copied from BrickBonusDrop. Only rolls 1 to 12 choose a prefab there, and its nested
    /// rerolls leave R between 1 and 5, so any roll that chose a prefab passes the R &lt;= 12 test.
    /// </summary>
    int R;

    GameObject counter;

    BrickCounter brc;

    Audio audio;

    /// <summary>
    /// Makes sure RandomColor runs only once.
    /// </summary>
    bool colorhelp;

	// Use this for initialization
	void Start () {

        GameObject objAudio = GameObject.Find("Sounds");
        audio = objAudio.GetComponent<Audio>();

        counter = GameObject.Find("BrickCounter");
        brc = counter.GetComponent<BrickCounter>();

        // Only normal and break bricks are added to the total that the win check waits to reach
        // zero.
        if (normalBrick || breakBrick)
        {
            brc.BricksN++;
        }
        brd = gameObject.GetComponent<BrickBonusDrop>();

        anim = gameObject.GetComponent<Animator>();

        if (normalBrick && colorhelp == false)
        {
            colorhelp = true;
            RandomColor();
        }

        if (normalBrick || killBrick)
        {
            maxHitCount = 1f; //set hit count for normal brick
        }
        if (breakBrick)
        {
            maxHitCount = 3f; //set hit count for break brick
            childs = gameObject.GetComponentsInChildren<Transform>();
        }
        if (concreteBrick)
        {
            maxHitCount = 99999f; //set hit count for concrete brick
        }

        // The delay lets BrickBonusDrop's own Start choose Drop and R before they are copied.
        Invoke("getDrop", 0.5f);

	}

    void getDrop()
    {
        // Kill bricks skip the copy, so Drop stays null and no drop check can spawn anything for
        // them.
        if (killBrick == false)
        {
            Drop = brd.Drop;
            R = brd.R;
        }
    }

    //collision with player or ball
	void OnCollisionEnter2D (Collision2D collider) 
    {
        // Touching the player removes a brick of any kind but leaves BricksN unchanged.
        if (collider.gameObject.tag == "player") //player collision
        {
            audio.ballHit();
            BoxCollider2D col = gameObject.GetComponent<BoxCollider2D>();
            // Destroying the object 0.18 s later lets the destroy animation play, while removing
            // the collider now stops further hits during that time.
            Destroy(gameObject, 0.18f);
            Destroy(col);
            anim.SetFloat("normalDestroy", 1f);
            
        }


        if (collider.gameObject.tag == "ball") //ball collision
        {

            audio.ballHit();

            BoxCollider2D col = gameObject.GetComponent<BoxCollider2D>();

            if (normalBrick)
            {
                Destroy(gameObject, 0.18f);
                Destroy(col);
                brc.BricksN--;
                anim.SetFloat("normalDestroy", 1f);
                if (R <= 12 && Drop != null)
                {
                    Instantiate(Drop, transform.position, transform.rotation);
                }
            }

            if (killBrick)
            {
                col.isTrigger = true;
                // A hit kill brick falls through the ball; the bottom trigger removes it by its
                // killbrick tag.
                gameObject.GetComponent<Rigidbody2D>().gravityScale = 1f;
            }

            if (breakBrick)
            {
                // Three hits: going from 3 to 2 reveals break1, from 2 to 1 reveals break2, and
                // from 1 to 0 counts and destroys the brick.
                maxHitCount--;
                if (maxHitCount == 2)
                {
                    foreach (Transform child in childs)
                    {
                        if (child.gameObject.name == "break1")
                        {
                            Vector3 pos = child.gameObject.transform.position;
                            // Setting z to -0.01 shows the crack overlay over the brick.
                            pos.z = -0.01f;
                            child.gameObject.transform.position = pos;
                        }
                    }
                }
                if (maxHitCount == 1)
                {
                    foreach (Transform child in childs)
                    {
                        if (child.gameObject.name == "break2")
                        {
                            Vector3 pos = child.gameObject.transform.position;
                            pos.z = -0.01f;
                            child.gameObject.transform.position = pos;
                        }
                    }
                }
                if (maxHitCount == 0)
                {
                    brc.BricksN--;
                    Destroy(gameObject, 0.18f);
                    Destroy(col);
                    anim.SetFloat("normalDestroy", 1f);
                    if (R <= 12 && Drop != null)
                    {
                        Instantiate(Drop, transform.position, transform.rotation);
                    }
                }
            }

            if (concreteBrick)
            {
                Rigidbody2D rb = collider.gameObject.GetComponent<Rigidbody2D>();
                // Gives the ball a tiny sideways push each time it hits the unbreakable brick.
                rb.AddForce(new Vector2(0.001f, 0f));
            }
        }


        // A bullet is destroyed on every brick kind except kill bricks, which only start falling.
        if (collider.gameObject.tag == "bullet") //collision with bullet
        {
            audio.bulletHit();
            BoxCollider2D col = gameObject.GetComponent<BoxCollider2D>();

            if (normalBrick)
            {
                brc.BricksN--;
                Destroy(gameObject, 0.18f);
                Destroy(col);
                Destroy(collider.gameObject);
                anim.SetFloat("normalDestroy", 1f);
                if (R <= 12 && Drop != null)
                {
                    Instantiate(Drop, transform.position, transform.rotation);
                }
            }

            if (killBrick)
            {
                gameObject.GetComponent<Rigidbody2D>().gravityScale = 1f;
            }

            if (breakBrick)
            {
                // Bullet hits follow the same three-step countdown as ball hits.
                maxHitCount--;
                Destroy(collider.gameObject);
                if (maxHitCount == 2)
                {
                    Destroy(collider.gameObject);

                    foreach (Transform child in childs)
                    {
                        if (child.gameObject.name == "break1")
                        {
                            Vector3 pos = child.gameObject.transform.position;
                            pos.z = -0.01f;
                            child.gameObject.transform.position = pos;
                        }
                    }
                }
                if (maxHitCount == 1)
                {
                    Destroy(collider.gameObject);

                    foreach (Transform child in childs)
                    {
                        if (child.gameObject.name == "break2")
                        {
                            Vector3 pos = child.gameObject.transform.position;
                            pos.z = -0.01f;
                            child.gameObject.transform.position = pos;
                            Destroy(collider.gameObject);
                        }
                    }
                }
                if (maxHitCount == 0)
                {
                    brc.BricksN--;
                    Destroy(gameObject, 0.18f);
                    Destroy(col);
                    Destroy(collider.gameObject);
                    anim.SetFloat("normalDestroy", 1f);
                    if (R <= 12 && Drop != null)
                    {
                        Instantiate(Drop, transform.position, transform.rotation);
                    }
                }
            }

            if (concreteBrick)
            {
                Destroy(collider.gameObject);
            }
        }
	}

    //collision with laser
    void OnTriggerEnter2D(Collider2D collider)
    {
        // Lasers arrive as triggers and pass through. Every brick except a kill brick is
        // destroyed, concrete included, but only normal and break bricks lower BricksN.
        if (collider.gameObject.tag == "laser")
        {
            audio.ballHit();
            if (normalBrick || breakBrick)
            {
                brc.BricksN--;
            }
            if(killBrick == false)
            {
                BoxCollider2D col = gameObject.GetComponent<BoxCollider2D>();
                Destroy(gameObject, 0.18f);
                Destroy(col);
                anim.SetFloat("normalDestroy", 1f);
                if (R <= 12 && Drop != null)
                {
                    Instantiate(Drop, transform.position, transform.rotation);
                }
            }
            else
            {
                gameObject.GetComponent<Rigidbody2D>().gravityScale = 1f;
            }
            
        }

        // When the ball's BallChanges has pentballe set, a normal or break brick is removed at
        // once, whatever hits it has left.
        if (collider.gameObject.tag == "ball")
        {
            //if the ball have pent active
            if (collider.gameObject.GetComponent<BallChanges>().pentballe == true && concreteBrick == false && killBrick == false) //checks for block type
            {
                brc.BricksN--;
                BoxCollider2D col = gameObject.GetComponent<BoxCollider2D>();
                Destroy(gameObject, 0.18f);
                Destroy(col);
                anim.SetFloat("normalDestroy", 1f);
                if (R <= 12 && Drop != null)
                {
                    Instantiate(Drop, transform.position, transform.rotation);
                }
            }
            if (killBrick)
            {
                gameObject.GetComponent<Rigidbody2D>().gravityScale = 1f;
            }
        }
    }

    //just for some colors
    void RandomColor()
    {
        // Integer Random.Range leaves out the upper bound, so i runs from 1 to 8 and each of the
        // eight tints is equally likely.
        int i = UnityEngine.Random.Range(1, 9);
        spr = gameObject.GetComponent<SpriteRenderer>();

        if (i == 1)
        {
            spr.color = new Color(1f, 1f, 0.5f, 1f);
        }
        if (i == 2)
        {
            spr.color = new Color(0.5f, 1f, 0.5f, 1f);
        }
        if (i == 3)
        {
            spr.color = new Color(0.5f, 1f, 1f, 1f);
        }
        if (i == 4)
        {
            spr.color = new Color(0.5f, 0.5f, 1f, 1f);
        }
        if (i == 5)
        {
            spr.color = new Color(0.8f, 0.5f, 1f, 1f);
        }
        if (i == 6)
        {
            spr.color = new Color(1f, 0.5f, 1f, 1f);
        }
        if (i == 7)
        {
            spr.color = new Color(1f, 0.5f, 0.5f, 1f);
        }
        if (i == 8)
        {
            spr.color = new Color(1f, 0.75f, 0.5f, 1f);
        }
    }


}
