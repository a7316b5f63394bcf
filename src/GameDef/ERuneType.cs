/*
 * Protobuf-serializable enum of single rune kinds; RuneNone is zero and the five rune effects take
 * one to five, fixed by their ProtoEnum values.
 */
using ProtoBuf;

namespace GameDef
{
	[ProtoContract(Name = @"ERuneType")]
	public enum ERuneType
	{
		
		[ProtoEnum(Name = @"RuneNone", Value = 0)]
		RuneNone = 0,
		
		[ProtoEnum(Name = @"RuneShield", Value = 1)]
		RuneShield = 1,
		
		[ProtoEnum(Name = @"AbsorbCoin", Value = 2)]
		AbsorbCoin = 2,
		
		[ProtoEnum(Name = @"BlastWave", Value = 3)]
		BlastWave = 3,
		
		[ProtoEnum(Name = @"AwardCoin", Value = 4)]
		AwardCoin = 4,
		
		[ProtoEnum(Name = @"ShortSprints", Value = 5)]
		ShortSprints = 5
	}
	
}
