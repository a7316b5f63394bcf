/*
 * Protobuf-serializable enum of rune combination kinds, numbered zero to ten, with zero meaning
 * none.
 */
using ProtoBuf;

namespace GameDef
{
	[ProtoContract(Name = @"ERuneCombineType")]
	public enum ERuneCombineType
	{
		
		/// <summary>
		/// The upgrade panel casts these values to int and compares them with the saved rune effect
		/// type and with the config rows, so renumbering a member would detach it from stored
		/// levels.
		/// </summary>
		[ProtoEnum(Name = @"RuneCombineNone", Value = 0)]
		RuneCombineNone = 0,
		
		[ProtoEnum(Name = @"DarkWay", Value = 1)]
		DarkWay = 1,
		
		[ProtoEnum(Name = @"SafeWay", Value = 2)]
		SafeWay = 2,
		
		[ProtoEnum(Name = @"WaterFairy", Value = 3)]
		WaterFairy = 3,
		
		[ProtoEnum(Name = @"MerMan", Value = 4)]
		MerMan = 4,
		
		[ProtoEnum(Name = @"Bird", Value = 5)]
		Bird = 5,
		
		[ProtoEnum(Name = @"LongBlast", Value = 6)]
		LongBlast = 6,
		
		[ProtoEnum(Name = @"CoinMultiplication", Value = 7)]
		CoinMultiplication = 7,
		
		[ProtoEnum(Name = @"BigCoinRate", Value = 8)]
		BigCoinRate = 8,
		
		[ProtoEnum(Name = @"WealthWay", Value = 9)]
		WealthWay = 9,
		
		[ProtoEnum(Name = @"SunShine", Value = 10)]
		SunShine = 10
	}
	
}
