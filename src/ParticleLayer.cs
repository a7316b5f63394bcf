/*
 * Pools particle effect objects by kind and moves the active ones left along with the scene. Awake
 * registers the static instance and finds one root transform per kind. Start loads each kind's
 * prefab through AssetManager and fills each kind's free list with the children already under that
 * root. Each Play method takes a free object from its kind's list, creating one from the prefab
 * under that root when the list is empty, then places and activates it. AddParticle puts an object
 * back in its kind's list. Inactive_ and ActiveElements_ track objects across all kinds, and Reset
 * turns every active one off.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class ParticleLayer : MonoBehaviour {

    private GameObject CoinPrefab_;
    private GameObject ExplosionPrefab_;
    private GameObject RuneStonePrefab_;
    private GameObject JusticePrefab_;
    private GameObject EvilPrefab_;
    private GameObject BigGoldPrefab_;
    private GameObject CoinDoublePrefab_;

    public float startingSpeed ;
    /// <summary>
    /// Every effect currently shown, whatever its kind; Update moves these and Reset turns them
    /// off.
    /// </summary>
    private List<GameObject> ActiveElements_ ;
    private List<GameObject> Inactive_ ;

    /// <summary>
    /// Free list for each kind, used as a stack: the Play methods take from the end.
    /// </summary>
    private List<GameObject> CoinList_ = new List<GameObject>();
    private List<GameObject> ExplosionList_ = new List<GameObject>();
    private List<GameObject> RuneStoneList_ = new List<GameObject>();
    private List<GameObject> JusticeList_ = new List<GameObject>();
    private List<GameObject> EvilList_ = new List<GameObject>();
    private List<GameObject> BigGoldList_ = new List<GameObject>();
    private List<GameObject> CoinDoubleList_ = new List<GameObject>();

    private Transform CoinRoot_;
    private Transform ExplosionRoot_;
    private Transform RuneStoneRoot_;
    private Transform JusticeRoot_;
    private Transform EvilRoot_;
    private Transform BigGoldRoot_;
    private Transform CoinDoubleRoot_;

    /// <summary>
    /// Assigned in Awake, so other code can use it only after this component has awoken; a later
    /// instance replaces it.
    /// </summary>
    public static ParticleLayer Instance
    {
        get;
        private set;
    }

    void Awake()
    {
        Instance = this ;
        CoinRoot_ = transform.Find("Coin");
        ExplosionRoot_ = transform.Find("Explosion");
        RuneStoneRoot_ = transform.Find("RuneStone");
        JusticeRoot_ = transform.Find("Justice");
        EvilRoot_ = transform.Find("Evil");
        BigGoldRoot_ = transform.Find("BigGold");
        // Start reads childCount from each of these roots, so all seven named children must exist
        // under this object.
        CoinDoubleRoot_ = transform.Find("CoinDouble");
    }

    // Use this for initialization
    void Start()
    {
        CoinPrefab_ = AssetManager.Instance.GetAsset<GameObject>(EAssetType.Effect, "CoinParticle");
        ExplosionPrefab_ = AssetManager.Instance.GetAsset<GameObject>(EAssetType.Effect, "ExplosionParticle");
        RuneStonePrefab_ = AssetManager.Instance.GetAsset<GameObject>(EAssetType.Effect, "CoinParticle2");
        JusticePrefab_ = AssetManager.Instance.GetAsset<GameObject>(EAssetType.Effect, "Elf_collect");
        // Evil loads the same asset name as Coin, so the two share one prefab but keep separate
        // pools and roots.
        EvilPrefab_ = AssetManager.Instance.GetAsset<GameObject>(EAssetType.Effect, "CoinParticle");
        BigGoldPrefab_ = AssetManager.Instance.GetAsset<GameObject>(EAssetType.Effect, "BigGold");
        CoinDoublePrefab_ = AssetManager.Instance.GetAsset<GameObject>(EAssetType.Effect, "DoubleScore");
        // These lists exist only once Start has run, and Update and the Play methods use them.
        ActiveElements_ = new List<GameObject>();
        Inactive_ = new List<GameObject>();

        int SumOfChild = CoinRoot_.childCount;
        GameObject temp;
        // The children already under each root become the prewarmed pool and are entered both in
        // the kind list and in Inactive_.
        for (int i = 0; i < SumOfChild; i++)
        {
            temp = CoinRoot_.GetChild(i).gameObject;
            Inactive_.Add(temp);
            CoinList_.Add(temp);
        }

        SumOfChild = ExplosionRoot_.childCount;
        for (int i = 0; i < SumOfChild; i++)
        {
            temp = ExplosionRoot_.GetChild(i).gameObject;
            Inactive_.Add(temp);
            ExplosionList_.Add(temp);
        }

        SumOfChild = RuneStoneRoot_.childCount;
        for (int i = 0; i < SumOfChild; i++)
        {
            temp = RuneStoneRoot_.GetChild(i).gameObject;
            Inactive_.Add(temp);
            RuneStoneList_.Add(temp);
        }

        SumOfChild = JusticeRoot_.childCount;
        for (int i = 0; i < SumOfChild; i++)
        {
            temp = JusticeRoot_.GetChild(i).gameObject;
            Inactive_.Add(temp);
            JusticeList_.Add(temp);
        }

        SumOfChild = EvilRoot_.childCount;
        for (int i = 0; i < SumOfChild; i++)
        {
            temp = EvilRoot_.GetChild(i).gameObject;
            Inactive_.Add(temp);
            EvilList_.Add(temp);
        }

        SumOfChild = BigGoldRoot_.childCount;
        for (int i = 0; i < SumOfChild; i++)
        {
            temp = BigGoldRoot_.GetChild(i).gameObject;
            Inactive_.Add(temp);
            BigGoldList_.Add(temp);
        }

        SumOfChild = CoinDoubleRoot_.childCount;
        for (int i = 0; i < SumOfChild; i++)
        {
            temp = CoinDoubleRoot_.GetChild(i).gameObject;
            Inactive_.Add(temp);
            CoinDoubleList_.Add(temp);
        }
    }

    // Update is called once per frame
    void Update()
    {
        for (int i = 0; i < ActiveElements_.Count; ++i)
        {
            // Active effects drift left in world space at 2.5 units per second times the speed
            // multiplier; with a multiplier of 2 at 60 fps that is about 0.083 units per frame.
            ActiveElements_[i].transform.position -= Vector3.right * 2.5f * GameModeManager.CurrScene.SpeedMultiplier * Time.deltaTime;
        }
    }

    /// <summary>
    /// Places the object, shows it and moves it from inactive to active tracking; pos is a Vector2,
    /// so the world z becomes 0.
    /// </summary>
    void AddElement(ref GameObject item, ref Vector2 pos, bool isCoin)
    {
        item.transform.position = pos;
        item.SetActive(true);
        Inactive_.Remove(item);
        ActiveElements_.Add(item);
    }

    /// <summary>
    /// The new object goes into Inactive_ here; the caller pushes it onto the kind list and pops it
    /// straight off again, so it becomes active at once.
    /// </summary>
    GameObject SpawnNewParticle(Transform parent, GameObject prefab)
    {
        GameObject temp = Instantiate<GameObject>(prefab);
        temp.transform.SetParent(parent);
        Inactive_.Add(temp);
        return temp;
    }

    /// <summary>
    /// Returns an effect to its kind's pool and moves it from active to inactive tracking. It does
    /// not call SetActive(false). A type outside these cases still moves to inactive tracking but
    /// joins no kind list.
    /// </summary>
    public void AddParticle(EParticleType type, GameObject go)
    {
        switch (type) {
            case EParticleType.Coin:
                CoinList_.Add(go);
                break;
            case EParticleType.Explosion:
                ExplosionList_.Add(go);
                break;
            case EParticleType.RuneStone:
                RuneStoneList_.Add(go);
                break;
            case EParticleType.JuticeGroup:
                JusticeList_.Add(go);
                break;
            case EParticleType.EvilGroup:
                EvilList_.Add(go);
                break;
            case EParticleType.BigGold:
                BigGoldList_.Add(go);
                break;
            case EParticleType.CoinDouble:
                CoinDoubleList_.Add(go);
                break;
        }
        Inactive_.Add(go);
        ActiveElements_.Remove(go);
    }

    public void StartGenerating()
    {
    }

    /// <summary>
    /// The pool grows on demand: when it is empty, one new object is created and pushed, so the pop
    /// that follows always finds an object. The ref parameter is only read.
    /// </summary>
    public void PlayExplosion(ref Vector2 position)
    {
        GameObject temp;
        if (ExplosionList_.Count <= 0)
        {
            temp = SpawnNewParticle(ExplosionRoot_, ExplosionPrefab_);
            ExplosionList_.Add(temp);
        }
        temp = ExplosionList_[ExplosionList_.Count - 1];
        ExplosionList_.RemoveAt(ExplosionList_.Count - 1);
        AddElement(ref temp, ref position, false);
    }

    public void PlayCoinParticle(ref Vector2 position)
    {
        GameObject temp;
        if (CoinList_.Count <= 0)
        {
            temp = SpawnNewParticle(CoinRoot_, CoinPrefab_);
            CoinList_.Add(temp);
        }
        temp = CoinList_[CoinList_.Count - 1];
        CoinList_.RemoveAt(CoinList_.Count - 1);
        AddElement(ref temp, ref position, false);
    }

    /// <summary>
    /// Same pop-or-create pattern as PlayExplosion, using the RuneStone pool, root and prefab.
    /// </summary>
    public void PlayStoneParticle(ref Vector2 position)
    {
        GameObject temp;
        if (RuneStoneList_.Count <= 0)
        {
            temp = SpawnNewParticle(RuneStoneRoot_, RuneStonePrefab_);
            RuneStoneList_.Add(temp);
        }
        temp = RuneStoneList_[RuneStoneList_.Count - 1];
        RuneStoneList_.RemoveAt(RuneStoneList_.Count - 1);
        AddElement(ref temp, ref position, false);
    }

    public void PlayJusticeParticle(ref Vector2 position)
    {
        GameObject temp;
        if (JusticeList_.Count <= 0)
        {
            temp = SpawnNewParticle(JusticeRoot_, JusticePrefab_);
            JusticeList_.Add(temp);
        }
        temp = JusticeList_[JusticeList_.Count - 1];
        JusticeList_.RemoveAt(JusticeList_.Count - 1);
        AddElement(ref temp, ref position, false);
    }

    public void PlayEvilParticle(ref Vector2 position)
    {
        GameObject temp;
        if (EvilList_.Count <= 0)
        {
            temp = SpawnNewParticle(EvilRoot_, EvilPrefab_);
            EvilList_.Add(temp);
        }
        temp = EvilList_[EvilList_.Count - 1];
        EvilList_.RemoveAt(EvilList_.Count - 1);
        AddElement(ref temp, ref position, false);
    }

    public void PlayBigGoldParticle(ref Vector2 position)
    {
        GameObject temp;
        if (BigGoldList_.Count <= 0)
        {
            temp = SpawnNewParticle(BigGoldRoot_, BigGoldPrefab_);
            BigGoldList_.Add(temp);
        }
        temp = BigGoldList_[BigGoldList_.Count - 1];
        BigGoldList_.RemoveAt(BigGoldList_.Count - 1);
        AddElement(ref temp, ref position, false);
    }

    public void PlayCoinDoubleParticle(ref Vector2 position)
    {
        GameObject temp;
        if (CoinDoubleList_.Count <= 0)
        {
            temp = SpawnNewParticle(CoinDoubleRoot_, CoinDoublePrefab_);
            CoinDoubleList_.Add(temp);
        }
        temp = CoinDoubleList_[CoinDoubleList_.Count - 1];
        CoinDoubleList_.RemoveAt(CoinDoubleList_.Count - 1);
        AddElement(ref temp, ref position, false);
    }

    public void Reset()
    {
        // Stops only the coroutines started on this component.
        StopAllCoroutines();
        for (int i = 0; i < ActiveElements_.Count; ++i)
        {
            // Moves each effect to x = -12 while keeping its y, then hides it.
            ActiveElements_[i].transform.position = Vector3.left * 12f + Vector3.up * ActiveElements_[i].transform.position.y;
            ActiveElements_[i].SetActive(false);
            // Objects handled here go into Inactive_ only; the Play methods draw from the kind
            // lists, so these objects reach those lists again only through AddParticle.
            Inactive_.Add(ActiveElements_[i]);
        }
        ActiveElements_.Clear();
    }

    public void SetPauseState(bool state)
    {

    }
}
