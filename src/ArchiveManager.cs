/*
 * Keeps one Archive in memory, loads it from a file under the app's persistent data path, and
 * writes the whole Archive back after every change. InitArchiveSystem must run first: until then
 * CurArchive_ is null and the accessors throw NullReferenceException.
 */
using ArchiveDef;
using System;
using System.IO;
using ProtoBuf;
using UnityEngine;
using ProtoBuf.Meta;

/// <summary>
/// 存档管理
/// </summary>
public class ArchiveManager
{
    /// <summary>
    /// 当前存档数据
    /// </summary>
    private Archive CurArchive_ = null;

    /// <summary>
    /// 存档文件名
    /// </summary>
	readonly string ArchiveFileName_ = Path.Combine(Application.persistentDataPath, Application.productName + ".sav");

    /// <summary>
    /// 禁用无参构造函数
    /// </summary>
    private ArchiveManager() { }
	/// <summary>
    /// 存档管理系统的单例对象
    /// </summary>
    public static readonly ArchiveManager Instance = new ArchiveManager();

    /// <summary>
    /// 初始化存档系统并读取存档
    /// </summary>
	public void InitArchiveSystem()
    {
        if (File.Exists(ArchiveFileName_))
            LoadArchive();
        else
        {
            CurArchive_ = new Archive();
            CurArchive_.UniqueKey = SystemInfo.deviceUniqueIdentifier;
            SaveArchive();
        }
    }

    /// <summary>
    /// 读取存档
    /// </summary>
    public void ReloadArchive()
    {
        LoadArchive();
    }

    /// <summary>
    /// 读取存档
    /// </summary>
    private void LoadArchive()
    {
        byte[] arrByte = File.ReadAllBytes(ArchiveFileName_);
        MemoryStream MemStream = new MemoryStream(arrByte);
        CurArchive_ = Serializer.Deserialize<Archive>(MemStream);
        // A file whose UniqueKey differs from this device's identifier has its records discarded;
        // ClearAllArchiveData saves before the key is replaced, so the file keeps the old key
        // until the next save.
        if (CurArchive_.UniqueKey != SystemInfo.deviceUniqueIdentifier)
        {
            ClearAllArchiveData();
            CurArchive_.UniqueKey = SystemInfo.deviceUniqueIdentifier;
        }

        MemStream.Close();
    }

    /// <summary>
    /// 保存存档
    /// </summary>
    public void SaveArchive()
    {
        MemoryStream MemStream = new MemoryStream();
        RuntimeTypeModel.Default.Serialize(MemStream, CurArchive_);
        byte[] bytes = MemStream.ToArray();

        // FileMode.Create truncates an existing file, but the bytes are fully serialized in memory
        // first, so a serialization exception leaves the old file as it was.
        using (var fs = File.Open(ArchiveFileName_, FileMode.Create))
        {
            fs.Position = 0;
            fs.Write(bytes, 0, bytes.Length);
        }

        MemStream.Close();
    }

    /// <summary>
    /// 得到存档数量
    /// </summary>
    public int GetArchiveDataCount()
    {
        return CurArchive_.DataList.Count;
    }

    /// <summary>
    /// 得到存档数据
    /// </summary>
    public ArchiveData GetArchiveData(int index = 0)
    {
        // A negative index passes this check and the list indexer throws
        // ArgumentOutOfRangeException; only indexes at or past Count return null.
        if (index < CurArchive_.DataList.Count)
            return CurArchive_.DataList[index];

        return null;
    }

    /// <summary>
    /// 新增一条存档
    /// </summary>
    public void AddArchiveData(ArchiveData data)
    {
        CurArchive_.DataList.Add(data);
        SaveArchive();
    }

    /// <summary>
    /// 更新存档
    /// </summary>
    public void UpdateArchiveData(ArchiveData data, int index = 0)
    {
        // Replaces an existing slot only; an index equal to Count throws rather than appending, so
        // new records go through AddArchiveData.
        CurArchive_.DataList[index] = data;
        SaveArchive();
    }

    /// <summary>
    /// 清除存档
    /// </summary>
    public void ClearAllArchiveData()
    {
        CurArchive_.DataList.Clear();
        SaveArchive();
    }
}
