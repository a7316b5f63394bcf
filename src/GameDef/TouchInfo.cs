/*
 * Protobuf-net contracts for per-scene motion settings. TouchInfoFile wraps a repeated field 1 of
 * TouchDefine records. Each record is keyed by ID and SceneNo and holds eight floats: brake
 * acceleration, acceleration, starting speed and speed limit, each in an up and a down variant.
 * The floats use field numbers 3 to 10, all default to 0, and are omitted from the encoding when
 * they equal 0.
 */
#region Designer generated code

namespace GameDef {
  #region Messages

  /// <summary>
  ///类定义
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"TouchDefine")]
  [global:: System. Serializable]
  public partial class TouchDefine : global::ProtoBuf.IExtensible {
    public TouchDefine() {
    }

    /// <summary>
    /// ID and SceneNo are plain varint ints. Nothing in the contract makes either one unique, so a
    /// file can hold several records for the same scene.
    /// </summary>
    private int _ID;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int ID {
      get { return _ID; }
      set { _ID = value; }
    }

    private int _SceneNo;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"SceneNo", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int SceneNo {
      get { return _SceneNo; }
      set { _SceneNo = value; }
    }

    /// <summary>
    /// FixedSize writes the float as exactly 4 bytes (fixed32 wire type), which is the standard
    /// protobuf form for float. The bit pattern is stored as is, so values decode exactly as they
    /// were written.
    /// </summary>
    private float _DownBrakeAccelerate;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"DownBrakeAccelerate", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    [global::System.ComponentModel.DefaultValue(default(float))]
    public float DownBrakeAccelerate {
      get { return _DownBrakeAccelerate; }
      set { _DownBrakeAccelerate = value; }
    }

    private float _UpBrakeAccelerate;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"UpBrakeAccelerate", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    [global::System.ComponentModel.DefaultValue(default(float))]
    public float UpBrakeAccelerate {
      get { return _UpBrakeAccelerate; }
      set { _UpBrakeAccelerate = value; }
    }

    /// <summary>
    /// Each Down/Up pair is made of independent fields. Nothing in the contract ties a Limit speed
    /// to its Origin speed or checks the sign of any value, so consumers must handle any
    /// combination.
    /// </summary>
    private float _DownAccelerate;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"DownAccelerate", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    [global::System.ComponentModel.DefaultValue(default(float))]
    public float DownAccelerate {
      get { return _DownAccelerate; }
      set { _DownAccelerate = value; }
    }

    private float _UpAccelerate;
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"UpAccelerate", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    [global::System.ComponentModel.DefaultValue(default(float))]
    public float UpAccelerate {
      get { return _UpAccelerate; }
      set { _UpAccelerate = value; }
    }

    /// <summary>
    /// A zero starting speed is indistinguishable on the wire from a missing field, because both
    /// decode to the default 0.
    /// </summary>
    private float _OriginUpSpeed;
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"OriginUpSpeed", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    [global::System.ComponentModel.DefaultValue(default(float))]
    public float OriginUpSpeed {
      get { return _OriginUpSpeed; }
      set { _OriginUpSpeed = value; }
    }

    private float _OriginDownSpeed;
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name = @"OriginDownSpeed", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    [global::System.ComponentModel.DefaultValue(default(float))]
    public float OriginDownSpeed {
      get { return _OriginDownSpeed; }
      set { _OriginDownSpeed = value; }
    }

    private float _LimitUpSpeed;
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name = @"LimitUpSpeed", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    [global::System.ComponentModel.DefaultValue(default(float))]
    public float LimitUpSpeed {
      get { return _LimitUpSpeed; }
      set { _LimitUpSpeed = value; }
    }

    private float _LimitDownSpeed;
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name = @"LimitDownSpeed", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    [global::System.ComponentModel.DefaultValue(default(float))]
    public float LimitDownSpeed {
      get { return _LimitDownSpeed; }
      set { _LimitDownSpeed = value; }
    }
    /// <summary>
    /// Keeps fields with undeclared numbers so they can be written back out. The holder is created
    /// lazily, only when GetExtensionObject is called with createIfMissing set.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  ///加载文件
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"TouchInfoFile")]
  [global:: System. Serializable]
  public partial class TouchInfoFile : global::ProtoBuf.IExtensible {
    public TouchInfoFile() {
    }

    /// <summary>
    /// The list is readonly and exposed without a setter, so decoding adds TouchDefine entries to
    /// the existing instance. Callers can clear or add entries but cannot swap in another list.
    /// </summary>
    private readonly global::System.Collections.Generic.List<TouchDefine> _TouchInfo = new global::System.Collections.Generic.List<TouchDefine>();
    [global::ProtoBuf.ProtoMember(1, Name=@"TouchInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<TouchDefine> TouchInfo {
      get { return _TouchInfo; }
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
