/*
 * Activates a random number of child Torpedo objects when enabled and raises OnPassed after each
 * of them has reported passing.
 */
using UnityEngine;
using System.Collections.Generic;

public class Torpedoes : MonoBehaviour {

    [Range(-3f, 3f)]
    public float MinPosY;

    [Range(-3f, 3f)]
    public float MaxPosY;

    public int MinTorpedoes;
    public int MaxTorpedoes;
    public bool IsRandom;
    private List<Torpedo> AllElements_ = new List<Torpedo>();

    public System.Action OnPassed;

    private int Count_;

    void Awake()
    {
        int SumOfChild = transform.childCount;
        for (int i = 0; i < SumOfChild; ++i)
        {
            Torpedo tor = transform.GetChild(i).GetComponent<Torpedo>();
            if (tor != null)
            {
                AllElements_.Add(tor);
                // Each torpedo reports back to this group, which counts the passes down.
                tor.OnPassed = OnTorpedoPassed;
                tor.gameObject.SetActive(false);
            }
        }
    }

    void OnEnable()
    {
        // Integer Random.Range excludes its upper bound, hence the +1: Min 2 and Max 4 give 2, 3
        // or 4. The first num children are used, so MaxTorpedoes must not exceed the child count.
        int num = Random.Range(MinTorpedoes, MaxTorpedoes + 1);
        Count_ = num;
        // With IsRandom false every torpedo gets y = 0; otherwise each draws its own y between
        // MinPosY and MaxPosY.
        float posY = 0;
        for (int i = 0; i < num; ++i)
        {
            Torpedo temp = AllElements_[i];
            if (IsRandom)
            {
                posY = Random.Range(MinPosY, MaxPosY);
            }
            temp.gameObject.SetActive(true);
            temp.Active(posY, IsRandom);
        }
    }

    public void OnTorpedoPassed()
    {
        Count_--;
        // OnPassed is called when the count reaches exactly zero and must be set by then; if zero
        // torpedoes were activated, it is never called.
        if (Count_ == 0) 
        {
            OnPassed();
        }
    }
}
