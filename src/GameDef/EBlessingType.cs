/*
 * Protobuf-serializable enum of blessing kinds; NoneBlessing is zero and the five real blessings
 * take one to five. Each ProtoEnum name and value matches its member, so serialized data depends
 * on these numbers staying fixed.
 */
using ProtoBuf;

namespace GameDef
{
	[ProtoContract(Name = @"EBlessingType")]
	public enum EBlessingType
	{
		
		[ProtoEnum(Name = @"NoneBlessing", Value = 0)]
		NoneBlessing = 0,
		
		[ProtoEnum(Name = @"SpeedBlessing", Value = 1)]
		SpeedBlessing = 1,
		
		[ProtoEnum(Name = @"ShieldBlessing", Value = 2)]
		ShieldBlessing = 2,
		
		[ProtoEnum(Name = @"SonicBlastBlessing", Value = 3)]
		SonicBlastBlessing = 3,
		
		[ProtoEnum(Name = @"ReviveBlessing", Value = 4)]
		ReviveBlessing = 4,
		
		[ProtoEnum(Name = @"BestowCoinBlessing", Value = 5)]
		BestowCoinBlessing = 5
	}
	
}
