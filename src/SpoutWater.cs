/*
 * Switches a water spout from short to tall emission once its world x reaches BeginSpoutPosX,
 * turning the matching colliders on and off. OnEnable and OnDisable both go back to the short
 * spout, so a reused object starts short. SetEmission turns one particle emitter and its colliders
 * on and the other set off.
 */
using UnityEngine;

public class SpoutWater : MonoBehaviour {

    public float BeginSpoutPosX;
    public ParticleSystem ShortSpout;
    public ParticleSystem TallSpout;
    public BoxCollider2D MiddleCollider;
    public BoxCollider2D ShortCollider;
    public BoxCollider2D TallCollider;

    /// <summary>
    /// Delay before the tall collider turns on, scaled by the scene speed multiplier.
    /// </summary>
    private const float k_TallHitBoxBlackTime = 0.53f;

    private ParticleSystem.EmissionModule EmissionTemp_;
    private bool Changed_;
    private ESpoutType SpoutType_;

    enum ESpoutType
    {
        Short,
        Tall
    }

    void OnEnable()
    {
        Changed_ = false;
        TallCollider.gameObject.SetActive(true);
        ShortCollider.gameObject.SetActive(true);
        SetEmission(ESpoutType.Short);
    }

    void Update()
    {
        // Changed_ makes the switch happen once per enable, even though x stays past the
        // threshold.
        if (transform.position.x <= BeginSpoutPosX && !Changed_)
        {
            Changed_ = true;
            ChangeToTallSpout();
        }
        else
        {
            // While the spout is short, the tall and middle colliders are held off every frame.
            if (SpoutType_ != ESpoutType.Tall)
            {
                TallCollider.enabled = false;
                MiddleCollider.enabled = false;
            }
        }
    }

    private void ChangeToTallSpout()
    {
        SetEmission(ESpoutType.Tall);
    }

    void OnDisable()
    {
        Changed_ = false;
        SetEmission(ESpoutType.Short);
    }

    private void SetEmission(ESpoutType spoutType)
    {
        bool state = true;
        SpoutType_ = spoutType;
        switch (spoutType)
        {
            case ESpoutType.Short:
                // EmissionModule is a struct view of the particle system, so setting enabled
                // through this copy still changes the system.
                EmissionTemp_ = ShortSpout.emission;
                EmissionTemp_.enabled = state;
                ShortCollider.enabled = state;

                EmissionTemp_ = TallSpout.emission;
                EmissionTemp_.enabled = !state;
                TallCollider.enabled = !state;
                MiddleCollider.enabled = !state;
                break;
            case ESpoutType.Tall:
                EmissionTemp_ = TallSpout.emission;
          
                EmissionTemp_.enabled = state;
                MiddleCollider.enabled = state;
                // The middle collider turns on at once and the tall one after the delay; with a
                // multiplier of 1.5 the delay is 0.53 × 1.5 = 0.795.
                StartCoroutine(FunctionLibrary.CallWithDelay(() => 
                {
                    TallCollider.enabled = state;
                }, k_TallHitBoxBlackTime * GameModeManager.CurrScene.SpeedMultiplier));
        
                EmissionTemp_ = ShortSpout.emission;
                EmissionTemp_.enabled = !state;
                ShortCollider.enabled = !state;
                break;
        }
    }
}
