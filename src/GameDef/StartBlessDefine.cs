/*
 * Protobuf-net contracts for bless records: StartBlessFile wraps a repeated field 1 of
 * StartBlessDefine entries, and each entry carries an ID, a BlessType and seven integer settings.
 * Decoding a StartBlessFile fills the file's existing list in place. A field that is absent or
 * equal to its declared default is left out on write, and on read it keeps its initial value.
 */
#region Designer generated code

namespace GameDef {
  #region Messages

  /// <summary>
  ///类定义
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"StartBlessDefine")]
  [global:: System. Serializable]
  public partial class StartBlessDefine : global::ProtoBuf.IExtensible {
    /// <summary>
    /// protobuf-net creates instances through this parameterless constructor before it assigns any
    /// decoded members.
    /// </summary>
    public StartBlessDefine() {
    }

    private int _ID;
    /// <summary>
    /// Field 1 is written as a varint. With IsRequired false and DefaultValue 0, an ID of 0 is
    /// never written, and a record without field 2 still decodes with ID 0.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int ID {
      get { return _ID; }
      set { _ID = value; }
    }
    /// <summary>
    /// The initializer matches the DefaultValue attribute below. A Type equal to SB_Speed is
    /// omitted on write, and a record with no field 2 decodes as SB_Speed rather than as any other
    /// enum value.
    /// </summary>
    private BlessType _Type = BlessType.SB_Speed;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"Type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(BlessType.SB_Speed)]
    public BlessType Type {
      get { return _Type; }
      set { _Type = value; }
    }

    /// <summary>
    /// NeedCoin and NeedStar follow the same varint rules: a negative value is still written, and
    /// it takes the long ten-byte varint form.
    /// </summary>
    private int _NeedCoin;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"NeedCoin", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int NeedCoin {
      get { return _NeedCoin; }
      set { _NeedCoin = value; }
    }

    private int _NeedStar;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"NeedStar", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int NeedStar {
      get { return _NeedStar; }
      set { _NeedStar = value; }
    }

    /// <summary>
    /// The wire name is lowercase, but only the field number 5 identifies the value in the binary
    /// encoding. Renaming the property keeps existing data readable; renumbering it does not.
    /// </summary>
    private int _duration;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"duration", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int duration {
      get { return _duration; }
      set { _duration = value; }
    }

    private int _ShieldCount;
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"ShieldCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int ShieldCount {
      get { return _ShieldCount; }
      set { _ShieldCount = value; }
    }

    private int _Level;
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"Level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int Level {
      get { return _Level; }
      set { _Level = value; }
    }

    /// <summary>
    /// Description and Name are int fields 8 and 9, not strings, so they carry plain integers on
    /// the wire.
    /// </summary>
    private int _Description;
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name = @"Description", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int Description {
      get { return _Description; }
      set { _Description = value; }
    }

    private int _Name;
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name = @"Name", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int Name {
      get { return _Name; }
      set { _Name = value; }
    }
    /// <summary>
    /// Holds fields from the stream whose numbers this contract does not declare, so they survive a
    /// read followed by a write. Extensible.GetExtensionObject creates this holder only when
    /// createIfMissing is true.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  ///加载文件
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"StartBlessFile")]
  [global:: System. Serializable]
  public partial class StartBlessFile : global::ProtoBuf.IExtensible {
    public StartBlessFile() {
    }

    /// <summary>
    /// The list object is created once and never replaced, so protobuf-net appends decoded entries
    /// to it. Each entry is encoded as a length-prefixed nested message under field 1.
    /// </summary>
    private readonly global::System.Collections.Generic.List<StartBlessDefine> _StartBless = new global::System.Collections.Generic.List<StartBlessDefine>();
    [global::ProtoBuf.ProtoMember(1, Name=@"StartBless", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<StartBlessDefine> StartBless {
      get { return _StartBless; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  #endregion

  #region Services
  #endregion
}

#endregion Designer generated code
