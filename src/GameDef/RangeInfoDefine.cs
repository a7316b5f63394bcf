/*
 * Describes range records for protobuf-net. Each RangeDefine pairs an ID and a Weight with a
 * repeated list of ints, a generation-order enum and a text SceneNo, and RangeInfoFile carries any
 * number of them as repeated field 1. Members at their declared defaults are left off the wire and
 * restored from the field initializers on read.
 */
using System;
using System.Collections.Generic;

namespace GameDef
{
  [global::ProtoBuf.ProtoContract(Name = @"RangeDefine")]
  [Serializable]
  public class RangeDefine : global::ProtoBuf.IExtensible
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
    /// GroupIndex is an unpacked repeated int field, so each element is written with its own tag 2
    /// header. List order is preserved, and duplicates stay as separate entries.
    /// </summary>
    private readonly global::System.Collections.Generic.List<int> _GroupIndex = new global::System.Collections.Generic.List<int>();
    [global::ProtoBuf.ProtoMember(2, Name = @"GroupIndex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<int> GroupIndex
    {
      get { return _GroupIndex; }
    }

    private int _Weight;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"Weight", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int Weight
    {
      get { return _Weight; }
      set { _Weight = value; }
    }
    /// <summary>
    /// A record with no tag 4 reads back as InOrder, the same value the initializer sets, and
    /// InOrder itself is never written.
    /// </summary>
    private EGenGroupType _GenGroupType = EGenGroupType.InOrder;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"GenGroupType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(EGenGroupType.InOrder)]
    public EGenGroupType GenGroupType
    {
      get { return _GenGroupType; }
      set { _GenGroupType = value; }
    }
    /// <summary>
    /// SceneNo is text here. An empty string counts as the default and is not written, so empty and
    /// absent cannot be told apart after a round trip.
    /// </summary>
    private string _SceneNo = "";
    [global::ProtoBuf.ProtoMember(5,IsRequired = false , Name = @"SceneNo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string SceneNo
    {
      get { return _SceneNo; }
      set { _SceneNo = value; }
    }
    /// <summary>
    /// Holds any unknown tags read for this range so they are written back out with it.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::ProtoBuf.ProtoContract(Name = @"RangeInfoFile")]
  [Serializable]
  public class RangeInfoFile : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Read-only list that protobuf-net fills by appending each decoded RangeDefine in wire order.
    /// </summary>
    private readonly global::System.Collections.Generic.List<RangeDefine> _RangeInfo = new global::System.Collections.Generic.List<RangeDefine>();
    [global::ProtoBuf.ProtoMember(1, Name = @"RangeInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<RangeDefine> RangeInfo
    {
      get { return _RangeInfo; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
