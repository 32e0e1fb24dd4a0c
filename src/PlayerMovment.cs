/*
 * Pushes this Rigidbody2D sideways while the mouse button is held, toward the side of world x = 0
 * the pointer is on, and damps its speed every frame.
 */
using UnityEngine;

public class PlayerMovment : MonoBehaviour {

    Camera cam;
    public float speed;
    Rigidbody2D body;

	// Use this for initialization
	void Start () {
        GameObject finder = GameObject.Find("Main Camera");
        cam = finder.GetComponent<Camera>();
        body = this.gameObject.GetComponent<Rigidbody2D>();
	}
	
	// Update is called once per frame
	void Update () {

        Vector2 MousePosition = new Vector2(Camera.main.ScreenToWorldPoint(Input.mousePosition).x, Camera.main.ScreenToWorldPoint(Input.mousePosition).y);

        // Halving velocity every frame brings the object to rest soon after the button is
        // released.
        body.velocity = body.velocity * 0.5f;
	if (Input.GetMouseButton (0))
        {
		if (Input.mousePosition.x > 0)
            {
		if (Input.mousePosition.y > -4)
                {
			// Right of world x = 0 pushes with +speed and left pushes with -speed, each after
			// velocity is zeroed so the force starts from rest. Pointers at world y of -4 or below
			// are ignored.
			if (MousePosition.x > 0) {
				if (MousePosition.y > -4) {
                     body.velocity = Vector3.zero;
                     body.AddForce(new Vector3(speed, 0, 0));

                        }

                    }
			else {
				if (MousePosition.y > -4) {
                    body.velocity = Vector3.zero;

                     body.AddForce(new Vector3(-speed, 0, 0));

                        }
                    }
                }
            }
        }       
	}
}
