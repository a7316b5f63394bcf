using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The Unity player's part: the first scene's root objects with the game's components on them,
/// and the inspector values and prefab components that the missing scene art would carry.
/// Everything else the game finds or makes by itself.
/// </summary>
public static class GameScene
{
    public static void Build()
    {
        // Prefabs whose art is missing still carry their scripts.
        foreach (var background in new[] { "MultiBg", "SingleBg" })
        {
            var prefab = Resources.Load<GameObject>("Background/" + background);
            prefab.AddComponent<MultiBgMoving>();
            for (int i = 1; i <= 4; i++) prefab.transform.Find("Bg/" + i).gameObject.AddComponent<SpriteRenderer>();
        }

        // Each scene prefab's item layer pools the rune icon under it.
        foreach (int scene in new[] { 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12, 200, 300, 400 })
        {
            var layer = Resources.Load<GameObject>("Scene/Scene" + scene).transform.Find("LayerMoving/ItemIcon").gameObject.AddComponent<ItemLayer>();
            layer.container = layer.transform;
        }
        BuildEndlessSceneArt();

        new GameObject("GameManager").AddComponent<GameManager>();
        new GameObject("AudioManager").AddComponent<AudioManager>().statueClips = new[] { new AudioClip(), new AudioClip(), new AudioClip() };
        new GameObject("UnityAdsManager").AddComponent<UnityAdsManager>();

        var camera = new GameObject("Main Camera");
        camera.tag = "MainCamera";
        camera.transform.position = new Vector3(0, 0, -13);
        camera.AddComponent<Camera>();
        camera.transform.Find("MaskScene").gameObject.SetActive(false);
        camera.transform.Find("Distortion").gameObject.SetActive(false);

        var finger = new GameObject("FingerEffect").AddComponent<FingerEffect>();
        finger.EffectCamera = camera.GetComponent<Camera>();
        finger.EffectPrefab = Resources.Load<GameObject>("Effect/Finger");
        new GameObject("ParticleLayer").AddComponent<ParticleLayer>().startingSpeed = 2.5f;
        // The pooled effect prefabs hand themselves back to their pool.
        var effects = new[] { "CoinParticle", "ExplosionParticle", "CoinParticle2", "Elf_collect", "BigGold", "DoubleScore" };
        var pools = new[] { EParticleType.Coin, EParticleType.Explosion, EParticleType.RuneStone, EParticleType.JuticeGroup, EParticleType.BigGold, EParticleType.CoinDouble };
        for (int i = 0; i < effects.Length; i++) Resources.Load<GameObject>("Effect/" + effects[i]).AddComponent<AutoDeactive>().ParticleType = pools[i];
        var weather = new GameObject("Weather");
        foreach (var particle in new[] { "SunnyDay/Sun", "RainyDay/Rain", "WindDay/Wind" })
        {
            weather.transform.Find(particle).gameObject.SetActive(false);
        }
        weather.transform.Find("SunnyDay").gameObject.AddComponent<SunnyDay>();
        weather.transform.Find("RainyDay").gameObject.AddComponent<RainyDay>();
        weather.transform.Find("WindDay").gameObject.AddComponent<WindDay>();
        weather.AddComponent<WeatherManager>();

        BuildUI();
        BuildPlayer();
        BuildMainController();
    }

    /// <summary>
    /// The obstacle group prefabs (a rock along the top, a coin above the middle: one energy in a
    /// level; groups 8 to 10 a dungeon entrance each at the bottom, where a player left to sink
    /// meets it), and the Endless scene prefab's rune icon and big-gold candies, which its layers
    /// pool.
    /// </summary>
    static void BuildEndlessSceneArt()
    {
        // Obstacle groups come in at the right edge, where the layers spawn. A portal's grandparent
        // is what the player hides on entering, here its group.
        string[] entrances = { "UpsideDownDungeon", "BlackHoleDungeon", "Frame/Portal" };
        for (int i = 1; i <= 10; i++)
        {
            var group = Resources.Load<GameObject>("Group/Group" + i);
            group.transform.localPosition = new Vector3(7f, 0, 0);
            var info = group.AddComponent<GroupInfo>();
            info.Width = 6f;
            if (i > 7)
            {
                Pickup(group.transform, entrances[i - 8], i == 10 ? "Portal" : "Powerup", 0f, -2.5f).gameObject.SetActive(true);
                continue;
            }
            info.Energy = 1;
            Pickup(group.transform, "Rock", "Obstacle", 0f, 2.5f).gameObject.SetActive(true);
            Pickup(group.transform, "Coin", "Coin", 0f, 1f).gameObject.SetActive(true);
        }
        var layers = Resources.Load<GameObject>("Scene/Scene100").transform.Find("LayerMoving");
        var items = layers.Find("ItemIcon").gameObject.AddComponent<ItemLayer>();
        items.container = items.transform;
        items.startingSpeed = 5f;
        items.delayBeforeFirst = ItemLayer.SpawnDelay;
        var rune = Pickup(items.transform, "Rune", "Powerup", 7f, 1f);
        foreach (var trail in new[] { "Trail_Yellow", "Trail_Red", "Trail_Purple", "Trail_Green", "Trail_Blue" })
        {
            rune.Find(trail).gameObject.AddComponent<ParticleSystem>();
        }
        var gold = layers.Find("GoldIcon").gameObject.AddComponent<BigGoldManager>();
        gold.container = gold.transform;
        gold.startingSpeed = 5f;
        for (int i = 0; i < 3; i++)
        {
            Pickup(gold.transform, "BigGold" + i, "BigGold", 7f, 0.4f + 0.8f * i).Find("Trail").gameObject.AddComponent<ParticleSystem>();
        }
    }

    static Transform Pickup(Transform layer, string name, string tag, float x, float y)
    {
        var go = layer.Find(name).gameObject;
        go.tag = tag;
        go.transform.localPosition = new Vector3(x, y, 0);
        go.AddComponent<SpriteRenderer>();
        go.AddComponent<BoxCollider2D>();
        go.SetActive(false);
        return go.transform;
    }

    static void BuildUI()
    {
        var root = new GameObject("UIRoot");
        var canvas = new GameObject("PanelCanvas");
        canvas.transform.SetParent(root.transform);
        canvas.AddComponent<Canvas>();
        canvas.transform.Find("InputManager").gameObject.AddComponent<InputManager>();
        canvas.transform.Find("DragScreen").gameObject.AddComponent<UIDragScreen>();
        canvas.transform.Find("DungeonMask").gameObject.SetActive(false);
        root.AddComponent<UIManager>();
        canvas.AddComponent<UIController>();

        // The HUD's three rune nodes, hidden until runes are picked.
        for (int i = 1; i <= 3; i++)
        {
            var node = canvas.transform.Find("MainUIPanel/RuneNode/Rune" + i).gameObject;
            node.AddComponent<Image>();
            node.SetActive(false);
        }
        // Panels in the scene from the start: the game reads their Instance before showing them.
        AddPanel<MainUIPanel>(canvas, true);
        AddPanel<MissionPanel>(canvas, true);
        AddPanel<RunePanel>(canvas, true);
        // Texts bound to localisation ids, as the panels' art binds them.
        Localized(canvas, "StartBlessPanel/Root/Speed/Title", 425);
        Localized(canvas, "StartBlessPanel/Root/AbsorbCoin/Title", 426);
        Localized(canvas, "StartBlessPanel/Root/Shield/Title", 427);
        Localized(canvas, "BigCoinPanel/Root/BigCoinPanelImage/BigCoin/BigCoinText", 118);
        AddPanel<StartBlessPanel>(canvas, true);
        AddPanel<BigCoinPanel>(canvas, true);
        AddPanel<StageDescPanel>(canvas, true);
        AddPanel<UpLevelRuneBlessPanel>(canvas, true).transform.Find("Root/Upgrade").gameObject.AddComponent<Upgrade>();
        AddPanel<TipsPanel>(canvas, true);
        AddPanel<ChooseLevelPanel>(canvas, false).LevelItemPrefab = Resources.Load<GameObject>("UI/LevelItem");
        var menu = AddPanel<GameReadyPanel>(canvas, true);
        foreach (var label in new[] { "Mode", "Mission", "Author", "Rune" })
        {
            menu.transform.Find(label + "Button/Text").gameObject.AddComponent<Text>().text = label;
        }
        var story = AddPanel<StoryPlayPanel>(canvas, false);
        story.gameObject.AddComponent<Button>().onClick.AddListener(story.OnClick);
    }

    static T AddPanel<T>(GameObject canvas, bool active) where T : Component
    {
        var go = canvas.transform.Find(typeof(T).Name).gameObject;
        go.SetActive(active);
        return go.AddComponent<T>();
    }

    static void Localized(GameObject canvas, string path, int id)
    {
        var go = canvas.transform.Find(path).gameObject;
        go.AddComponent<Text>();
        go.AddComponent<UILocalizer>().Apply(id);
    }

    static void BuildPlayer()
    {
        var player = new GameObject("Player");
        player.tag = "Player";
        player.transform.position = new Vector3(-3, 0, 0);
        player.AddComponent<Rigidbody2D>();
        player.AddComponent<CircleCollider2D>().enabled = false;
        player.transform.Find("BodyCollider").gameObject.AddComponent<BoxCollider2D>().size = new Vector2(0.8f, 0.6f);
        // The magnet's trigger has a body of its own: its contacts pull coins and reach the player no further.
        var magnet = player.transform.Find("AdsorbCoin").gameObject.AddComponent<BoxCollider2D>();
        magnet.gameObject.AddComponent<Rigidbody2D>();
        magnet.size = new Vector2(6f, 10f);
        magnet.enabled = false;
        var male = player.transform.Find("Male");
        male.Find("1");
        male.Find("2");
        player.transform.Find("TrailEffect/Effect");
        player.transform.Find("Shield").localScale = Vector3.zero;
        var avatars = player.AddComponent<AvatarManager>();
        foreach (var skin in new[] { "Default", "Mermaid", "Phoenix", "Bird" })
        {
            avatars.AvatarList.Add(new AvatarData
            {
                Name = skin,
                Animator = new RuntimeAnimatorController { name = skin },
                Effect = Resources.Load<GameObject>("Effect/" + skin),
                Skin = skin == "Default" ? 1 : 2
            });
        }
        var script = player.AddComponent<Player>();
        script.DoAvatarEffect = Resources.Load<GameObject>("Effect/ChangeAvatar");
    }

    static void BuildMainController()
    {
        var main = new GameObject("MainController");
        var scenes = main.transform.Find("Scenes").gameObject;

        var items = scenes.transform.Find("Item");
        AddItem<SpeedItem>(items);
        AddItem<ShieldItem>(items);
        AddItem<ReviveItem>(items);
        // The sweeps cross the screen, from behind the player to past the right edge.
        var blast = Sweeper(AddItem<SonicBlastItem>(items));
        blast.time = 1f;
        blast.startPosition = new Vector2(-5f, 0);
        blast.endPosition = new Vector2(10f, 0);
        AddItem<AbsorbCoinItem>(items);
        AddItem<RuneShieldItem>(items);
        AddItem<ShortSprintsItem>(items);
        var clear = Sweeper(AddItem<ClearScreenItem>(items));
        clear.time = 1f;
        clear.startPosition = new Vector2(-5f, 0);
        clear.endPosition = new Vector2(10f, 0);
        AddItem<UpsideDownDungeonItem>(items);
        AddItem<BlackHoleDungeonItem>(items);
        items.gameObject.AddComponent<ItemManager>();

        var altar = scenes.transform.Find("Altar").gameObject;
        altar.SetActive(false);
        altar.AddComponent<Altar>();

        var ready = scenes.transform.Find("GameReadyScene");
        // The statue hall: four chapters of three levels.
        for (int i = 1; i <= 4; i++) ready.Find("StatueHall/Statue/Chapter" + i).gameObject.AddComponent<Animator>();
        ready.Find("Play").gameObject.AddComponent<BoxCollider2D>();
        ready.gameObject.AddComponent<GameReadyScene>().RaiseList = new List<GameObject>();
        ready.gameObject.AddComponent<ScenesLoginAnimatorCtrl>().LoginAnimation = ready.Find("LoginAnimation").gameObject;

        scenes.AddComponent<InfiniteMode>();
        scenes.AddComponent<LevelMode>();
        scenes.AddComponent<SprintMode>();
        scenes.AddComponent<DungeonMode>();
        scenes.AddComponent<GameModeManager>();
        main.AddComponent<MainController>();
        ready.Find("LoginAnimation/Logo").gameObject.AddComponent<Button>().onClick.AddListener(MainController.Instance.IncreaseLogoPlayAnimSpeed);
    }

    static T AddItem<T>(Transform items) where T : BaseItem
    {
        var item = new GameObject(typeof(T).Name).AddComponent<T>();
        item.transform.SetParent(items);
        return item;
    }

    /// <summary>A sweep's body: a screen-high trigger on its Item child, reported to the item.</summary>
    static T Sweeper<T>(T item) where T : BaseItem
    {
        item.gameObject.AddComponent<Rigidbody2D>();
        item.transform.Find("Item").gameObject.AddComponent<BoxCollider2D>().size = new Vector2(1f, 10f);
        return item;
    }
}
