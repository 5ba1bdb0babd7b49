/*
 * Starts spawning pooled objects after the player's first touch. It speeds up the spawn interval
 * as the pool's count reaches 5, 10 and 15. Each step cancels the running InvokeRepeating and
 * schedules Spawn again.
 */
using UnityEngine;

public class Spawner : MonoBehaviour {
	public float spawnTime;
	public float spawnDelay;
	public float speedUp = 0.001f;
	private bool flag;
	private GameObject player;
	private GameObject spawner;

	void Start () {
		player = GameObject.Find ("player");
		spawner = GameObject.Find ("Cloud Spawner");
	}
	
	// Update is called once per frame
	void Update () {
		var count = spawner.GetComponent<objectPooling> ().count;
		// flag alternates true, false, true, false, so each threshold fires once: the start needs
		// false, 5 needs true, 10 needs false and 15 needs true.
		if(player.GetComponent<MovePlayer>().firstTouch && count == 0 && flag == false) {
			initInvoke(spawnDelay,spawnTime);
			flag = true;
		}

		if (count == 5 && flag == true) {
			// Cancelling first keeps only one repeating Spawn schedule active.
			CancelInvoke();
			// The interval gets shorter at each step, 2.7, then 2.4, then 2.1 seconds.
			spawnTime = 2.7f;
			spawnDelay = 2.5f;
			initInvoke(spawnDelay,spawnTime);
			flag = false;
		}

		if (count == 10 && flag == false) {
			CancelInvoke();
			spawnTime = 2.4f;
			spawnDelay = 2.5f;
			initInvoke(spawnDelay,spawnTime);
			flag = true;
		}

		if (count == 15 && flag == true) {
			CancelInvoke();
			spawnTime = 2.1f;
			spawnDelay = 2.6f;
			initInvoke(spawnDelay,spawnTime);
			flag = false;
		}
	}

	void initInvoke(float spD,float spT){
		// The schedule uses the spawnDelay and spawnTime fields, which the Update branches set
		// before they call this.
		InvokeRepeating ("Spawn", spawnDelay, spawnTime);
	}


	void Spawn(){
		GameObject obj = objectPooling.current.GetPooledObject();
		// When the pool hands out nothing, this tick is skipped and the repeating schedule keeps
		// running.
		if(obj == null) {
			return;
		}
		obj.transform.position 		= transform.position;
		obj.transform.rotation 		= transform.rotation;
		// GetPooledObject has already activated the object; it is placed at the spawner's position
		// and rotation.
		obj.SetActive(true);
	}

}
