/*
 * Keeps a fixed set of inactive instances, made from randomly chosen prefabs, and activates them
 * on request. current gives other scripts one shared instance. count is the number of objects
 * handed out, which Spawner uses for its difficulty steps.
 */
using UnityEngine;
using System.Collections.Generic;

public class objectPooling : MonoBehaviour {

	public static objectPooling  current;
	public GameObject[]  pooledObject;
	public int pooledAmount = 20;
	public int count;

	List<GameObject> pooledObjects;
	int index;
	
	void Awake(){
		// If more than one pool exists, current points to whichever one ran Awake last.
		current = this;
	}

	void Start () {
		pooledObjects = new List<GameObject>();
		for (int i = 0; i < pooledAmount; i++) {
			// pooledObject must not be empty, or the indexing throws.
			int index = Random.Range(0,pooledObject.Length);
			GameObject obj = (GameObject)Instantiate(pooledObject[index]);
			obj.SetActive(false);
			pooledObjects.Add(obj);
		}
	}

	public GameObject GetPooledObject(){
		for (int i = 0; i < pooledObjects.Count; i++) { 
			// The loop makes Count random draws, and indexes can repeat. The first inactive draw
			// is activated, counted and returned; if every draw hits an active object, the method
			// returns null.
			index = Random.Range(0,pooledObjects.Count);
			if(!pooledObjects[index].activeSelf){
				pooledObjects[index].SetActive(true);
				count++;
				return pooledObjects[index];
			}
		}
		return null;
	}
}
