/*
 * Acts as a magnet around the player. While its trigger collider is on, each object tagged Coin
 * that enters is handed to the current scene by its parent and pulled toward the owner over a few
 * physics steps. SetCollider switches the collider and the child "Magnetic" effect together, and
 * SetOwner must be called before a coin arrives.
 */
using System.Collections;
using UnityEngine;

public class PlayerAdsorbCoin : MonoBehaviour
{
    private BoxCollider2D MyCollider_;
    private Transform Owner_;
    private GameObject EffectObj_;
    public float AutoAdsorbCoinSpeed = 2f;
    private float AutoAdsorbDelay = 0.4f;

    // Use this for initialization
    void Awake()
    {
        MyCollider_ = GetComponent<BoxCollider2D>();
        EffectObj_ = transform.FindChild("Magnetic").gameObject;
        EffectObj_.SetActive(false);
    }

    public void SetOwner(Transform owner)
    {
        Owner_ = owner;
    }

    public void SetCollider(bool b)
    {
        MyCollider_.enabled = b;

        if (MyCollider_.enabled)
        {
            EffectObj_.SetActive(true);
        }
        else
        {
            EffectObj_.SetActive(false);
        }
    }

    public bool GetCollider()
    {
        return MyCollider_.enabled;
    }

    public void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.CompareTag("Coin"))
        {
            GameModeManager.CurrScene.AddDisorganizedGroup(collision.transform.parent);
            StartCoroutine(PlayAdsorbEffect(collision.transform));
        }
    }

    IEnumerator PlayAdsorbEffect(Transform tran)
    {
        if (tran == null)
        {
            yield return null;
        }

        float timer = 0;
        // The distance is taken once, so every step moves the same length: with dist 3, speed 2
        // and a 0.02 s fixed step, 0.12 units.
        float dist = (Owner_.position - tran.position).magnitude;

        // The pull ends after 0.4 s of steps (20 at 0.02 s) or once the vertical gap is 0.05 or
        // less; a coin deactivated meanwhile stays where it is.
        while (Mathf.Abs(Owner_.position.y - tran.position.y) > 0.05f && timer < AutoAdsorbDelay)
        {
            if (!tran.gameObject.activeInHierarchy)
                yield break;

            Vector3 dir = (Owner_.position - tran.position).normalized;
            tran.position += dist * dir * AutoAdsorbCoinSpeed * Time.fixedDeltaTime;

            yield return new WaitForFixedUpdate();

            timer += Time.fixedDeltaTime;
        }

        tran.position = Owner_.position;
    }
}
