/*
 * Defines the protobuf-net contract for scene records, SceneDefine, and SceneInfoFile, which
 * carries a repeated list of them as tag 1. A SceneDefine combines int settings, a game mode enum,
 * four 32-bit floats, one bool and two repeated lists, one of ints and one of EItemType values. A
 * member equal to its DefaultValue is left off the wire and reads back from its field initializer.
 * Unknown tags are kept in the extension object and written again.
 */
using System;
using System.Collections.Generic;

namespace GameDef
{
  /// <summary>
  /// Tags run from 1 to 14 and then 16, so tag 15 has no member here. Data written under tag 15
  /// would be kept as an unknown field rather than dropped.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name = @"SceneDefine")]
  [Serializable]
  public class SceneDefine : global::ProtoBuf.IExtensible
  {
    private int _ID;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int ID
    {
      get { return _ID; }
      set { _ID = value; }
    }
    private int _AlreadyPassedGroup;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"AlreadyPassedGroup", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int AlreadyPassedGroup
    {
      get { return _AlreadyPassedGroup; }
      set { _AlreadyPassedGroup = value; }
    }
    /// <summary>
    /// SceneNo is an int here, while RangeDefine.SceneNo is a string.
    /// </summary>
    private int _SceneNo;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"SceneNo", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int SceneNo
    {
      get { return _SceneNo; }
      set { _SceneNo = value; }
    }
    /// <summary>
    /// RangeID is an unpacked repeated int list, so each ID gets its own tag 4 header. Order and
    /// duplicates survive a round trip, and an empty list writes nothing.
    /// </summary>
    private readonly global::System.Collections.Generic.List<int> _RangeID = new global::System.Collections.Generic.List<int>();
    [global::ProtoBuf.ProtoMember(4, Name = @"RangeID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<int> RangeID
    {
      get { return _RangeID; }
    }

    /// <summary>
    /// NoneMode is both the initial and the default value, so it is never written, and a missing
    /// tag 5 reads as NoneMode.
    /// </summary>
    private EGameModeType _GameModeType = EGameModeType.NoneMode;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"GameModeType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(EGameModeType.NoneMode)]
    public EGameModeType GameModeType
    {
      get { return _GameModeType; }
      set { _GameModeType = value; }
    }
    /// <summary>
    /// RepeatGroupCount and the other int members are varints, so 0 is omitted and a negative value
    /// takes ten bytes.
    /// </summary>
    private int _RepeatGroupCount;
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"RepeatGroupCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int RepeatGroupCount
    {
      get { return _RepeatGroupCount; }
      set { _RepeatGroupCount = value; }
    }
    /// <summary>
    /// OriginSpeed, IncSpeedPerSec, MaxSpeed and GapWidth are four-byte fixed floats. 0f is omitted
    /// as the default, and any other value is written as its exact bits.
    /// </summary>
    private float _OriginSpeed;
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"OriginSpeed", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    [global::System.ComponentModel.DefaultValue(default(float))]
    public float OriginSpeed
    {
      get { return _OriginSpeed; }
      set { _OriginSpeed = value; }
    }
    private float _IncSpeedPerSec;
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name = @"IncSpeedPerSec", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    [global::System.ComponentModel.DefaultValue(default(float))]
    public float IncSpeedPerSec
    {
      get { return _IncSpeedPerSec; }
      set { _IncSpeedPerSec = value; }
    }
    private float _MaxSpeed;
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name = @"MaxSpeed", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    [global::System.ComponentModel.DefaultValue(default(float))]
    public float MaxSpeed
    {
      get { return _MaxSpeed; }
      set { _MaxSpeed = value; }
    }
    private int _SprintLimitTime;
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name = @"SprintLimitTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int SprintLimitTime
    {
      get { return _SprintLimitTime; }
      set { _SprintLimitTime = value; }
    }
    /// <summary>
    /// ItemType stores enum values as varints, one tag 11 entry each, keeping their order and
    /// repeats.
    /// </summary>
    private readonly global::System.Collections.Generic.List<EItemType> _ItemType = new global::System.Collections.Generic.List<EItemType>();
    [global::ProtoBuf.ProtoMember(11, Name = @"ItemType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<EItemType> ItemType
    {
      get { return _ItemType; }
    }

    private int _GenItemTimespan;
    [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name = @"GenItemTimespan", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int GenItemTimespan
    {
      get { return _GenItemTimespan; }
      set { _GenItemTimespan = value; }
    }
    private int _BgID;
    [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name = @"BgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int BgID
    {
      get { return _BgID; }
      set { _BgID = value; }
    }
    private float _GapWidth;
    [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name = @"GapWidth", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    [global::System.ComponentModel.DefaultValue(default(float))]
    public float GapWidth
    {
      get { return _GapWidth; }
      set { _GapWidth = value; }
    }
    /// <summary>
    /// UseDistortion is written only when true, under tag 16.
    /// </summary>
    private bool _UseDistortion = false;
    [global::ProtoBuf.ProtoMember(16, IsRequired = false, Name = @"UseDistortion", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(false)]
    public bool UseDistortion
    {
      get { return _UseDistortion; }
      set { _UseDistortion = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::ProtoBuf.ProtoContract(Name = @"SceneInfoFile")]
  [Serializable]
  public class SceneInfoFile : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Read-only list that protobuf-net fills by appending decoded scenes in wire order. Merging a
    /// second payload appends its scenes after the first.
    /// </summary>
    private readonly global::System.Collections.Generic.List<SceneDefine> _SceneInfo = new global::System.Collections.Generic.List<SceneDefine>();
    [global::ProtoBuf.ProtoMember(1, Name = @"SceneInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<SceneDefine> SceneInfo
    {
      get { return _SceneInfo; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
