/*
 * Protobuf enum choosing whether groups are generated in order or at random.
 */
using ProtoBuf;

namespace GameDef
{
	[ProtoContract(Name = @"EGenGroupType")]
	public enum EGenGroupType
	{
		
		[ProtoEnum(Name = @"InOrder", Value = 0)]
		InOrder = 0,
		
		[ProtoEnum(Name = @"Random", Value = 1)]
		Random = 1
	}
	
}
