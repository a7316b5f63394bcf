using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using ArchiveDef;
using UnityEngine;
using Xunit;

public class SharedPiecesTests
{
    [Fact]
    public void WeightedPickNeverDrawsAZeroWeightAndTakesTheTotalLast()
    {
        var objs = new List<object> { "a", "never", "b" };
        var weights = new List<int> { 1, 0, 3, 4 };
        var seen = new HashSet<object>();
        for (int i = 0; i < 400; i++)
        {
            seen.Add(Utility.RandomObjectByWeight(objs, weights, weights[weights.Count - 1]));
        }
        Assert.Equal(new HashSet<object> { "a", "b" }, seen);
    }

    [Fact]
    public void AnEqualDelegateRemovesTheListenerAndNoListenerIsQuiet()
    {
        int calls = 0;
        var target = new Counter(() => calls++);
        EventDispatcher.RegEventListener("test.event", new Action(target.Hit));
        EventDispatcher.TriggerEvent("test.event");
        EventDispatcher.UnRegEventListener("test.event", new Action(target.Hit));
        EventDispatcher.TriggerEvent("test.event");
        EventDispatcher.TriggerEvent("test.nobody", 1, 2);
        Assert.Equal(1, calls);
    }

    class Counter
    {
        readonly Action OnHit_;
        public Counter(Action onHit) { OnHit_ = onHit; }
        public void Hit() { OnHit_(); }
    }

    [Fact]
    public void ATaskStoppedFromInsideItselfEndsAndReportsAManualStop()
    {
        Engine.Reset();
        Task task = null;
        bool? manual = null;
        int after = 0;
        IEnumerator Body()
        {
            yield return new WaitForSeconds(0.1f);
            task.Stop();
            after++;
            yield return null;
            after++;
        }
        task = new Task(Body(), false);
        task.Finished += m => manual = m;
        task.Start();
        Assert.True(task.Running);
        Engine.Run(0.5f);
        Assert.False(task.Running);
        Assert.Equal(true, manual);
        Assert.Equal(1, after);
    }

    [Fact]
    public void ASaveWithEachRecordKindReadsBack()
    {
        var dir = Path.Combine(Path.GetTempPath(), "archive-" + Guid.NewGuid());
        Application.persistentDataPath = dir;
        var manager = (ArchiveManager)Activator.CreateInstance(typeof(ArchiveManager), true);
        manager.InitArchiveSystem();
        var data = new ArchiveData();
        data.MissionProgressList.Add(new MissionProgress { MissionId = 7, Progress = 42 });
        data.MissionCoolingList.Add(new MissionCooling { MissionId = 8, NextTime = 1234567890123L });
        data.RuneEffectLevelInfoList.Add(new RuneEffectLevel { RuneEffectType = 3, Level = 2 });
        data.StartBlessLevelInfoList.Add(new StartBlessLevel { BlessType = 1, Level = 5 });
        manager.AddArchiveData(data);

        var reader = (ArchiveManager)Activator.CreateInstance(typeof(ArchiveManager), true);
        reader.InitArchiveSystem();
        var back = reader.GetArchiveData(0);
        Assert.Equal(42, back.MissionProgressList[0].Progress);
        Assert.Equal(1234567890123L, back.MissionCoolingList[0].NextTime);
        Assert.Equal(2, back.RuneEffectLevelInfoList[0].Level);
        Assert.Equal(5, back.StartBlessLevelInfoList[0].Level);
        Directory.Delete(dir, true);
    }
}
