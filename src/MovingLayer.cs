using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Base for the scrolling layers (obstacles, runes, big gold, foreground): a pool of elements
/// taken from container's children that move left at startingSpeed times the scene speed, go back
/// to the pool past resetAt, and are spawned again every spawningRate seconds.
/// </summary>
public abstract class MovingLayer : BaseMonoBehaviour
{
    public Transform container;
    public float startingSpeed = 1f;
    public float startAt = 7f;
    public float resetAt = -7f;
    public float spawningRate = 1f;
    public float delayBeforeFirst = 0f;
    public bool childCheck = false;

    [System.NonSerialized]
    public List<Transform> ActiveElements = new List<Transform>();
    [System.NonSerialized]
    public List<Transform> InactiveElements = new List<Transform>();

    [System.NonSerialized]
    public bool Paused_ = false;
    protected bool CanSpawn_ = true;
    protected bool CanCalcSpawn = false;
    protected float Timer = 0f;
    protected bool RemoveLast = false;
    protected float SpeedMultiplier = 1f;

    private bool WasEnabled_ = false;

    /// <summary>
    /// A layer switched on again (a dungeon scene kept hidden between visits) rebuilds the pool
    /// and tables that switching it off cleared.
    /// </summary>
    protected virtual void OnEnable()
    {
        if (WasEnabled_)
        {
            Enable();
        }
        WasEnabled_ = true;
    }

    /// <summary>
    /// Fills the pool with container's children; they wait inactive until spawned.
    /// </summary>
    public override void Enable()
    {
        ActiveElements = new List<Transform>();
        InactiveElements = new List<Transform>();
        for (int i = 0; i < container.childCount; i++)
        {
            Transform element = container.GetChild(i);
            element.gameObject.SetActive(false);
            InactiveElements.Add(element);
        }
    }

    public virtual void UpdatePerFrame()
    {
        if (Paused_) return;

        SpeedMultiplier = GameModeManager.CurrScene.SpeedMultiplier;
        for (int i = 0; i < ActiveElements.Count; i++)
        {
            Transform element = ActiveElements[i];
            element.position -= Vector3.right * startingSpeed * SpeedMultiplier * Time.deltaTime;
            if (element.position.x < resetAt)
            {
                RemoveLast = true;
            }
        }

        if (RemoveLast)
        {
            RemoveLast = false;
            RemoveElement(ActiveElements[0]);
        }

        if (CanCalcSpawn)
        {
            if (Timer >= spawningRate)
            {
                SpawnElement();
                Timer = 0f;
            }
            else
            {
                Timer += Time.deltaTime;
            }
        }
    }

    public abstract void SpawnElement();

    public virtual void EnableSpawning(bool newState)
    {
        CanSpawn_ = newState;
    }

    public bool GetSpawn()
    {
        return CanSpawn_;
    }

    public virtual void SetPauseState(bool newState)
    {
        Paused_ = newState;
    }

    /// <summary>
    /// The first element comes delayBeforeFirst seconds after this call, then the spawn timer
    /// runs.
    /// </summary>
    public virtual void StartGenerating()
    {
        StartCoroutine(DoStartGenerating());
    }

    IEnumerator DoStartGenerating()
    {
        yield return new WaitForSeconds(delayBeforeFirst);
        SpawnElement();
        Timer = 0f;
        CanCalcSpawn = true;
    }

    /// <summary>
    /// Every active element goes back to the pool and spawning waits for StartGenerating again.
    /// </summary>
    public override void Reset()
    {
        while (ActiveElements.Count > 0)
        {
            RemoveElement(ActiveElements[0]);
        }
        Timer = 0f;
        RemoveLast = false;
        CanCalcSpawn = false;
    }

    public override void Active()
    {
        StartGenerating();
    }

    /// <summary>
    /// Puts the element back in the pool at startAt, inactive; with childCheck its children are
    /// switched on again for the next spawn.
    /// </summary>
    public virtual void RemoveElement(Transform element)
    {
        ActiveElements.Remove(element);
        element.position = new Vector3(startAt, element.position.y, element.position.z);
        element.gameObject.SetActive(false);
        InactiveElements.Add(element);
        if (childCheck)
        {
            EnableChild(element);
        }
    }

    protected virtual void EnableChild(Transform element)
    {
        for (int i = 0; i < element.childCount; i++)
        {
            element.GetChild(i).gameObject.SetActive(true);
        }
    }

    public virtual void AddDisorganizedGroup(Transform group)
    {
    }
}
