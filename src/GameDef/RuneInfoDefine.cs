/*
 * Declares the protobuf-net contract for single rune records, RuneDefine, and the RuneInfoFile
 * message that holds a repeated list of them under tag 1. RuneDefine keeps ints, an enum, one
 * 32-bit float and three strings. Members equal to their DefaultValue are not written, and a
 * missing tag reads back as the value set by the field initializer.
 */
using System;
using System.Collections.Generic;

namespace GameDef
{
  [global::ProtoBuf.ProtoContract(Name = @"RuneDefine")]
  [Serializable]
  public class RuneDefine : global::ProtoBuf.IExtensible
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
    /// Name, Icon and Effect are strings with "" as both initializer and default. An empty string
    /// is therefore never written and cannot be told from a missing tag after reading.
    /// </summary>
    private string _Name = "";
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"Name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string Name
    {
      get { return _Name; }
      set { _Name = value; }
    }
    /// <summary>
    /// RuneNone is the default and is left off the wire, so a record without tag 3 comes back as
    /// RuneNone.
    /// </summary>
    private ERuneType _RuneType = ERuneType.RuneNone;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"RuneType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(ERuneType.RuneNone)]
    public ERuneType RuneType
    {
      get { return _RuneType; }
      set { _RuneType = value; }
    }
    /// <summary>
    /// DuraTime is a four-byte fixed float, while Value at tag 5 is a varint int. Changing either
    /// member's type or DataFormat changes its wire encoding, so data already stored under that tag
    /// would no longer decode as it did.
    /// </summary>
    private float _DuraTime;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"DuraTime", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    [global::System.ComponentModel.DefaultValue(default(float))]
    public float DuraTime
    {
      get { return _DuraTime; }
      set { _DuraTime = value; }
    }
    private int _Value;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"Value", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int Value
    {
      get { return _Value; }
      set { _Value = value; }
    }
    /// <summary>
    /// Weight is a plain varint int; 0 is omitted and reads back as 0.
    /// </summary>
    private int _Weight;
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"Weight", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int Weight
    {
      get { return _Weight; }
      set { _Weight = value; }
    }
    private string _Icon = "";
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"Icon", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string Icon
    {
      get { return _Icon; }
      set { _Icon = value; }
    }
    private string _Effect = "";
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name = @"Effect", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string Effect
    {
      get { return _Effect; }
      set { _Effect = value; }
    }
    /// <summary>
    /// Keeps unknown tags read for this rune so they are written back on the next serialize.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::ProtoBuf.ProtoContract(Name = @"RuneInfoFile")]
  [Serializable]
  public class RuneInfoFile : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// The list is exposed read-only, and protobuf-net appends each decoded RuneDefine to it in
    /// wire order.
    /// </summary>
    private readonly global::System.Collections.Generic.List<RuneDefine> _RuneInfo = new global::System.Collections.Generic.List<RuneDefine>();
    [global::ProtoBuf.ProtoMember(1, Name = @"RuneInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<RuneDefine> RuneInfo
    {
      get { return _RuneInfo; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
