/*
 * Shows the first pooled inactive element and moves it to the active list, unless spawning is off
 * or the pool is empty.
 */
using UnityEngine;

public class ForestLayer : MovingLayer
{
    public override void SpawnElement()
    {
        if (!CanSpawn_)
            return;

        if (InactiveElements.Count <= 0)
            return;

        Transform element = InactiveElements[0];
        element.gameObject.SetActive(true);

        InactiveElements.Remove(element);
        ActiveElements.Add(element);
    }
}
