/*
 * Gives each paddle segment a fixed push direction and kicks any ball that touches it. Segments 1
 * to 5 push up and left, steeper toward the middle. Segments 6 to 8 push straight up, 9 to 13
 * mirror the left side, and 14 and 15 push right and down.
 */
using UnityEngine;

public class BallHitAngle : MonoBehaviour {
	public int number;
	public float forceX;
	public float forceY;
	public float offset;
	public float startx ;
	public float starty ;
	Audio audio;
	void Start(){
		GameObject o = GameObject.Find ("Sounds");
		audio = o.GetComponent<Audio> ();
		switch (number) {
		case 1:
			forceY = 0.0025f;
			forceX = -0.0095f;
			break;
		case 2:
			forceY = 0.004f;
			forceX = -0.007f;
			break;
		case 3:
			forceY =0.0055f;
			forceX = -0.0045f;
			break;
		case 4:
			forceY = 0.007f;
			forceX = -0.003f;
			break;
		case 5:
			forceY = 0.0085f;
			forceX = -0.0015f;
			break;
		case 6:
			forceX = 0;
			forceY = 0.01f;
			break;
		case 7:
			forceX = 0;
			forceY = 0.01f;
			break;
		case 8:
			forceX = 0;
			forceY = 0.01f;
			break;
		case 9: 
			forceY = 0.0085f;		
			forceX = 0.0015f;
			break;
		case 10:
			forceY = 0.007f;
			forceX = 0.003f;
			break;
		case 11:
			forceY =0.0055f;
			forceX = 0.0045f;
			break;
		case 12:
			forceY = 0.004f;
			forceX = 0.007f;
			break;
		case 13:
			forceY = 0.0025f;	
			forceX = 0.0095f;
			break;
		case 14:
			forceY = -0.005f;	
			forceX = 0.0075f;
			break;
		case 15:
			forceY = -0.005f;
			forceX = 0.0075f;
			break;
		}
		// The tripled values become the base startx and starty that BallChanges restores, so
		// segment 1 ends at (-0.0285, 0.0075). A number outside 1 to 15 triples the inspector
		// values instead.
		forceX *= 3;
		forceY *= 3;
		startx = forceX;
		starty = forceY;
	}

	void OnCollisionEnter2D(Collision2D collider) {
		if (collider.gameObject.tag == "ball") {
			audio.ballBounce();
			ballScript bscript = collider.gameObject.GetComponent<ballScript> ();
			// Velocity is zeroed before AddForce, so the new direction doesn't depend on the
			// incoming one. While Fadded stays true, further contacts only play the sound.
			if(bscript.Fadded==false){
			  bscript.Fadded=true;
			  bscript.Ftime = Time.time;
			  collider.gameObject.GetComponent<Rigidbody2D> ().velocity = Vector3.zero;
			  collider.gameObject.GetComponent<Rigidbody2D> ().AddForce (new Vector2 (forceX, forceY));
			}
		}
	}

}
