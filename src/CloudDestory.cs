/*
 * Deactivates its object destoryTime seconds after each enable, and disabling it earlier cancels
 * the pending call.
 */
using UnityEngine;

public class CloudDestory : MonoBehaviour
{
    public float destoryTime;
    void OnEnable ()
    {
        Invoke ("Destroy1", destoryTime);
    }

    void Destroy1 ()
    {
        gameObject.SetActive (false);
    }

    void OnDisable ()
    {
        CancelInvoke ();
    }
}
