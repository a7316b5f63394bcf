/*
 * Orbits a set of child "Fire" transforms around a center point each frame. Awake finds the center
 * and the fire list among the children when they are not set in the inspector, and records each
 * fire's starting local position. OnEnable puts every fire back at that position and reactivates
 * it, so each enable starts the orbit afresh. Update then rotates the fires unless the current
 * scene is paused.
 */
using UnityEngine;
using System.Collections.Generic;

public class GhostFire : MonoBehaviour {

    public float Radius;
    public float Speed;
    public Transform Center;
    public List<Transform> FireList = new List<Transform>();
    public bool Clockwise = true;
    public float BeginRotatePosX;

    /// <summary>
    /// Start positions captured in Awake, kept index for index with FireList; OnEnable relies on
    /// both lists having the same length.
    /// </summary>
    private List<Vector3> FirePosList_ = new List<Vector3>();

    void Awake()
    {
        if (Center == null)
        {
            Center = transform.Find("Center");
            if (Center == null)
            {
                Debugger.LogError("鬼火配置出错");
            }
        }

        // Collects fires only when the inspector list is empty, taking children named exactly
        // "Fire" in hierarchy order.
        if (FireList.Count <= 0)
        {
            int SumOfChild = transform.childCount;
            for (int i = 0;i < SumOfChild;++i)
            {
                Transform temp = transform.GetChild(i);
                if (temp.name.Equals("Fire"))
                {
                    FireList.Add(temp);
                }
            }
        }

        FirePosList_.Clear();
        // Walks backwards so removing a null entry does not skip the next one; each start position
        // is put at the front, so the positions keep the list's order.
        for (int i = FireList.Count - 1; i >= 0; --i)
        {
            if (FireList == null || FireList[i] == null)
            {
                Debugger.LogError(transform.parent.name);
                FireList.Remove(FireList[i]);
            }
            else
            {
                FirePosList_.Insert(0, FireList[i].localPosition);
            }
        }
    }

    void OnEnable()
    {
        for (int i = 0; i < FireList.Count; ++i)
        {
            FireList[i].localPosition = FirePosList_[i];
            FireList[i].gameObject.SetActive(true);
        }
    }

	void Update () {
        if (GameModeManager.CurrScene.Paused)
        {
            return;
        }
        for (int i = 0;i < FireList.Count; ++i)
        {
            // Clockwise flips the axis to -Z, so the same positive angle turns the other way; the
            // angle is Speed degrees per second times the frame time.
            FireList[i].RotateAround(Center.position, (Clockwise?-1:1) * Vector3.forward, Speed * Time.deltaTime);
            // RotateAround also turns the object itself, so its local rotation is cleared after
            // each step; only the position orbits.
            FireList[i].localEulerAngles = Vector3.zero;
        }
	}
}
