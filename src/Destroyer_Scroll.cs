/*
 * Each frame pulls the object toward a point 100 units above it, so it keeps rising at a pace set
 * by smoothFactor.
 */
using UnityEngine;

public class Destroyer_Scroll : MonoBehaviour
{

    public Vector3 targetPosition;
    public float smoothFactor;

    GameObject spawner;
    float speedUp = 0.000002f;

    void Start()
    {
        spawner = GameObject.Find("Cloud Spawner");
        targetPosition.x = transform.position.x;
    }
    void Update()
    {
        int count = spawner.GetComponent<objectPooling>().count;
        // Counts 0, 5, 10 and 15 qualify, and smoothFactor grows by 0.000002 on every such frame.
        if (Time.deltaTime != 0 && count % 5 == 0 && count <= 19)
        {
            smoothFactor = smoothFactor + speedUp;
        }
        float interpolation = (1 - Mathf.Exp(-20 * Time.deltaTime)) * smoothFactor;
        targetPosition.y = transform.position.y + 100;
        transform.position = Vector3.Lerp(transform.position, targetPosition, interpolation);
        
    }


}
