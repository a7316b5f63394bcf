/*
 * Describes the protobuf-net messages for coin purchase records. ShoppingCoinDefine holds three
 * optional varint ints under tags 1 to 3, and ShoppingCoinInfoFile lists any number of them under
 * tag 1. A member left at 0 is not written and reads back as 0.
 */
using System;
using System.Collections.Generic;

namespace GameDef
{
  [global::ProtoBuf.ProtoContract(Name = @"ShoppingCoinDefine")]
  [Serializable]
  public class ShoppingCoinDefine : global::ProtoBuf.IExtensible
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
    /// Money and EqualCoinNum are independent ints, and nothing here links one to the other.
    /// Negative values round-trip but take ten bytes each on the wire.
    /// </summary>
    private int _Money;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"Money", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int Money
    {
      get { return _Money; }
      set { _Money = value; }
    }
    private int _EqualCoinNum;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"EqualCoinNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int EqualCoinNum
    {
      get { return _EqualCoinNum; }
      set { _EqualCoinNum = value; }
    }
    /// <summary>
    /// Unknown tags read for this record are stored here and written back with it.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::ProtoBuf.ProtoContract(Name = @"ShoppingCoinInfoFile")]
  [Serializable]
  public class ShoppingCoinInfoFile : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// protobuf-net appends each decoded record to this read-only list, keeping wire order.
    /// </summary>
    private readonly global::System.Collections.Generic.List<ShoppingCoinDefine> _ShoppingCoinInfo = new global::System.Collections.Generic.List<ShoppingCoinDefine>();
    [global::ProtoBuf.ProtoMember(1, Name = @"ShoppingCoinInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<ShoppingCoinDefine> ShoppingCoinInfo
    {
      get { return _ShoppingCoinInfo; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
