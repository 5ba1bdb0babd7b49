/*
 * Lets the player drag this object with a single touch. The first press also unpauses the game and
 * removes the tutorial and get-ready objects. Spawner reads firstTouch to start spawning, and
 * PlayerDestroy writes isOver.
 */
using UnityEngine;

public class MovePlayer : MonoBehaviour {
	private Vector3 screenPoint;
	private Vector3 offset;
	public bool firstTouch;

	public GameObject tut1;
	public GameObject tut2;
	public GameObject getReady; 
	public bool isOver;

	void Start () {
	}
	
	void OnMouseDown(){
		// Stores the gap between the object and the touch point, so dragging keeps that gap and
		// the object does not jump under the finger.
		offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x,Input.mousePosition.y,screenPoint.z)); 
		// Only the first press unpauses and destroys the intro objects; later presses only refresh
		// the offset.
		if (firstTouch == false) {
			firstTouch = true;
			Time.timeScale = 1f;
			Destroy (tut1);
			Destroy (tut2);
			Destroy (getReady);
		}
	}

	void OnMouseDrag () 
	{
		// Dragging is ignored while the game is paused (timeScale 0, as after a game over) and
		// while more than one finger is down.
		if(Time.timeScale != 0 && Input.touchCount == 1){
			Vector3 curScreenPoint = new Vector3(Input.mousePosition.x,Input.mousePosition.y,screenPoint.z); 
			Vector3 curPosition = Camera.main.ScreenToWorldPoint(curScreenPoint) + offset;
			transform.position = curPosition;
		}
	}
}
