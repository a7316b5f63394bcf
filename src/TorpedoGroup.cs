/*
 * Counts down as each child torpedo passes. When all have passed, it reports the group as passed
 * and refills the count so the group can be reused.
 */
using System.Collections.Generic;
public class TorpedoGroup : BaseDynamicGroup
{
    private int Count_;
    private List<Torpedoes> Torpedoes_ = new List<Torpedoes>();
    private void Awake()
    {
        GetComponentsInChildren(Torpedoes_);
        for (int i = 0; i < Torpedoes_.Count; i++)
        {
            // Children are collected once in Awake, so torpedoes added later are neither wired up
            // nor counted.
            Torpedoes_[i].OnPassed = OnTorpedoPassed;
        }

        Count_ = Torpedoes_.Count;
    }

    public void OnTorpedoPassed()
    {
        Count_--;
        if (Count_ == 0)
        {
            OnPassed(transform);
            Count_ = Torpedoes_.Count;
        }
    }
}
