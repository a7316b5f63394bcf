/*
 * Protobuf-serializable enum of three blessing kinds with fixed wire values zero to two.
 */
using ProtoBuf;

namespace GameDef
{
	[ProtoContract(Name = @"BlessType")]
	public enum BlessType
	{
		
		[ProtoEnum(Name = @"SB_Speed", Value = 0)]
		SB_Speed = 0,
		
		[ProtoEnum(Name = @"SB_AbsorbCoin", Value = 1)]
		SB_AbsorbCoin = 1,
		
		[ProtoEnum(Name = @"SB_Shield", Value = 2)]
		SB_Shield = 2
	}
	
}
