/*
 * Plays an upgrade particle on each OnPlayUpGrade event. It alternates between two systems through
 * a queue: the front one plays and moves to the back.
 */
using System.Collections.Generic;

using UnityEngine;

public class Upgrade : MonoBehaviour
{
    Queue<ParticleSystem> ParticleQueue_ = new Queue<ParticleSystem>();

    void Awake()
    {
        ParticleQueue_.Enqueue(transform.Find("Upgrade").GetComponent<ParticleSystem>());
        ParticleQueue_.Enqueue(transform.Find("Upgrade_2").GetComponent<ParticleSystem>());

        EventDispatcher.RegEventListener(GameEvent.ViewEvent.OnPlayUpGrade, PlayParticle);
    }

    void PlayParticle()
    {
        var particle = ParticleQueue_.Dequeue();
        particle.Play();
        ParticleQueue_.Enqueue(particle);
    }
}
