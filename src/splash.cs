/*
 * Fades the camera with black at startup, then loads scene 1 from the fade's callback.
 */
using UnityEngine;

public class splash : MonoBehaviour {

	void Start () {
		CameraFade.StartAlphaFade( Color.black, false, 0.5f, 2f , () =>{
			Application.LoadLevel(1);
		});
	}
}
