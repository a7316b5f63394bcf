/*
 * On left-button release, casts a ray from EffectCamera up to 30 units and spawns EffectPrefab at
 * the hit point under this object; Close also stops spawning.
 */
using UnityEngine;

public class FingerEffect : MonoBehaviour
{
    public static FingerEffect Instance;

    public Camera EffectCamera;

    public GameObject EffectPrefab;

    public void Close()
    {
        this.gameObject.SetActive(false);
    }

    public void Open()
    {
        this.gameObject.SetActive(true);
    }

    void Awake()
    {
        Instance = this;
    }

	void Update () {
        if (Input.GetMouseButtonUp(0))
        {
            Ray ray = EffectCamera.ScreenPointToRay(Input.mousePosition);
            RaycastHit hit;
            if (Physics.Raycast(ray, out hit, 30f))
            {
                GameObject effect = Object.Instantiate<GameObject>(EffectPrefab);
                effect.transform.position = hit.point;
                // True keeps the world hit position while parenting, so Close hides spawned
                // effects too.
                effect.transform.SetParent(transform, true);
            }
        }
	}
}
