/*
 * Holds GameObject references set in the inspector plus a startbonus flag. Start marks its object
 * with DontDestroyOnLoad, so these references survive later scene loads instead of being destroyed
 * with the scene.
 */
using UnityEngine;

public class loadprefab : MonoBehaviour {
	
	public GameObject laserobj;
	public GameObject gunobj1;
	public GameObject gunobj2;
	public GameObject Smash;
	public GameObject Ball;
	public GameObject Back;
	public GameObject Pause;
	public GameObject Mute;
	public bool startbonus = false;
	
	public GameObject Candy1;
	public GameObject Candy2;
	public GameObject Fast;
	public GameObject Slow;
	public GameObject Pent;
	public GameObject Multi;
	public GameObject Gun;
	public GameObject Laser;
	public GameObject Clock;
	public GameObject Life;
	public GameObject Wide;
	public GameObject Small;
	
	public GameObject sloweffect;
	public GameObject fasteffect;
	public GameObject penteffect;
	// Use this for initialization
	void Start () {
		DontDestroyOnLoad (gameObject);
	}
}
