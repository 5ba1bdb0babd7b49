/*
 * Moves this object back and forth between its starting position and pointB forever, one leg after
 * the other. Start runs the loop as a coroutine and waits for each MoveObject leg to finish before
 * starting the reverse leg.
 */
using UnityEngine;
using System.Collections;

public class MenuCloudScroll : MonoBehaviour {
	public float speed;
	public Vector3 pointB;

	IEnumerator Start(){
		// Time.deltaTime is zero while Time.timeScale is 0, so resetting it here keeps the clouds
		// from standing still when the menu opens after a paused game.
		Time.timeScale = 1f;
		Vector3 pointA = transform.position;
		while (true) {
			yield return StartCoroutine (MoveObject (transform, pointA, pointB, 3.0f));
			yield return StartCoroutine (MoveObject (transform, pointB, pointA, 3.0f));
		}
	}
	
	
	IEnumerator MoveObject(Transform thisTransform, Vector3 startPos, Vector3 endPos, float time){
		float i = 0f;
		// Each frame adds deltaTime*speed/time to i, so a leg lasts time/speed seconds; for
		// example, speed 1.5 with time 3 gives rate 0.5 and a two-second leg.
		float rate = speed/time;
		while (i < 1.0f) {
			i += Time.deltaTime*rate;
			thisTransform.position = Vector3.Lerp(startPos, endPos, i);
			yield return null;
		}
	}
}
