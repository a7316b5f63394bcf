using ProtoBuf;

namespace GameDef
{
    /// <summary>
    /// Audio clip config record; named by BigCoinPanel, which reads none of it.
    /// </summary>
    [System.Serializable, ProtoContract(Name = @"AudioClipDefine")]
    public class AudioClipDefine : IExtensible
    {
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
