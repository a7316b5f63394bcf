/*
 * Builds the game's config tables in one shared ClientConfig and writes it with protobuf-net to a
 * path relative to the working directory. Main creates every table first and then fills them
 * through small helpers that append rows, so a helper must not be called before its table exists.
 * The rows are chosen so that ids referenced across tables line up: scene ids for rune-group
 * sequences, controller type 101 with its touch row, and localization ids used by missions,
 * levels, blessings and rune groups.
 */
using System.Collections.Generic;
using System.IO;
using GameDef;
using ProtoBuf;

/// <summary>
/// Writes Assets/StreamingAssets/config.bytes: the game data (GameDef.ClientConfig) with the rows
/// the game reads. Run from the repository root: dotnet run --project tools/MakeConfig
/// </summary>
public static class Program
{
    /// <summary>
    /// Shared by all helpers. The helpers append to lists inside its tables, which are null until
    /// Main assigns them.
    /// </summary>
    static readonly ClientConfig Config = new ClientConfig();

    public static void Main()
    {
        Config.SceneInfo = new SceneInfoFile();
        Config.RangeInfo = new RangeInfoFile();
        Config.TouchInfo = new TouchInfoFile();
        Config.MissionInfoEx = new MissionInfoExFile();
        Config.DramaticStarInfo = new DramaticStarInfoFile();
        Config.UnlockRoleInfo = new UnlockRoleInfoFile();
        Config.ShoppingCoinInfo = new ShoppingCoinInfoFile();
        Config.DeityBlessingInfo = new DeityBlessingInfoFile();
        Config.LocalizationInfo = new LocalizationFile();
        Config.LevelDescInfo = new LevelDescInfoFile();
        Config.RuneInfo = new RuneInfoFile();
        Config.RuneGroupInfo = new RuneGroupInfoFile();
        Config.StartBless = new StartBlessFile();

        // Obstacle ranges: group prefabs Group1..Group7, and the dungeon entrances Group8..Group10.
        Range(1, 10, EGenGroupType.Random, 1, 2, 3);
        // Arguments are id, weight, order and then the group indices. Every range is tagged
        // SceneNo "100".
        Range(2, 5, EGenGroupType.Random, 4, 5);
        Range(3, 10, EGenGroupType.InOrder, 6, 7);
        Range(4, 10, EGenGroupType.InOrder, 8, 9, 10);

        // Scene ids must run from 1 without a gap. Endless (SceneNo 100) segments start at 0, 10,
        // 20 and 35 passed groups (150: the dungeon entrances, later than the tests' runs reach,
        // the portal last as the coin dungeon hands back the count it was entered at); 151 closes
        // the loop as many groups after the last segment as its ranges hold (at 38), 160-162 are
        // rune-group sequences and 174-175 the coin dungeon. A redirected sequence ends at the
        // next key, so 163 ends 162 and 176 ends the coin dungeon. Each level and dungeon has two
        // segments; a level ends when its groups are used up (no repeat groups), a dungeon two
        // groups later.
        int id = 1;
        // Ids 1-3 are the endless segments, and ids 4-27 are the twelve levels at two scenes each.
        Scene(id++, 100, 0, EGameModeType.Infinite, 5, 1, 2);
        Scene(id++, 100, 10, EGameModeType.Infinite, 5, 1, 2);
        Scene(id++, 100, 20, EGameModeType.Infinite, 5, 3);
        for (int level = 1; level <= 12; level++)
        {
            Scene(id++, level, 5, EGameModeType.Level, 0, 1);
            Scene(id++, level, 10, EGameModeType.Level, 0, 2);
        }
        // The dungeons take ids 28-31, which leaves id at 32 for the loop below.
        foreach (int dungeon in new[] { 300, 400 })
        {
            Scene(id++, dungeon, 3, EGameModeType.Dungeon, 2, 1);
            Scene(id++, dungeon, 6, EGameModeType.Dungeon, 2, 2);
        }
        // Ids 32 to 176 are filled in order. Every id without a special role gets a NoneMode
        // placeholder with SceneNo 999, which keeps the ids gapless.
        for (; id <= 176; id++)
        {
            // Rune-group sequences start at 1600, 1610, 1620 and 1630, and the coin dungeon at
            // 1640, 1650 and 1660.
            if (id == 150) Scene(id, 100, 35, EGameModeType.Infinite, 5, 4);
            else if (id == 151) Scene(id, 100, 40, EGameModeType.Infinite, 5, 1);
            else if (id >= 160 && id <= 163) Scene(id, 100, 1600 + (id - 160) * 10, EGameModeType.RuneGroup, 5, 3);
            else if (id == 174 || id == 175) Scene(id, 100, 1640 + (id - 174) * 10, EGameModeType.Dungeon, 5, 3);
            else if (id == 176) Scene(id, 100, 1660, EGameModeType.Dungeon, 5, 3);
            else Scene(id, 999, id, EGameModeType.NoneMode, 5, 1);
        }

        foreach (int sceneNo in new[] { 100, 101, 300, 400, 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12 })
        {
            // Only scene 101, the MerMan controller type, lowers LimitUpSpeed to 3. All other rows
            // share the same acceleration and speeds.
            Config.TouchInfo.TouchInfo.Add(new TouchDefine
            {
                ID = sceneNo, SceneNo = sceneNo,
                DownBrakeAccelerate = 100, UpBrakeAccelerate = -100, DownAccelerate = -10, UpAccelerate = 10,
                OriginUpSpeed = 1, OriginDownSpeed = -1, LimitUpSpeed = sceneNo == 101 ? 3 : 4, LimitDownSpeed = -3.5f
            });
        }

        // Arguments are id, type, target, coin reward and localization id 201-205.
        Mission(1, MissionTypeEx.Ex_Distance, 500, 100, 201);
        Mission(2, MissionTypeEx.Ex_CoinMission, 50, 100, 202);
        Mission(3, MissionTypeEx.Ex_DestroyObstacle, 5, 150, 203);
        Mission(4, MissionTypeEx.Ex_GainEveryRune, 3, 200, 204);
        Mission(5, MissionTypeEx.Ex_PlayAds, 1, 100, 205);

        for (int level = 1; level <= 12; level++)
        {
            var star = new DramaticStarDefine { ID = level, Level = level };
            // Each level's star thresholds are 1, 10 and 20.
            star.StarConditionList.AddRange(new[] { 1, 10, 20 });
            Config.DramaticStarInfo.DramaticStarInfo.Add(star);
            // Chapter ids: levels 1-3 get 301 and levels 10-12 get 304, because the integer
            // division groups levels in threes. Level names are 311-322.
            Config.LevelDescInfo.LevelDescInfo.Add(new LevelDescDefine { ID = level, Chapter = 301 + (level - 1) / 3, Level = 310 + level, Rune = "Rune1" });
        }

        Config.UnlockRoleInfo.UnlockRoleInfo.Add(new UnlockRoleDefine { ID = 1, NeedStar = 0 });
        Config.ShoppingCoinInfo.ShoppingCoinInfo.Add(new ShoppingCoinDefine { ID = 1, Money = 6, EqualCoinNum = 600 });
        Config.DeityBlessingInfo.DeityBlessingInfo.Add(new DeityBlessingDefine { ID = 1, TriggerDist = 1000, BlessingType = EBlessingType.SpeedBlessing, Num = 1 });

        // Runes: one of each type.
        Rune(1, ERuneType.RuneShield, 0, "Trail_Green");
        Rune(2, ERuneType.AbsorbCoin, 0, "Trail_Yellow");
        Rune(3, ERuneType.BlastWave, 0, "Trail_Purple");
        // Only AwardCoin carries a value, the 20 coins it awards.
        Rune(4, ERuneType.AwardCoin, 20, "Trail_Red");
        Rune(5, ERuneType.ShortSprints, 0, "Trail_Blue");

        // A rune group for every three different runes, at levels 1 to 3.
        int groupId = 1;
        var combine = ERuneCombineType.DarkWay;
        for (int a = 1; a <= 5; a++)
            for (int b = a + 1; b <= 5; b++)
                for (int c = b + 1; c <= 5; c++)
                {
                    for (int level = 1; level <= 3; level++)
                    {
                        // Three levels per triple give 30 rows, with ids 1-30.
                        RuneGroup(groupId++, combine, level, a, b, c);
                    }
                    combine++;
                }

        foreach (BlessType type in new[] { BlessType.SB_Speed, BlessType.SB_AbsorbCoin, BlessType.SB_Shield })
        {
            for (int level = 1; level <= 3; level++)
            {
                Config.StartBless.StartBless.Add(new StartBlessDefine
                {
                    ID = (int)type * 10 + level, Type = type, Level = level, NeedCoin = 500 * level, NeedStar = 0,
                    duration = 4 + level, ShieldCount = level, Name = 420 + (int)type, Description = 441 + (int)type * 3 + level - 1
                });
            }
        }

        Localization();

        Directory.CreateDirectory("Assets/StreamingAssets");
        // Disposing the stream at the end of the using block closes the file after serialization.
        using (var file = File.Create("Assets/StreamingAssets/config.bytes"))
        {
            Serializer.Serialize(file, Config);
        }
    }

    static void Range(int id, int weight, EGenGroupType type, params int[] groups)
    {
        // The range is added to the shared table only after its group indices are filled.
        var range = new RangeDefine { ID = id, Weight = weight, GenGroupType = type, SceneNo = "100" };
        range.GroupIndex.AddRange(groups);
        Config.RangeInfo.RangeInfo.Add(range);
    }

    static void Scene(int id, int sceneNo, int passedGroup, EGameModeType mode, int repeatGroups, params int[] ranges)
    {
        var scene = new SceneDefine
        {
            ID = id, SceneNo = sceneNo, AlreadyPassedGroup = passedGroup, GameModeType = mode,
            RepeatGroupCount = repeatGroups, OriginSpeed = mode == EGameModeType.RuneGroup || mode == EGameModeType.Dungeon && sceneNo == 100 ? 0 : 1,
            IncSpeedPerSec = 0.05f, MaxSpeed = 1.8f, BgID = 1, GapWidth = 5
        };
        scene.RangeID.AddRange(ranges);
        Config.SceneInfo.SceneInfo.Add(scene);
    }

    static void Mission(int id, MissionTypeEx type, int target, int coins, int description)
    {
        // The target is stored in Level. Name and Description both use the same localization id.
        Config.MissionInfoEx.MissionInfo.Add(new MissionInfoExDefine
        {
            Id = id, Name = description, Description = description, Type = type, GainCount = coins,
            CoolingTime = 60, Weight = 10, Isrefresh = 1, Level = target
        });
    }

    static void Rune(int id, ERuneType type, int value, string effect)
    {
        Config.RuneInfo.RuneInfo.Add(new RuneDefine
        {
            ID = id, Name = type.ToString(), RuneType = type, DuraTime = 5, Value = value, Weight = 10,
            Icon = "Rune" + id, Effect = effect
        });
    }

    static void RuneGroup(int id, ERuneCombineType type, int level, int rune1, int rune2, int rune3)
    {
        var group = new RuneGroupDefine
        {
            ID = id, Name = 500 + (int)type, Descript = 520 + (int)type, RuneCombineType = type, Level = level,
            CoinReq = 1000 * level, StoneReq = 0, Rune1 = rune1, Rune2 = rune2, Rune3 = rune3, DuraTime = 5 + level,
            Skin = type == ERuneCombineType.MerMan ? "Mermaid" : type == ERuneCombineType.Bird ? "Phoenix" : "",
            ControllerType = type == ERuneCombineType.MerMan ? 101 : 0,
            WeatherType = type == ERuneCombineType.SunShine ? 1 : type == ERuneCombineType.WaterFairy ? 2 : type == ERuneCombineType.SafeWay ? 3 : 0,
            AbsorbCoin = type == ERuneCombineType.WealthWay,
            RewardCoin = type == ERuneCombineType.WealthWay ? 100 : 0,
            Value = type == ERuneCombineType.CoinMultiplication ? 2 : type == ERuneCombineType.BigCoinRate ? 20 : 0,
            GroupLoop = type == ERuneCombineType.DarkWay
        };
        // 160-162 are the RuneGroup scene ids built in Main. Groups without a sequence get 0.
        group.GroupSeqID.Add(type == ERuneCombineType.DarkWay ? 160 : type == ERuneCombineType.SafeWay ? 161 : type == ERuneCombineType.WaterFairy ? 162 : 0);
        Config.RuneGroupInfo.RuneGroupInfo.Add(group);
    }

    static void Text(int id, string english)
    {
        // Only the English column is filled.
        Config.LocalizationInfo.LocalizationInfo.Add(new LocalizationDefine { ID = id, English = english });
    }

    static void Localization()
    {
        Text(4, "But one day the darkness came to the temple");
        Text(5, "The fairies lost their light and their home");
        Text(6, "Only the smallest fairy was left to fly");
        Text(7, "Fly, little fairy, and bring the light back");
        Text(100, "Not enough coins");
        Text(102, "Endless mode is locked");
        Text(104, "This level is locked");
        Text(107, "Levels unlocked: ");
        Text(108, "Best: ");
        Text(113, "Level {0}");
        Text(117, " m");
        Text(118, "Watch an ad for @% more coins");
        Text(201, "Fly @ m in one run");
        Text(202, "Collect @ coins in one run");
        Text(203, "Break @ obstacles");
        Text(204, "Pick up @ runes");
        Text(205, "Watch @ ad");
        // Ids 301-304 match the chapter ids given to levels above.
        for (int chapter = 0; chapter < 4; chapter++) Text(301 + chapter, "Chapter " + (chapter + 1));
        for (int level = 1; level <= 12; level++) Text(310 + level, "Level " + level);
        Text(420, "Speed blessing");
        Text(421, "Magnet blessing");
        Text(422, "Shield blessing");
        Text(425, "Start the run at full speed for @ s");
        Text(426, "Start the run with a magnet for @ s");
        Text(427, "Start the run with @ shields");
        Text(437, "Upgrade");
        Text(438, "Upgrade price");
        Text(439, "Upgrade");
        Text(440, "Upgrade price");
        // Each blessing level's own description, as the upgrade panel shows it.
        for (int level = 1; level <= 3; level++)
        {
            Text(440 + level, "Start the run at full speed for " + (4 + level) + " s");
            Text(443 + level, "Start the run with a magnet for " + (4 + level) + " s");
            Text(446 + level, "Start the run with " + level + " shields");
        }
        // Index 0 is padding, so names[i] lines up with id 500+i and enum order.
        string[] names = { "", "Dark Way", "Safe Way", "Water Fairy", "Merman", "Bird", "Long Blast", "Coin Multiplication", "Big Coin Rate", "Wealth Way", "Sunshine" };
        for (int i = 1; i <= 10; i++)
        {
            Text(500 + i, names[i]);
            Text(520 + i, names[i] + " rune group");
        }
    }
}
