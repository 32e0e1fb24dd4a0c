/*
 * Fires bullets from a gun mounted on one of two tagged points. Start loads the bullet and
 * muzzle-flash prefabs, parents the gun under gunpos1 or gunpos2 depending on isone, and sets its
 * depth and scale. MoveObject waits 0.1 s, spawns a bullet offsetY above the gun at depth setZ
 * along with a muzzle flash, then schedules again, which restarts MoveObject.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GunScript : MonoBehaviour {

    public float FireRate;

    public float offsetY;
    public float setZ;

    private GameObject Bullet;

    private GameObject Muzz;

    public bool isone;

	// Use this for initialization
	void Start () {
        Bullet = (GameObject)Resources.Load("Offline/Bullet", typeof(GameObject));
        Muzz = (GameObject)Resources.Load("Offline/BulletMuzz", typeof(GameObject));

        // The first shot waits 0.1 s, so the parenting below is already done before any bullet
        // spawns.
        StartCoroutine(MoveObject(1));
        

        GameObject Gun1 = GameObject.FindGameObjectWithTag("gunpos1");
        GameObject Gun2 = GameObject.FindGameObjectWithTag("gunpos2");

        if (isone == true)
        {
            gameObject.transform.parent = Gun1.transform;
        }
        else
        {
            gameObject.transform.parent = Gun2.transform;
        }
        

        Vector3 gg = gameObject.transform.position;
        gg.z = 1;
        transform.position = gg;

        gg = transform.localScale;
        gg.x = 0.5f;
        gg.y = 0.5f;
        transform.localScale = gg;


	}
	
	IEnumerator MoveObject (float i) {

        yield return new WaitForSeconds(0.1f);
        
            Vector3 pos = transform.position;
            pos.y += offsetY;
            pos.z = setZ;
            Instantiate(Bullet, pos, transform.rotation);
            // The muzzle flash uses the bullet's x and y but a fixed depth of 1.01.
            pos.z = 1.01f;
            Instantiate(Muzz, pos, transform.rotation);
            // Shots come 0.1 + FireRate seconds apart; a FireRate of 0.5 gives one every 0.6 s.
            Invoke("again", FireRate);
        
    }

    void again()
    {
        StartCoroutine(MoveObject(1));
    }
}
