/*
 * Holds the protobuf-net contracts for rune group records. RuneGroupDefine mixes ints, an enum,
 * text, two bools, two 32-bit floats and a repeated int list under tags 1 to 19, and
 * RuneGroupInfoFile collects any number of those records as repeated field 1. Reading builds each
 * record from its constructor defaults and then overwrites only the tags present, so anything
 * absent keeps its initializer value. Writing skips every member equal to its DefaultValue, and
 * unknown tags are carried in the extension object of the record or file that met them.
 */
using System;
using System.Collections.Generic;

namespace GameDef
{
  /// <summary>
  /// Tags 1 through 19 are all in use, so a new member needs tag 20 or higher. Reusing a number
  /// would make existing data decode into the wrong member.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name = @"RuneGroupDefine")]
  [Serializable]
  public class RuneGroupDefine : global::ProtoBuf.IExtensible
  {
    private int _ID;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int ID
    {
      get { return _ID; }
      set { _ID = value; }
    }
    /// <summary>
    /// Name here is an int, while RuneDefine.Name is a string.
    /// </summary>
    private int _Name;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"Name", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int Name
    {
      get { return _Name; }
      set { _Name = value; }
    }
    /// <summary>
    /// RuneCombineNone is both the initial and the default value, so it is never written, and a
    /// record without tag 3 reads back as it.
    /// </summary>
    private ERuneCombineType _RuneCombineType = ERuneCombineType.RuneCombineNone;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"RuneCombineType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(ERuneCombineType.RuneCombineNone)]
    public ERuneCombineType RuneCombineType
    {
      get { return _RuneCombineType; }
      set { _RuneCombineType = value; }
    }
    private int _Level;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"Level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int Level
    {
      get { return _Level; }
      set { _Level = value; }
    }
    private int _CoinReq;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"CoinReq", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int CoinReq
    {
      get { return _CoinReq; }
      set { _CoinReq = value; }
    }
    private int _StoneReq;
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"StoneReq", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int StoneReq
    {
      get { return _StoneReq; }
      set { _StoneReq = value; }
    }
    /// <summary>
    /// Rune1 to Rune3 are three separate optional ints, so a record can set any subset. An unset
    /// slot reads as 0, the same as one explicitly set to 0.
    /// </summary>
    private int _Rune1;
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"Rune1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int Rune1
    {
      get { return _Rune1; }
      set { _Rune1 = value; }
    }
    private int _Rune2;
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name = @"Rune2", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int Rune2
    {
      get { return _Rune2; }
      set { _Rune2 = value; }
    }
    private int _Rune3;
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name = @"Rune3", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int Rune3
    {
      get { return _Rune3; }
      set { _Rune3 = value; }
    }
    /// <summary>
    /// Skin defaults to the empty string, which is not written. A null value is also skipped on
    /// write, and the field then reads back as "".
    /// </summary>
    private string _Skin = "";
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name = @"Skin", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string Skin
    {
      get { return _Skin; }
      set { _Skin = value; }
    }
    private int _ControllerType;
    [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name = @"ControllerType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int ControllerType
    {
      get { return _ControllerType; }
      set { _ControllerType = value; }
    }
    private int _WeatherType;
    [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name = @"WeatherType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int WeatherType
    {
      get { return _WeatherType; }
      set { _WeatherType = value; }
    }
    /// <summary>
    /// AbsorbCoin is written only when true, so false and absent decode the same.
    /// </summary>
    private bool _AbsorbCoin = false;
    [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name = @"AbsorbCoin", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(false)]
    public bool AbsorbCoin
    {
      get { return _AbsorbCoin; }
      set { _AbsorbCoin = value; }
    }
    /// <summary>
    /// DuraTime and Value use FixedSize, the 32-bit float encoding that takes four bytes whenever
    /// it is written, while 0f matches the default and is skipped. Value here is a float, whereas
    /// RuneDefine.Value is an int.
    /// </summary>
    private float _DuraTime;
    [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name = @"DuraTime", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    [global::System.ComponentModel.DefaultValue(default(float))]
    public float DuraTime
    {
      get { return _DuraTime; }
      set { _DuraTime = value; }
    }
    private float _Value;
    [global::ProtoBuf.ProtoMember(15, IsRequired = false, Name = @"Value", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    [global::System.ComponentModel.DefaultValue(default(float))]
    public float Value
    {
      get { return _Value; }
      set { _Value = value; }
    }
    /// <summary>
    /// GroupSeqID keeps its wire order and any repeated entries. Because it is unpacked, each
    /// element carries its own tag 16 header, and an empty list writes nothing.
    /// </summary>
    private readonly global::System.Collections.Generic.List<int> _GroupSeqID = new global::System.Collections.Generic.List<int>();
    [global::ProtoBuf.ProtoMember(16, Name = @"GroupSeqID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<int> GroupSeqID
    {
      get { return _GroupSeqID; }
    }

    /// <summary>
    /// GroupLoop false is the default and is omitted, so only true ever appears on the wire.
    /// </summary>
    private bool _GroupLoop = false;
    [global::ProtoBuf.ProtoMember(17, IsRequired = false, Name = @"GroupLoop", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(false)]
    public bool GroupLoop
    {
      get { return _GroupLoop; }
      set { _GroupLoop = value; }
    }
    private int _RewardCoin;
    [global::ProtoBuf.ProtoMember(18, IsRequired = false, Name = @"RewardCoin", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int RewardCoin
    {
      get { return _RewardCoin; }
      set { _RewardCoin = value; }
    }
    /// <summary>
    /// Descript is a varint int like the other int members, and 0 is omitted.
    /// </summary>
    private int _Descript;
    [global::ProtoBuf.ProtoMember(19, IsRequired = false, Name = @"Descript", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int Descript
    {
      get { return _Descript; }
      set { _Descript = value; }
    }
    /// <summary>
    /// Per-record store for unknown tags. It stays null until one is read or
    /// GetExtensionObject(true) creates it.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::ProtoBuf.ProtoContract(Name = @"RuneGroupInfoFile")]
  [Serializable]
  public class RuneGroupInfoFile : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Filled by appending decoded records in wire order. Merging two payloads into one instance
    /// yields the records of both.
    /// </summary>
    private readonly global::System.Collections.Generic.List<RuneGroupDefine> _RuneGroupInfo = new global::System.Collections.Generic.List<RuneGroupDefine>();
    [global::ProtoBuf.ProtoMember(1, Name = @"RuneGroupInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<RuneGroupDefine> RuneGroupInfo
    {
      get { return _RuneGroupInfo; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
