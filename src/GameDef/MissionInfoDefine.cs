/*
 * Defines two protobuf-net contracts: MissionInfoExDefine holds one record of int and enum
 * settings, and MissionInfoExFile wraps a repeated list of those records as field 1, so a whole
 * table is read or written as one message. Each record member is optional on the wire and has a
 * DefaultValue equal to its initial value. A member left at its default is not written, and it
 * reads back as that default. Unknown fields met while reading are kept through the IExtensible
 * hook and written out again on the next serialize.
 */
using System;
using System.Collections.Generic;

namespace GameDef
{
  /// <summary>
  /// Tags 1 to 9 fix the binary layout of each record. The Name strings and property names never
  /// appear in the binary form, so renaming a property keeps old data readable, while renumbering a
  /// tag does not.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name = @"MissionInfoExDefine")]
  [Serializable]
  public class MissionInfoExDefine : global::ProtoBuf.IExtensible
  {
    private int _Id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"Id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int Id
    {
      get { return _Id; }
      set { _Id = value; }
    }
    /// <summary>
    /// Name and Description are ints, not text. Like every int member here, they use varint
    /// (TwosComplement) encoding, so 0 is omitted entirely and a negative value costs ten bytes.
    /// </summary>
    private int _Name;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"Name", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int Name
    {
      get { return _Name; }
      set { _Name = value; }
    }
    private int _Description;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"Description", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int Description
    {
      get { return _Description; }
      set { _Description = value; }
    }
    /// <summary>
    /// The initializer and DefaultValue must name the same member. Ex_Distance is never serialized,
    /// and a record without tag 4 reads back as Ex_Distance because the initializer runs before the
    /// tags that are present are applied. Enum values travel as their underlying integer.
    /// </summary>
    private MissionTypeEx _Type = MissionTypeEx.Ex_Distance;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"Type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(MissionTypeEx.Ex_Distance)]
    public MissionTypeEx Type
    {
      get { return _Type; }
      set { _Type = value; }
    }
    private int _GainCount;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"GainCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int GainCount
    {
      get { return _GainCount; }
      set { _GainCount = value; }
    }
    private int _CoolingTime;
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"CoolingTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int CoolingTime
    {
      get { return _CoolingTime; }
      set { _CoolingTime = value; }
    }
    private int _Weight;
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"Weight", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int Weight
    {
      get { return _Weight; }
      set { _Weight = value; }
    }
    /// <summary>
    /// Isrefresh is an int, so any integer survives a round trip, not just 0 or 1.
    /// </summary>
    private int _Isrefresh;
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name = @"Isrefresh", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int Isrefresh
    {
      get { return _Isrefresh; }
      set { _Isrefresh = value; }
    }
    private int _Level;
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name = @"Level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int Level
    {
      get { return _Level; }
      set { _Level = value; }
    }
    /// <summary>
    /// Created lazily by protobuf-net when unknown tags arrive, or when GetExtensionObject is
    /// called with createIfMissing true. It stays null for records that carry only known fields.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::ProtoBuf.ProtoContract(Name = @"MissionInfoExFile")]
  [Serializable]
  public class MissionInfoExFile : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// The list has no setter, so protobuf-net adds each decoded record to this existing instance.
    /// Merging a second payload into the same object appends its records rather than replacing
    /// them, and an empty list writes nothing.
    /// </summary>
    private readonly global::System.Collections.Generic.List<MissionInfoExDefine> _MissionInfo = new global::System.Collections.Generic.List<MissionInfoExDefine>();
    [global::ProtoBuf.ProtoMember(1, Name = @"MissionInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<MissionInfoExDefine> MissionInfo
    {
      get { return _MissionInfo; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
