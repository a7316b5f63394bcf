/*
 * Defines the protobuf-net message classes for the client's configuration data, with each property
 * tag fixing the wire identity of one field. ClientConfig is the root message and holds up to
 * thirteen nested table messages, each at its own tag. Each table class (a name ending in File)
 * wraps one repeated list of row messages (a name ending in Define). Each row carries an integer
 * ID plus typed columns. Every class implements IExtensible, so fields a reader does not know are
 * kept in a private extension object instead of being dropped.
 */
using System.Collections.Generic;
using UnityEngine;
using ProtoBuf;

namespace GameDef
{
    /// <summary>
    /// Root message. Every member is an optional nested table, and a null property means that table
    /// is absent from the data. Tags run from 1 to 13 with no gaps, so a new table needs a new tag
    /// rather than a reused one.
    /// </summary>
    [System.Serializable, ProtoContract(Name = @"ClientConfig")]
    public class ClientConfig : IExtensible
    {
        /// <summary>
        /// Stays null unless the incoming data contains tag 1 or a caller assigns it. Code that
        /// reads ClientConfig must expect null for any table.
        /// </summary>
        private SceneInfoFile _SceneInfo;
        /// <summary>
        /// Matching during deserialization is by the tag number alone. Renaming the property keeps
        /// old data readable, but changing the number makes existing data land in a different
        /// member or be ignored.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name = @"SceneInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [System.ComponentModel.DefaultValue(null)]
        public SceneInfoFile SceneInfo
        {
            get { return _SceneInfo; }
            set { _SceneInfo = value; }
        }

        /// <summary>
        /// Same pattern as SceneInfo: nullable backing field behind a plain property, with only the
        /// tag number and type changing per member.
        /// </summary>
        private RangeInfoFile _RangeInfo;
        [ProtoMember(2, IsRequired = false, Name = @"RangeInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [System.ComponentModel.DefaultValue(null)]
        public RangeInfoFile RangeInfo
        {
            get { return _RangeInfo; }
            set { _RangeInfo = value; }
        }

        private TouchInfoFile _TouchInfo;
        [ProtoMember(3, IsRequired = false, Name = @"TouchInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [System.ComponentModel.DefaultValue(null)]
        public TouchInfoFile TouchInfo
        {
            get { return _TouchInfo; }
            set { _TouchInfo = value; }
        }

        private MissionInfoExFile _MissionInfoEx;
        [ProtoMember(4, IsRequired = false, Name = @"MissionInfoEx", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [System.ComponentModel.DefaultValue(null)]
        public MissionInfoExFile MissionInfoEx
        {
            get { return _MissionInfoEx; }
            set { _MissionInfoEx = value; }
        }

        private DramaticStarInfoFile _DramaticStarInfo;
        [ProtoMember(5, IsRequired = false, Name = @"DramaticStarInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [System.ComponentModel.DefaultValue(null)]
        public DramaticStarInfoFile DramaticStarInfo
        {
            get { return _DramaticStarInfo; }
            set { _DramaticStarInfo = value; }
        }

        private UnlockRoleInfoFile _UnlockRoleInfo;
        [ProtoMember(6, IsRequired = false, Name = @"UnlockRoleInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [System.ComponentModel.DefaultValue(null)]
        public UnlockRoleInfoFile UnlockRoleInfo
        {
            get { return _UnlockRoleInfo; }
            set { _UnlockRoleInfo = value; }
        }

        private ShoppingCoinInfoFile _ShoppingCoinInfo;
        [ProtoMember(7, IsRequired = false, Name = @"ShoppingCoinInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [System.ComponentModel.DefaultValue(null)]
        public ShoppingCoinInfoFile ShoppingCoinInfo
        {
            get { return _ShoppingCoinInfo; }
            set { _ShoppingCoinInfo = value; }
        }

        private DeityBlessingInfoFile _DeityBlessingInfo;
        [ProtoMember(8, IsRequired = false, Name = @"DeityBlessingInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [System.ComponentModel.DefaultValue(null)]
        public DeityBlessingInfoFile DeityBlessingInfo
        {
            get { return _DeityBlessingInfo; }
            set { _DeityBlessingInfo = value; }
        }

        /// <summary>
        /// The type name LocalizationFile does not follow the InfoFile suffix the other tables use,
        /// so a search for table types by that suffix would miss this one.
        /// </summary>
        private LocalizationFile _LocalizationInfo;
        [ProtoMember(9, IsRequired = false, Name = @"LocalizationInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [System.ComponentModel.DefaultValue(null)]
        public LocalizationFile LocalizationInfo
        {
            get { return _LocalizationInfo; }
            set { _LocalizationInfo = value; }
        }

        /// <summary>
        /// Tag 10. The declaration order of the properties has no effect on the wire, because
        /// protobuf-net identifies each field by its tag number alone.
        /// </summary>
        private LevelDescInfoFile _LevelDescInfo;
        [ProtoMember(10, IsRequired = false, Name = @"LevelDescInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [System.ComponentModel.DefaultValue(null)]
        public LevelDescInfoFile LevelDescInfo
        {
            get { return _LevelDescInfo; }
            set { _LevelDescInfo = value; }
        }

        private RuneInfoFile _RuneInfo;
        [ProtoMember(11, IsRequired = false, Name = @"RuneInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [System.ComponentModel.DefaultValue(null)]
        public RuneInfoFile RuneInfo
        {
            get { return _RuneInfo; }
            set { _RuneInfo = value; }
        }

        private RuneGroupInfoFile _RuneGroupInfo;
        [ProtoMember(12, IsRequired = false, Name = @"RuneGroupInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [System.ComponentModel.DefaultValue(null)]
        public RuneGroupInfoFile RuneGroupInfo
        {
            get { return _RuneGroupInfo; }
            set { _RuneGroupInfo = value; }
        }

        private StartBlessFile _StartBless;
        [ProtoMember(13, IsRequired = false, Name = @"StartBless", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [System.ComponentModel.DefaultValue(null)]
        public StartBlessFile StartBless
        {
            get { return _StartBless; }
            set { _StartBless = value; }
        }

        /// <summary>
        /// Created lazily and holds raw unknown fields read from newer data, so that they are
        /// written back out when this object is serialized again.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Explicit interface implementation, so the member is reachable only through IExtensible.
        /// With createIfMissing false it may return null when no unknown fields were read.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// A single row of the level description table, keyed by ID and placed by Chapter and Level.
    /// Rune is carried as a plain string whose format this class does not check.
    /// </summary>
    [System.Serializable, ProtoContract(Name = @"LevelDescDefine")]
    public class LevelDescDefine : IExtensible
    {
        /// <summary>
        /// Starts at 0, which equals the declared default. An ID of 0 is therefore never written
        /// and cannot be told apart from a missing ID after a round trip.
        /// </summary>
        private int _ID;

        /// <summary>
        /// TwosComplement writes the int as a plain varint. Small positive values take one byte (5
        /// becomes 0x05), but any negative value such as -1 is sign-extended to ten bytes.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name = @"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(int))]
        public int ID
        {
            get { return _ID; }
            set { _ID = value; }
        }

        /// <summary>
        /// Chapter and Level follow the same rules as ID: optional, default 0, and left out of the
        /// output when they are 0.
        /// </summary>
        private int _Chapter;
        [ProtoMember(2, IsRequired = false, Name = @"Chapter", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(int))]
        public int Chapter
        {
            get { return _Chapter; }
            set { _Chapter = value; }
        }

        private int _Level;
        [ProtoMember(3, IsRequired = false, Name = @"Level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(int))]
        public int Level
        {
            get { return _Level; }
            set { _Level = value; }
        }

        /// <summary>
        /// Initialised to string.Empty to match DefaultValue(""). A row without a rune string then
        /// reads back as empty rather than null, and an empty value is not written.
        /// </summary>
        private string _Rune = string.Empty;
        [ProtoMember(4, IsRequired = false, Name = @"Rune", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [System.ComponentModel.DefaultValue("")]
        public string Rune
        {
            get { return _Rune; }
            set { _Rune = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Wrapper message for the level description rows. Its only field is the repeated list at tag
    /// 1.
    /// </summary>
    [System.Serializable, ProtoContract(Name = @"LevelDescInfoFile")]
    public class LevelDescInfoFile : IExtensible
    {
        /// <summary>
        /// Readonly and exposed without a setter, so protobuf-net appends deserialized rows to this
        /// existing list. Deserializing into an instance that already holds rows adds to them
        /// rather than replacing them.
        /// </summary>
        private readonly List<LevelDescDefine> _LevelDescInfo = new List<LevelDescDefine>();
        /// <summary>
        /// Written as one length-prefixed LevelDescDefine message per element under tag 1, in list
        /// order. An empty list writes nothing.
        /// </summary>
        [ProtoMember(1, Name = @"LevelDescInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<LevelDescDefine> LevelDescInfo
        {
            get { return _LevelDescInfo; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// A single row of the blessing table: an ID, a TriggerDist threshold, the kind of blessing,
    /// and a Num amount. All four are optional integers.
    /// </summary>
    [System.Serializable, ProtoContract(Name = @"DeityBlessingDefine")]
    public class DeityBlessingDefine : IExtensible
    {
        private int _ID;
        [ProtoMember(1, IsRequired = false, Name = @"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(int))]
        public int ID
        {
            get { return _ID; }
            set { _ID = value; }
        }

        /// <summary>
        /// Stored as an int, so only whole values survive serialization.
        /// </summary>
        private int _TriggerDist;
        [ProtoMember(2, IsRequired = false, Name = @"TriggerDist", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(int))]
        public int TriggerDist
        {
            get { return _TriggerDist; }
            set { _TriggerDist = value; }
        }

        /// <summary>
        /// Typed with the GameDef EBlessingType enum. The enum member names and numbers fix which
        /// wire values map to which blessing.
        /// </summary>
        private EBlessingType _BlessingType;
        /// <summary>
        /// The enum is written as its underlying integer. A value equal to NoneBlessing, the
        /// declared default, is not written.
        /// </summary>
        [ProtoMember(3, IsRequired = false, Name = @"BlessingType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(global::GameDef.EBlessingType.NoneBlessing)]
        public EBlessingType BlessingType
        {
            get { return _BlessingType; }
            set { _BlessingType = value; }
        }

        /// <summary>
        /// Plain optional int. It is omitted from the output when 0.
        /// </summary>
        private int _Num;
        [ProtoMember(4, IsRequired = false, Name = @"Num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(int))]
        public int Num
        {
            get { return _Num; }
            set { _Num = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Wrapper for the blessing rows, one length-prefixed DeityBlessingDefine per element under tag
    /// 1.
    /// </summary>
    [System.Serializable, ProtoContract(Name = @"DeityBlessingInfoFile")]
    public class DeityBlessingInfoFile : IExtensible
    {
        private readonly List<DeityBlessingDefine> _DeityBlessingInfo = new List<DeityBlessingDefine>();
        [ProtoMember(1, Name = @"DeityBlessingInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<DeityBlessingDefine> DeityBlessingInfo
        {
            get { return _DeityBlessingInfo; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// A single star rating row keyed by ID and Level. Its conditions are a variable-length list of
    /// integers.
    /// </summary>
    [System.Serializable, ProtoContract(Name = @"DramaticStarDefine")]
    public class DramaticStarDefine : IExtensible
    {
        private int _ID;
        [ProtoMember(1, IsRequired = false, Name = @"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(int))]
        public int ID
        {
            get { return _ID; }
            set { _ID = value; }
        }

        private int _Level;
        [ProtoMember(2, IsRequired = false, Name = @"Level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(int))]
        public int Level
        {
            get { return _Level; }
            set { _Level = value; }
        }

        /// <summary>
        /// Not marked as packed, so each int is written with its own tag. For example, [1, 2, 3]
        /// becomes 6 bytes: tag 0x18 before each one-byte value. The list is readonly and filled by
        /// appending on read.
        /// </summary>
        private readonly List<int> _StarConditionList = new List<int>();
        [ProtoMember(3, Name = @"StarConditionList", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public List<int> StarConditionList
        {
            get { return _StarConditionList; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Wrapper for the star rows, one DramaticStarDefine message per element under tag 1.
    /// </summary>
    [System.Serializable, ProtoContract(Name = @"DramaticStarInfoFile")]
    public class DramaticStarInfoFile : IExtensible
    {
        private readonly List<DramaticStarDefine> _DramaticStarInfo = new List<DramaticStarDefine>();
        [ProtoMember(1, Name = @"DramaticStarInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<DramaticStarDefine> DramaticStarInfo
        {
            get { return _DramaticStarInfo; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// One localized text entry keyed by ID, with one string column per language at tags 2 to 9. A
    /// caller picks the column for the active language.
    /// </summary>
    [System.Serializable, ProtoContract(Name = @"LocalizationDefine")]
    public class LocalizationDefine : IExtensible
    {
        private int _ID;
        [ProtoMember(1, IsRequired = false, Name = @"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(int))]
        public int ID
        {
            get { return _ID; }
            set { _ID = value; }
        }

        /// <summary>
        /// Every language column starts as string.Empty. A language with no translation therefore
        /// reads back as empty, never null, and an empty column is not written.
        /// </summary>
        private string _ChineseSimplified = string.Empty;
        [ProtoMember(2, IsRequired = false, Name = @"ChineseSimplified", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [System.ComponentModel.DefaultValue("")]
        public string ChineseSimplified
        {
            get { return _ChineseSimplified; }
            set { _ChineseSimplified = value; }
        }

        private string _ChineseTraditional = string.Empty;
        [ProtoMember(3, IsRequired = false, Name = @"ChineseTraditional", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [System.ComponentModel.DefaultValue("")]
        public string ChineseTraditional
        {
            get { return _ChineseTraditional; }
            set { _ChineseTraditional = value; }
        }

        private string _English = string.Empty;
        [ProtoMember(4, IsRequired = false, Name = @"English", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [System.ComponentModel.DefaultValue("")]
        public string English
        {
            get { return _English; }
            set { _English = value; }
        }

        /// <summary>
        /// The text is stored as given. Any shaping for right-to-left display has to happen where
        /// the string is shown.
        /// </summary>
        private string _Arabic = string.Empty;
        [ProtoMember(5, IsRequired = false, Name = @"Arabic", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [System.ComponentModel.DefaultValue("")]
        public string Arabic
        {
            get { return _Arabic; }
            set { _Arabic = value; }
        }

        private string _German = string.Empty;
        [ProtoMember(6, IsRequired = false, Name = @"German", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [System.ComponentModel.DefaultValue("")]
        public string German
        {
            get { return _German; }
            set { _German = value; }
        }

        private string _French = string.Empty;
        [ProtoMember(7, IsRequired = false, Name = @"French", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [System.ComponentModel.DefaultValue("")]
        public string French
        {
            get { return _French; }
            set { _French = value; }
        }

        /// <summary>
        /// Tag 8. The property name Spain is part of the contract Name, so keep it as it stands
        /// unless every reader of the schema changes too.
        /// </summary>
        private string _Spain = string.Empty;
        [ProtoMember(8, IsRequired = false, Name = @"Spain", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [System.ComponentModel.DefaultValue("")]
        public string Spain
        {
            get { return _Spain; }
            set { _Spain = value; }
        }

        private string _Japanese = string.Empty;
        [ProtoMember(9, IsRequired = false, Name = @"Japanese", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [System.ComponentModel.DefaultValue("")]
        public string Japanese
        {
            get { return _Japanese; }
            set { _Japanese = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Wrapper holding every localization row under tag 1. Duplicate IDs are not rejected, and the
    /// list keeps every row in file order.
    /// </summary>
    [System.Serializable, ProtoContract(Name = @"LocalizationFile")]
    public class LocalizationFile : IExtensible
    {
        private readonly List<LocalizationDefine> _LocalizationInfo = new List<LocalizationDefine>();
        [ProtoMember(1, Name = @"LocalizationInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<LocalizationDefine> LocalizationInfo
        {
            get { return _LocalizationInfo; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Table of avatar rows with the same single-list layout. ClientConfig has no member of this
    /// type.
    /// </summary>
    [System.Serializable, ProtoContract(Name = @"AvatarInfoFile")]
    public class AvatarInfoFile : IExtensible
    {
        /// <summary>
        /// Readonly list populated by appending on deserialization, like the other tables.
        /// </summary>
        private readonly List<AvatarDefine> _AvatarInfo = new List<AvatarDefine>();
        [ProtoMember(1, Name = @"AvatarInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<AvatarDefine> AvatarInfo
        {
            get { return _AvatarInfo; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// A single avatar row: an int ID and four string columns, each defaulting to empty. The
    /// strings are stored verbatim, with no lookup or validation here.
    /// </summary>
    [System.Serializable, ProtoContract(Name = @"AvatarDefine")]
    public class AvatarDefine : IExtensible
    {
        private int _ID;
        [ProtoMember(1, IsRequired = false, Name = @"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(int))]
        public int ID
        {
            get { return _ID; }
            set { _ID = value; }
        }

        /// <summary>
        /// Name, Skin, Animator and Effect each default to string.Empty and are omitted when empty.
        /// </summary>
        private string _Name = string.Empty;
        [ProtoMember(2, IsRequired = false, Name = @"Name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [System.ComponentModel.DefaultValue("")]
        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }

        private string _Skin = string.Empty;
        [ProtoMember(3, IsRequired = false, Name = @"Skin", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [System.ComponentModel.DefaultValue("")]
        public string Skin
        {
            get { return _Skin; }
            set { _Skin = value; }
        }

        private string _Animator = string.Empty;
        [ProtoMember(4, IsRequired = false, Name = @"Animator", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [System.ComponentModel.DefaultValue("")]
        public string Animator
        {
            get { return _Animator; }
            set { _Animator = value; }
        }

        private string _Effect = string.Empty;
        [ProtoMember(5, IsRequired = false, Name = @"Effect", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [System.ComponentModel.DefaultValue("")]
        public string Effect
        {
            get { return _Effect; }
            set { _Effect = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
