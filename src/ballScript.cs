/*
 * Launches a ball with a fixed force, keeps it from stalling on a flat path, and can freeze it for
 * 3 seconds through stoptime.
 */
using UnityEngine;

public class ballScript : MonoBehaviour {

    Rigidbody2D body;
    public float speedx;
    public float speedy;

    public bool Fadded;
    public float Ftime;
    public Vector2 lastV;
	float vtime;

	bool Vback;
	float vbacktime;

    float lastYTime = -1;

    float lastY;

    bool onceee;


    // Use this for initialization
    void Start()
    {

        body = this.gameObject.GetComponent<Rigidbody2D>();

        // A ball created in the first 3 seconds of a level waits 3 seconds from now, so one
        // spawned at 1 s launches at 4 s; later balls launch at once.
        if (Time.timeSinceLevelLoad < 3 )
        {
            Invoke("Started", 3.0f);
        }
        else {
            body.AddForce(new Vector2(speedx, speedy));
        }

    }

    void Started()
    {
        body.AddForce(new Vector2(speedx, speedy));

    }



    void zerogravity()
    {

        body.gravityScale = 0;
    }
    bool forcedownonce;

    // Update is called once per frame
    void Update()
    {

   
        if (Time.time - Ftime > 1 && Fadded)
        {
            Fadded = false;
        }

        // A ball frozen by stoptime is left still until backtime.
        if (Vback)
        {
            return;
        }

        // A vertical speed inside (-0.5, 0.5) is nudged up by 0.5 every frame, and at most once
        // per 0.3 s the current y and time are recorded for the check below.
        if (body.velocity.y > -0.5f && body.velocity.y < 0.5f)
        {
           Vector3 velocity = body.velocity;
            velocity.y += 0.5f;
            body.velocity = velocity;
            if (!forcedownonce)
            {
                forcedownonce = true;
                lastY = transform.position.y;
                lastYTime = Time.time;
                Invoke("downonce", 0.3f);
            }
        }

        // Between 0.1 and 0.2 s after a recording, an unchanged y sets the vertical speed to -0.8.
        // Because lastYTime starts at -1, this window stays closed until the first recording.
        if(Time.time - lastYTime < 0.2f && Time.time - lastYTime > 0.1f)
        {
            if (transform.position.y == lastY)
            {              
                Vector3 velocity = body.velocity;
                velocity.y = -0.8f;
                body.velocity = velocity;

             }
        }
        
    }

    void downonce()
    {
        forcedownonce = false;
    }

    Vector2 timeV;
    public void stoptime()
	{
		// The velocity is saved so backtime can restore it 3 seconds later; while Vback is set,
		// Update leaves the ball alone.
		timeV = body.velocity;
		body.velocity = Vector3.zero;
		Vback = true;
        Invoke("backtime", 3.0f);
        

    }

	void backtime()
	{
		body.velocity = timeV;
		Vback = false;
	}

}
