/*
 * Makes a pooled cloud bob between two heights once the spawner's pool count reaches 5, with a
 * random starting direction and a randomized speed.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
public class CloudHorizontal : MonoBehaviour
{
    public Vector3 pointA;
    public Vector3 pointB;
    
    private Vector3 startPoint;
    public Vector3 pos;
    bool act = false;
    bool up = false;
    float rand;
    public  float speed = 1f;
    int coroutRand;
    objectPooling pool;

    public float diagonal;

    void Start()
    {
        pointA = transform.position;
        pointB.y = gameObject.transform.position.y;
        rand = Random.value;
        // Random.value is in [0,1], so speed grows by up to 1 over its inspector value.
        speed += rand;
    }
    private void Update()
    {   

        // up is set only in OnEnable and cleared here, so the movement coroutine starts at most
        // once per enable.
        if (up == true && pool.count >= 5)
        {
            pointA.y = gameObject.transform.position.y;
            pointB.y = gameObject.transform.position.y + diagonal ;
            up = false;
            StartCoroutine(Move(gameObject.transform, pointA, pointB));
        }
    }

    private void OnEnable()
    {
        // The pool is looked up by the object name Cloud Spawner on every enable.
        pool = GameObject.Find("Cloud Spawner").GetComponent<objectPooling>();
        if (pool.count >= 5)
        {
                act = true;
                up = true;
        }

    }

    IEnumerator Move(Transform thisTransform, Vector3 a, Vector3 b)
    {
        // With int bounds Random.Range excludes 2, so the direction is 0 or 1.
        coroutRand = Random.Range(0, 2);
        if (coroutRand == 0)
        {
            while (act == true)
            {
                yield return StartCoroutine(MoveObject(gameObject.transform, a, b, 3f));
                yield return StartCoroutine(MoveObject(gameObject.transform, b, a, 3f));
                
            }
        }
        else if (coroutRand == 1)
        {
            while (act == true)
            {
                yield return StartCoroutine(MoveObject(gameObject.transform, b, a, 3f));
                yield return StartCoroutine(MoveObject(gameObject.transform, a, b, 3f));
               
            }
        }
    }
    

    IEnumerator MoveObject(Transform thisTransform, Vector3 startPos, Vector3 endPos, float time)
    {
        float i = 0.0f;
        // Each leg lasts about speed seconds: with speed 1.5, rate is 0.667 per second and i
        // reaches 1 after 1.5 s.
        float rate = 1.0f / speed;
        while (i < 1.0f)
        {
            i += Time.deltaTime * rate;
            // Lerp clamps i to 1, so the last step lands on endPos even if i overshoots.
            thisTransform.position = Vector3.Lerp(startPos, endPos, i);
            yield return null;
        }
    }

    private void OnDisable()
    {
    }
}
