/*
 * Starts an Animator after a random delay of up to two seconds each time the object is enabled, so
 * copies do not animate in step. Disabling cancels the pending start and stops the Animator again.
 */
using UnityEngine;

public class PlayAnimRandom : MonoBehaviour
{
    [System.NonSerialized]
    public Animator Anim;

    void Awake()
    {
        if (this.Anim == null)
            Anim = GetComponent<Animator>();

        if (this.Anim != null)
            Anim.enabled = false;
    }

    void OnEnable()
    {
        if (this.Anim != null)
            Invoke("Play", Random.Range(0f, 2f));
    }

    void OnDisable()
    {
        this.CancelInvoke();

        if (this.Anim != null)
            Anim.enabled = false;
    }

    void Play()
    {
        this.Anim.enabled = true;
    }
}
