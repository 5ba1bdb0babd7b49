/*
 * Swings this object between its start position and pointB forever, one leg at a time.
 */
using UnityEngine;
using System.Collections;

public class dragPointMove : MonoBehaviour {
	public float speed;
	public Vector3 pointB;
	
	IEnumerator Start(){
		Vector3 pointA = transform.position;
		while (true) {
			yield return StartCoroutine (MoveObject (transform, pointA, pointB, 3.0f));
			yield return StartCoroutine (MoveObject (transform, pointB, pointA, 3.0f));
		}
	}
	
	IEnumerator MoveObject(Transform thisTransform, Vector3 startPos, Vector3 endPos, float time){
		float i = 0f;
		// The step per frame is a fixed 0.5*speed/15 and does not use deltaTime or timeScale, so
		// the object keeps moving while the game is paused. For example, speed 3 gives a step of
		// 0.1, so each leg takes 10 frames.
		float rate = speed/15f;
		while (i < 1.0f) {
			i += 0.5f*rate;
			thisTransform.position = Vector3.Lerp(startPos, endPos, i);
			yield return null;
		}
	}
}
