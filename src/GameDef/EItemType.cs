/*
 * Protobuf-serializable enum of item kinds with fixed wire values from zero to thirteen.
 */
using ProtoBuf;

namespace GameDef
{
	[ProtoContract(Name = @"EItemType")]
	public enum EItemType
	{
		
		/// <summary>
		/// Zero marks no item; pickups such as Speed or Revive come first, the dungeon entries take
		/// five to seven, Rune is eight, and the members ending in Effect take nine to thirteen.
		/// </summary>
		[ProtoEnum(Name = @"None", Value = 0)]
		None = 0,
		
		[ProtoEnum(Name = @"Speed", Value = 1)]
		Speed = 1,
		
		[ProtoEnum(Name = @"Shield", Value = 2)]
		Shield = 2,
		
		[ProtoEnum(Name = @"Revive", Value = 3)]
		Revive = 3,
		
		[ProtoEnum(Name = @"SonicBlast", Value = 4)]
		SonicBlast = 4,
		
		[ProtoEnum(Name = @"UpsideDownDungeon", Value = 5)]
		UpsideDownDungeon = 5,
		
		[ProtoEnum(Name = @"BlackHoleDungeon", Value = 6)]
		BlackHoleDungeon = 6,
		
		[ProtoEnum(Name = @"GoldDungeon", Value = 7)]
		GoldDungeon = 7,
		
		[ProtoEnum(Name = @"Rune", Value = 8)]
		Rune = 8,
		
		[ProtoEnum(Name = @"AbsorbCoinEffect", Value = 9)]
		AbsorbCoinEffect = 9,
		
		[ProtoEnum(Name = @"ShieldEffect", Value = 10)]
		ShieldEffect = 10,
		
		[ProtoEnum(Name = @"SonicBlastEffect", Value = 11)]
		SonicBlastEffect = 11,
		
		[ProtoEnum(Name = @"ShortSprintsEffect", Value = 12)]
		ShortSprintsEffect = 12,
		
		[ProtoEnum(Name = @"ClearScreenEffect", Value = 13)]
		ClearScreenEffect = 13
	}
	
}
