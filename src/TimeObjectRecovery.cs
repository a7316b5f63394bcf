/*
 * Destroys its own GameObject TimeOut seconds after each enable.
 */
using UnityEngine;

public class TimeObjectRecovery : MonoBehaviour {

    public float TimeOut = 1f;

    public void OnEnable()
    {
        Invoke("RecoveryNow", TimeOut);
    }

    void RecoveryNow()
    {
        Destroy(this.gameObject);
    }
}
