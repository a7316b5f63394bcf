/*
 * Controls two star particle systems found under this object. PlayStars activates and plays both,
 * and OverPlayer stops and deactivates both.
 */
using UnityEngine;
public class UIParticle : MonoBehaviour
{
    public static UIParticle Instance;
    ParticleSystem stars1_;
    ParticleSystem stars2_;
    void Awake()
    {
        // Points at the most recently awakened instance.
        Instance = this;
        stars1_ = this.transform.Find("stars1").GetComponent<ParticleSystem>();
        stars2_ = this.transform.Find("stars2").GetComponent<ParticleSystem>();
    }

    public void PlayStars()
    {
        stars1_.gameObject.SetActive(true);
        stars2_.gameObject.SetActive(true);
        stars1_.Play();
        stars2_.Play();
    }

    public void OverPlayer()
    {
        stars1_.Stop();
        stars2_.Stop();
        stars1_.gameObject.SetActive(false);
        stars2_.gameObject.SetActive(false);
    }
}
