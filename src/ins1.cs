/*
 * On Start, loads four brick prefabs from Resources and places a NormalBrick at the position and
 * rotation of each object tagged "pos".
 */
using UnityEngine;
using System.Collections;

public class ins1 : MonoBehaviour {

    GameObject[] markers;
    GameObject NormalBrick;
    GameObject ConcreteBrick;
    GameObject BreakableBrick;
    GameObject KillBrick;



    public float builddelay = 0.02f;

    void Start()
    {
        markers = GameObject.FindGameObjectsWithTag("pos");
        NormalBrick = (GameObject)Resources.Load("Offline/NormalBrick", typeof(GameObject));
        ConcreteBrick = (GameObject)Resources.Load("Offline/ConcreteBrick", typeof(GameObject));
        BreakableBrick = (GameObject)Resources.Load("Offline/BreakableBrick", typeof(GameObject));
        KillBrick = (GameObject)Resources.Load("Offline/KillBrick", typeof(GameObject));
        StartCoroutine(Bricks(1f));
    }




        IEnumerator Bricks(float f)
    {
     
        foreach (GameObject x in markers)
        {
            Instantiate(NormalBrick, x.transform.position, x.transform.rotation);
        }
        // Every brick is built in the same frame, before this single yield.
        yield return null;
        
    }
}
