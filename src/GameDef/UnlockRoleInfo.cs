/*
 * Protobuf-net contracts for role unlock data. UnlockRoleInfoFile wraps a repeated field 1 of
 * UnlockRoleDefine entries, each with an ID, a name, a price, a NeedStar count and a description.
 * Values equal to their defaults (0 or empty string) are left out when encoding and restored from
 * initializers when decoding.
 */
#region Designer generated code

namespace GameDef {
  #region Messages

  /// <summary>
  ///类定义
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"UnlockRoleDefine")]
  [global:: System. Serializable]
  public partial class UnlockRoleDefine : global::ProtoBuf.IExtensible {
    public UnlockRoleDefine() {
    }

    /// <summary>
    /// Field 1 is a varint int. A value of 0 is not written, because it equals the declared
    /// default.
    /// </summary>
    private int _ID;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int ID {
      get { return _ID; }
      set { _ID = value; }
    }

    /// <summary>
    /// The field starts as string.Empty to match DefaultValue(""). An empty name is therefore not
    /// written, and a record without field 2 reads back as empty rather than null. Strings travel
    /// as length-prefixed UTF-8 bytes.
    /// </summary>
    private string _RoleName = string.Empty;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"RoleName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string RoleName {
      get { return _RoleName; }
      set { _RoleName = value; }
    }

    /// <summary>
    /// RolePrice and NeedStar are independent ints. The contract sets no range, so a negative price
    /// is stored as a ten-byte varint.
    /// </summary>
    private int _RolePrice;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"RolePrice", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int RolePrice {
      get { return _RolePrice; }
      set { _RolePrice = value; }
    }

    private int _NeedStar;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"NeedStar", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int NeedStar {
      get { return _NeedStar; }
      set { _NeedStar = value; }
    }

    /// <summary>
    /// Same empty-string default rule as RoleName. The text itself goes on the wire, not an integer
    /// key.
    /// </summary>
    private string _Description = string.Empty;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"Description", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string Description {
      get { return _Description; }
      set { _Description = value; }
    }
    /// <summary>
    /// Holds unknown fields from the stream so they are carried through a read and write.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  ///加载文件
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"UnlockRoleInfoFile")]
  [global:: System. Serializable]
  public partial class UnlockRoleInfoFile : global::ProtoBuf.IExtensible {
    public UnlockRoleInfoFile() {
    }

    /// <summary>
    /// Decoding appends to this existing list. It is never reassigned, so any reference a caller
    /// holds keeps seeing the decoded entries.
    /// </summary>
    private readonly global::System.Collections.Generic.List<UnlockRoleDefine> _UnlockRoleInfo = new global::System.Collections.Generic.List<UnlockRoleDefine>();
    [global::ProtoBuf.ProtoMember(1, Name=@"UnlockRoleInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<UnlockRoleDefine> UnlockRoleInfo {
      get { return _UnlockRoleInfo; }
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
