/*
 * Defines the save-game records that protobuf-net turns to and from bytes. An Archive holds one
 * key string and a list of ArchiveData records. Each record holds counters, flags and lists, some
 * of them lists of the small MissionProgress, MissionCooling, RuneEffectLevel and StartBlessLevel
 * messages. Every property is bound to a numeric ProtoMember tag, and those tags, not names or
 * declaration order, fix the byte layout, so changing a tag makes existing save bytes land in the
 * wrong property or be skipped. Each class implements IExtensible, so fields whose tags it does
 * not declare are kept in a private store and written again on save.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;

namespace ArchiveDef
{
	/// <summary>
	/// Scalar members below are marked IsRequired = false with a DefaultValue equal to the field's
	/// initial value, so protobuf-net writes a member only when it differs from that default. A
	/// record left at zero, false, empty string and empty lists serializes to an empty message, and
	/// reading it back yields the same values from the initializers.
	/// </summary>
	[ProtoContract(Name = "ArchiveData")]
	[Serializable]
	public class ArchiveData : IExtensible
	{
		/// <summary>
		/// Starts as string.Empty to match the DefaultValue("") on UnavailableID; reading a record
		/// begins from a newly constructed object, so a string member absent from the bytes comes
		/// back as this empty string.
		/// </summary>
		private string _UnavailableID=string.Empty;
		
		private int _Coin;
		
		private int _BestDistance;
		
		private bool _MuteAudio;
		
		private int _PassedLevel;
		
		/// <summary>
		/// Collection fields are readonly and their properties have no setter, so protobuf-net
		/// fills them by calling Add on the list the constructor already made; deserializing into
		/// an object that already holds entries appends to them.
		/// </summary>
		private readonly List<int> _ActivedRoleList = new List<int>();
		
		private readonly List<int> _StarList = new List<int>();
		
		private int _SpeedItem;
		
		private int _ShieldItem;
		
		private int _SonicWaveItem;
		
		private int _ReviveItem;
		
		private int _MissionShortProgress;
		
		private int _MissionMiddleProgress;
		
		private int _MissionLongProgress;
		
		private int _MissionShortID;
		
		private int _MissionMiddleID;
		
		private int _MissionLongID;
		
		private int _EquipedSkin;
		
		private bool _PlayStory;
		
		private int _TotalDistance;
		
		private int _TotalCoin;
		
		private readonly List<int> _LevelBestGrade = new List<int>();
		
		private int _SprintBestGrade;
		
		private int _InfniteBestGrade;
		
		private int _UnLockAniProgress;
		
		private readonly List<MissionProgress> _MissionProgressList = new List<MissionProgress>();
		
		private readonly List<MissionCooling> _MissionCoolingList = new List<MissionCooling>();
		
		private int _FileVersion;
		
		private readonly List<RuneEffectLevel> _RuneEffectLevelInfoList = new List<RuneEffectLevel>();
		
		private readonly List<StartBlessLevel> _StartBlessLevelInfoList = new List<StartBlessLevel>();
		
		private int _UseStar;
		
		private int _InfniteBestCoin;
		
		private int _AnChaoLaiXi;
		
		private int _PingAnXiQi;
		
		private int _BaoZangMiJing;
		
		private int _ZhouLingDuHe;
		
		private int _JiFengQingYang;
		
		private int _YuLingJiangShen;
		
		private int _QingYuZhaoLai;
		
		private int _ChengFengJiXing;
		
		private int _FengShouYuYuan;
		
		private int _RuQiFuZhi;
		
		private int _ShenCiLingYuan;
		
		private int _YuFengZhiLing;
		
		private int _BuXiuZhiQu;
		
		private int _MingYunFeiFan;
		
		private int _JingMiPingHe;
		
		private int _HeQingHaiYan;
		
		private int _QingKongWanLi;
		
		private int _ManBuYuZhong;
		
		private int _ZhanChiFeiXiang;
		
		private int _FengLingZhiZhu;
		
		private int _FengRangShenLing;
		
		private int _HaoYunChangZhu;
		
		private int _JinYuManTang;
		
		/// <summary>
		/// Store for fields with undeclared tags, reached through GetExtensionObject; it stays null
		/// until a read meets such a tag or something asks for it with createIfMissing set.
		/// </summary>
		private IExtension extensionObject;
        /// <summary>
        /// Unavailable ID
        /// </summary>
		[ProtoMember(11, IsRequired = false, Name=@"UnavailableID", DataFormat = DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string UnavailableID
		{
			get { return _UnavailableID; }
			// There is no null check; a null string is not written by protobuf-net, so after a
			// save and reload the property reads as the empty string from the field initializer.
			set { _UnavailableID = value; }
		}
		
		/// <summary>
		/// Tag 1 in TwosComplement form is a plain varint: small non-negative counts take one or
		/// two bytes (300 encodes as two bytes), while any negative value is sign-extended to ten
		/// bytes.
		/// </summary>
		[ProtoMember(1, IsRequired = false, Name=@"Coin", DataFormat = DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int Coin
		{
			get { return _Coin; }
			set { _Coin = value; }
		}
		
		[ProtoMember(2, IsRequired = false, Name=@"BestDistance", DataFormat = DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int BestDistance
		{
			get { return _BestDistance; }
			set { _BestDistance = value; }
		}
		
		/// <summary>
		/// Bools are a one-byte varint of 0 or 1; with a false default only true is written, as two
		/// bytes counting the one-byte key for tag 3.
		/// </summary>
		[ProtoMember(3, IsRequired = false, Name=@"MuteAudio", DataFormat = DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(default(bool))]
		public bool MuteAudio
		{
			get { return _MuteAudio; }
			set { _MuteAudio = value; }
		}
		
		[ProtoMember(4, IsRequired = false, Name=@"PassedLevel", DataFormat = DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int PassedLevel
		{
			get { return _PassedLevel; }
			set { _PassedLevel = value; }
		}
		
		/// <summary>
		/// These repeated ints carry no IsPacked option, so each element gets its own key and
		/// varint; the key for tag 18 is 144, two varint bytes, so three role ids below 128 take
		/// nine bytes.
		/// </summary>
		[ProtoMember(18, Name=@"ActivedRoleList", DataFormat = DataFormat.TwosComplement)]
		public List<int> ActivedRoleList
		{
			get { return _ActivedRoleList; }
		}
		
		[ProtoMember(19, Name=@"StarList", DataFormat = DataFormat.TwosComplement)]
		public List<int> StarList
		{
			get { return _StarList; }
		}

        /// <summary>
        /// 速度道具数量
        /// </summary>
		[ProtoMember(7, IsRequired = false, Name=@"SpeedItem", DataFormat = DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int SpeedItem
		{
			get { return _SpeedItem; }
			set { _SpeedItem = value; }
		}

		/// <summary>
		/// Tags 7 to 10 hold the four item counts; the wire layout depends only on these numbers,
		/// which is why UnavailableID can sit at tag 11 while declared first.
		/// </summary>
		[ProtoMember(8, IsRequired = false, Name=@"ShieldItem", DataFormat = DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int ShieldItem
		{
			get { return _ShieldItem; }
			set { _ShieldItem = value; }
		}

        /// <summary>
        /// 声波道具数量
        /// </summary>
		[ProtoMember(9, IsRequired = false, Name=@"SonicWaveItem", DataFormat = DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int SonicWaveItem
		{
			get { return _SonicWaveItem; }
			set { _SonicWaveItem = value; }
		}

        /// <summary>
        /// 复活道具数量
        /// </summary>
		[ProtoMember(10, IsRequired = false, Name=@"ReviveItem", DataFormat = DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int ReviveItem
		{
			get { return _ReviveItem; }
			set { _ReviveItem = value; }
		}
		
		/// <summary>
		/// The progress values under tags 12 to 14 pair with the IDs under tags 15 to 17 only by
		/// their Short, Middle and Long prefixes; nothing in this class resets a progress when its
		/// ID changes.
		/// </summary>
		[ProtoMember(12, IsRequired = false, Name=@"MissionShortProgress", DataFormat = DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int MissionShortProgress
		{
			get { return _MissionShortProgress; }
			set { _MissionShortProgress = value; }
		}
		
		[ProtoMember(13, IsRequired = false, Name=@"MissionMiddleProgress", DataFormat = DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int MissionMiddleProgress
		{
			get { return _MissionMiddleProgress; }
			set { _MissionMiddleProgress = value; }
		}
		
		[ProtoMember(14, IsRequired = false, Name=@"MissionLongProgress", DataFormat = DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int MissionLongProgress
		{
			get { return _MissionLongProgress; }
			set { _MissionLongProgress = value; }
		}
		
		[ProtoMember(15, IsRequired = false, Name=@"MissionShortID", DataFormat = DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int MissionShortID
		{
			get { return _MissionShortID; }
			set { _MissionShortID = value; }
		}
		
		[ProtoMember(16, IsRequired = false, Name=@"MissionMiddleID", DataFormat = DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int MissionMiddleID
		{
			get { return _MissionMiddleID; }
			set { _MissionMiddleID = value; }
		}
		
		[ProtoMember(17, IsRequired = false, Name=@"MissionLongID", DataFormat = DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int MissionLongID
		{
			get { return _MissionLongID; }
			set { _MissionLongID = value; }
		}
		
		[ProtoMember(20, IsRequired = false, Name=@"EquipedSkin", DataFormat = DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int EquipedSkin
		{
			get { return _EquipedSkin; }
			set { _EquipedSkin = value; }
		}
		
		[ProtoMember(21, IsRequired = false, Name=@"PlayStory", DataFormat = DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(default(bool))]
		public bool PlayStory
		{
			get { return _PlayStory; }
			set { _PlayStory = value; }
		}
		
		[ProtoMember(22, IsRequired = false, Name=@"TotalDistance", DataFormat = DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int TotalDistance
		{
			get { return _TotalDistance; }
			set { _TotalDistance = value; }
		}
		
		[ProtoMember(23, IsRequired = false, Name=@"TotalCoin", DataFormat = DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int TotalCoin
		{
			get { return _TotalCoin; }
			set { _TotalCoin = value; }
		}
		
		/// <summary>
		/// Tag 201 opens a higher block of numbers; a key is tag times eight plus the wire type, so
		/// tag 201 gives 1608, which needs two varint bytes, as does every tag from 16 upward.
		/// </summary>
		[ProtoMember(201, Name=@"LevelBestGrade", DataFormat = DataFormat.TwosComplement)]
		public List<int> LevelBestGrade
		{
			get { return _LevelBestGrade; }
		}
		
		/// <summary>
		/// SprintBestGrade and InfniteBestGrade under tags 202 and 203 are single ints, unlike the
		/// per-entry LevelBestGrade list just above.
		/// </summary>
		[ProtoMember(202, IsRequired = false, Name=@"SprintBestGrade", DataFormat = DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int SprintBestGrade
		{
			get { return _SprintBestGrade; }
			set { _SprintBestGrade = value; }
		}
		
		[ProtoMember(203, IsRequired = false, Name=@"InfniteBestGrade", DataFormat = DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int InfniteBestGrade
		{
			get { return _InfniteBestGrade; }
			set { _InfniteBestGrade = value; }
		}
		
		[ProtoMember(204, IsRequired = false, Name = @"UnLockAniProgress", DataFormat = DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int UnLockAniProgress
		{
			get { return _UnLockAniProgress; }
			set { _UnLockAniProgress = value; }
		}
		
		/// <summary>
		/// Each MissionProgress is written as its own length-delimited nested message under tag
		/// 205; an entry whose members are both zero still appears as an empty nested message, so
		/// the list length and order survive a round trip.
		/// </summary>
		[ProtoMember(205, Name=@"MissionProgressList", DataFormat = DataFormat.Default)]
		public List<MissionProgress> MissionProgressList
		{
			get { return _MissionProgressList; }
		}
		
		/// <summary>
		/// Same layout as the list above, for MissionCooling entries under tag 206; entries are
		/// read back in the order they were written.
		/// </summary>
		[ProtoMember(206, Name=@"MissionCoolingList", DataFormat = DataFormat.Default)]
		public List<MissionCooling> MissionCoolingList
		{
			get { return _MissionCoolingList; }
		}
		
		/// <summary>
		/// A record whose bytes lack tag 207 loads with 0 here, like any other absent int.
		/// </summary>
		[ProtoMember(207, IsRequired = false, Name = @"FileVersion", DataFormat = DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int FileVersion
		{
			get { return _FileVersion; }
			set { _FileVersion = value; }
		}

        /// <summary>
        /// 符文加成
        /// </summary>
		[ProtoMember(208, Name = @"RuneEffectLevelInfoList", DataFormat = DataFormat.Default)]
		public List<RuneEffectLevel> RuneEffectLevelInfoList
		{
			// Entries are kept in saved order and no uniqueness is checked, so two RuneEffectLevel
			// entries with the same RuneEffectType can both be present after a load.
			get { return _RuneEffectLevelInfoList; }
		}

        /// <summary>
        /// 开局祝福加成
        /// </summary>
		[ProtoMember(209, Name=@"StartBlessLevelInfoList", DataFormat = DataFormat.Default)]
		public List<StartBlessLevel> StartBlessLevelInfoList
		{
			// Like the rune list, this keeps any duplicate BlessType entries exactly as written.
			get { return _StartBlessLevelInfoList; }
		}
		
		[ProtoMember(210, IsRequired = false, Name=@"UseStar", DataFormat = DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int UseStar
		{
			get { return _UseStar; }
			set { _UseStar = value; }
		}
		
		[ProtoMember(211, IsRequired = false, Name=@"InfniteBestCoin", DataFormat = DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int InfniteBestCoin
		{
			get { return _InfniteBestCoin; }
			set { _InfniteBestCoin = value; }
		}
		
		/// <summary>
		/// Tags 212 to 234 hold twenty-three int members, one for each property from AnChaoLaiXi
		/// through JinYuManTang, each encoded and defaulted like Coin; a new member needs a tag
		/// number not yet used in this class.
		/// </summary>
		[ProtoMember(212, IsRequired = false, Name=@"AnChaoLaiXi", DataFormat = DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int AnChaoLaiXi
		{
			get { return _AnChaoLaiXi; }
			set { _AnChaoLaiXi = value; }
		}
		
		[ProtoMember(213, IsRequired = false, Name=@"PingAnXiQi", DataFormat = DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int PingAnXiQi
		{
			get { return _PingAnXiQi; }
			set { _PingAnXiQi = value; }
		}
		
		[ProtoMember(214, IsRequired = false, Name=@"BaoZangMiJing", DataFormat = DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int BaoZangMiJing
		{
			get { return _BaoZangMiJing; }
			set { _BaoZangMiJing = value; }
		}
		
		[ProtoMember(215, IsRequired = false, Name=@"ZhouLingDuHe", DataFormat = DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int ZhouLingDuHe
		{
			get { return _ZhouLingDuHe; }
			set { _ZhouLingDuHe = value; }
		}
		
		[ProtoMember(216, IsRequired = false, Name=@"JiFengQingYang", DataFormat = DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int JiFengQingYang
		{
			get { return _JiFengQingYang; }
			set { _JiFengQingYang = value; }
		}
		
		[ProtoMember(217, IsRequired = false, Name=@"YuLingJiangShen", DataFormat = DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int YuLingJiangShen
		{
			get { return _YuLingJiangShen; }
			set { _YuLingJiangShen = value; }
		}
		
		[ProtoMember(218, IsRequired = false, Name=@"QingYuZhaoLai", DataFormat = DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int QingYuZhaoLai
		{
			get { return _QingYuZhaoLai; }
			set { _QingYuZhaoLai = value; }
		}
		
		[ProtoMember(219, IsRequired = false, Name=@"ChengFengJiXing", DataFormat = DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int ChengFengJiXing
		{
			get { return _ChengFengJiXing; }
			set { _ChengFengJiXing = value; }
		}
		
		[ProtoMember(220, IsRequired = false, Name=@"FengShouYuYuan", DataFormat = DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int FengShouYuYuan
		{
			get { return _FengShouYuYuan; }
			set { _FengShouYuYuan = value; }
		}
		
		[ProtoMember(221, IsRequired = false, Name=@"RuQiFuZhi", DataFormat = DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int RuQiFuZhi
		{
			get { return _RuQiFuZhi; }
			set { _RuQiFuZhi = value; }
		}
		
		[ProtoMember(222, IsRequired = false, Name=@"ShenCiLingYuan", DataFormat = DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int ShenCiLingYuan
		{
			get { return _ShenCiLingYuan; }
			set { _ShenCiLingYuan = value; }
		}
		
		[ProtoMember(223, IsRequired = false, Name=@"YuFengZhiLing", DataFormat = DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int YuFengZhiLing
		{
			get { return _YuFengZhiLing; }
			set { _YuFengZhiLing = value; }
		}
		
		[ProtoMember(224, IsRequired = false, Name=@"BuXiuZhiQu", DataFormat = DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int BuXiuZhiQu
		{
			get { return _BuXiuZhiQu; }
			set { _BuXiuZhiQu = value; }
		}
		
		[ProtoMember(225, IsRequired = false, Name=@"MingYunFeiFan", DataFormat = DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int MingYunFeiFan
		{
			get { return _MingYunFeiFan; }
			set { _MingYunFeiFan = value; }
		}
		
		[ProtoMember(226, IsRequired = false, Name=@"JingMiPingHe", DataFormat = DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int JingMiPingHe
		{
			get { return _JingMiPingHe; }
			set { _JingMiPingHe = value; }
		}
		
		[ProtoMember(227, IsRequired = false, Name=@"HeQingHaiYan", DataFormat = DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int HeQingHaiYan
		{
			get { return _HeQingHaiYan; }
			set { _HeQingHaiYan = value; }
		}
		
		[ProtoMember(228, IsRequired = false, Name=@"QingKongWanLi", DataFormat = DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int QingKongWanLi
		{
			get { return _QingKongWanLi; }
			set { _QingKongWanLi = value; }
		}
		
		[ProtoMember(229, IsRequired = false, Name=@"ManBuYuZhong", DataFormat = DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int ManBuYuZhong
		{
			get { return _ManBuYuZhong; }
			set { _ManBuYuZhong = value; }
		}
		
		[ProtoMember(230, IsRequired = false, Name=@"ZhanChiFeiXiang", DataFormat = DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int ZhanChiFeiXiang
		{
			get { return _ZhanChiFeiXiang; }
			set { _ZhanChiFeiXiang = value; }
		}
		
		[ProtoMember(231, IsRequired = false, Name=@"FengLingZhiZhu", DataFormat = DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int FengLingZhiZhu
		{
			get { return _FengLingZhiZhu; }
			set { _FengLingZhiZhu = value; }
		}
		
		[ProtoMember(232, IsRequired = false, Name=@"FengRangShenLing", DataFormat = DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int FengRangShenLing
		{
			get { return _FengRangShenLing; }
			set { _FengRangShenLing = value; }
		}
		
		[ProtoMember(233, IsRequired = false, Name=@"HaoYunChangZhu", DataFormat = DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int HaoYunChangZhu
		{
			get { return _HaoYunChangZhu; }
			set { _HaoYunChangZhu = value; }
		}
		
		[ProtoMember(234, IsRequired = false, Name=@"JinYuManTang", DataFormat = DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int JinYuManTang
		{
			get { return _JinYuManTang; }
			set { _JinYuManTang = value; }
		}
		
		/// <summary>
		/// Explicit interface member protobuf-net calls to reach the unknown-field store; the
		/// library helper creates it in the ref field when createIfMissing is true and otherwise
		/// returns the current one, which may be null.
		/// </summary>
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// Root message written to disk by ArchiveManager: one UniqueKey string under tag 1 and the
	/// ArchiveData records under tag 2.
	/// </summary>
	[ProtoContract(Name=@"Archive")]
	[Serializable]
	public class Archive : IExtensible
	{
		/// <summary>
		/// Empty by default like UnavailableID, so an Archive whose key was never set writes no tag
		/// 1 and reads back with string.Empty.
		/// </summary>
		private string _UniqueKey = string.Empty;
		
		/// <summary>
		/// The list instance itself never changes; records are added, replaced or cleared in place,
		/// and a read appends them in stored order.
		/// </summary>
		private readonly List<ArchiveData> _DataList = new List<ArchiveData>();
		
		private IExtension extensionObject;
		
		[ProtoMember(1, IsRequired = false, Name=@"UniqueKey", DataFormat = DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string UniqueKey
		{
			get { return _UniqueKey; }
			set { _UniqueKey = value; }
		}
		
		[ProtoMember(2, Name=@"DataList", DataFormat = DataFormat.Default)]
		public List<ArchiveData> DataList
		{
			get { return _DataList; }
		}
		
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// One dealt mission and how far it has come; a MissionId of -1 marks an empty slot.
	/// </summary>
	[ProtoContract(Name = "MissionProgress")]
	[Serializable]
	public class MissionProgress : IExtensible
	{
		/// <summary>
		/// A MissionId of 0 is the default and is omitted on write, while the -1 empty-slot marker
		/// is always written, as a sign-extended varint of ten bytes.
		/// </summary>
		private int _MissionId;
		
		private int _Progress;
		
		private IExtension extensionObject;
		
		[ProtoMember(1, IsRequired = false, Name=@"MissionId", DataFormat = DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int MissionId
		{
			get { return _MissionId; }
			set { _MissionId = value; }
		}
		
		[ProtoMember(2, IsRequired = false, Name=@"Progress", DataFormat = DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int Progress
		{
			get { return _Progress; }
			set { _Progress = value; }
		}
		
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// A finished mission and the time, in seconds, after which it may be dealt again.
	/// </summary>
	[ProtoContract(Name = "MissionCooling")]
	[Serializable]
	public class MissionCooling : IExtensible
	{
		private int _MissionId;
		
		/// <summary>
		/// A long, so it holds second counts beyond the Int32 range; zero is its default and is not
		/// written.
		/// </summary>
		private long _NextTime;
		
		private IExtension extensionObject;
		
		[ProtoMember(1, IsRequired = false, Name=@"MissionId", DataFormat = DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int MissionId
		{
			get { return _MissionId; }
			set { _MissionId = value; }
		}
		
		[ProtoMember(2, IsRequired = false, Name=@"NextTime", DataFormat = DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(long))]
		public long NextTime
		{
			get { return _NextTime; }
			set { _NextTime = value; }
		}
		
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// The upgrade level reached by one rune group.
	/// </summary>
	[ProtoContract(Name = "RuneEffectLevel")]
	[Serializable]
	public class RuneEffectLevel : IExtensible
	{
		/// <summary>
		/// Both members are plain varints under tags 1 and 2, so an entry with type 3 and level 2
		/// serializes to four bytes: key, value, key, value.
		/// </summary>
		private int _RuneEffectType;
		
		private int _Level;
		
		private IExtension extensionObject;
		
		[ProtoMember(1, IsRequired = false, Name=@"RuneEffectType", DataFormat = DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int RuneEffectType
		{
			get { return _RuneEffectType; }
			set { _RuneEffectType = value; }
		}
		
		[ProtoMember(2, IsRequired = false, Name=@"Level", DataFormat = DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int Level
		{
			get { return _Level; }
			set { _Level = value; }
		}
		
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// The upgrade level reached by one start blessing.
	/// </summary>
	[ProtoContract(Name = "StartBlessLevel")]
	[Serializable]
	public class StartBlessLevel : IExtensible
	{
		/// <summary>
		/// Same two-tag layout as RuneEffectLevel, BlessType under tag 1 and Level under tag 2, so
		/// both classes' bytes have the same shape.
		/// </summary>
		private int _BlessType;
		
		private int _Level;
		
		private IExtension extensionObject;
		
		[ProtoMember(1, IsRequired = false, Name=@"BlessType", DataFormat = DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int BlessType
		{
			get { return _BlessType; }
			set { _BlessType = value; }
		}
		
		[ProtoMember(2, IsRequired = false, Name=@"Level", DataFormat = DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int Level
		{
			get { return _Level; }
			set { _Level = value; }
		}
		
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
