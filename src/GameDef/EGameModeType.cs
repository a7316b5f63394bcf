/*
 * Protobuf-serializable enum of game modes, with NoneMode at zero and five playable modes numbered
 * one to five; each wire value is fixed by its ProtoEnum attribute.
 */
using ProtoBuf;

namespace GameDef
{
	[ProtoContract(Name = @"EGameModeType")]
	public enum EGameModeType
	{
		
		[ProtoEnum(Name = @"NoneMode", Value = 0)]
		NoneMode = 0,
		
		[ProtoEnum(Name = @"Level", Value = 1)]
		Level = 1,
		
		[ProtoEnum(Name = @"Sprint", Value = 2)]
		Sprint = 2,
		
		[ProtoEnum(Name = @"Infinite", Value = 3)]
		Infinite = 3,
		
		[ProtoEnum(Name = @"Dungeon", Value = 4)]
		Dungeon = 4,
		
		[ProtoEnum(Name = @"RuneGroup", Value = 5)]
		RuneGroup = 5
	}
	
}
