using UnityEngine;

public class rotation : MonoBehaviour {
	
	// Update is called once per frame
	void Update () {
		// One degree per frame, so at 60 fps it turns 60 degrees per second.
		gameObject.transform.Rotate(Vector3.up, 1f, Space.World);
	}
}
