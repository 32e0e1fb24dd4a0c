/*
 * Slides the object from source to target over overTime seconds, then jumps back to source and
 * repeats, starting after startDelay. With SourceInsPos set, it runs from its own position up to y
 * = 10.
 */
using UnityEngine;
using System.Collections;

public class BackMovment : MonoBehaviour {

	public Vector3 source ;
	public Vector3 target ;
	public float overTime;
	public float startDelay;
	float count;
	public bool SourceInsPos;
	void Start(){
		Invoke("again", startDelay);
		if (SourceInsPos) {
			source = transform.position;
			target = source;
			target.y = 10;
		}
	}

	IEnumerator MoveObject (Vector3 source, Vector3 target, float overTime) {
		float startTime = Time.time;
		while(Time.time < startTime + overTime) {
			// One second into a 2 s run, the object sits halfway between the two points.
			transform.position = Vector3.Lerp(source, target, (Time.time - startTime)/overTime);
			yield return null;
		}
		transform.position = target;
		again ();
	}

	void again () {
		StartCoroutine(MoveObject(source, target, overTime));
	}

}
