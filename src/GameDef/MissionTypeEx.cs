/*
 * Protobuf-serializable enum of extended mission kinds, numbered zero to twenty-nine with each
 * ProtoEnum value equal to the member's own. Members fall into general goals, rune pickup goals,
 * rune combination trigger goals, and combined goals that pair an event with coins or distance.
 * Serialized missions store these numbers, so existing members must keep their values when new
 * kinds are added.
 */
using ProtoBuf;

namespace GameDef
{
	[ProtoContract(Name = @"MissionTypeEx")]
	public enum MissionTypeEx
	{
		
		/// <summary>
		/// Zero through seven cover general goals: distance, coins, destroying several kinds of
		/// targets, keeping a shield active and playing ads.
		/// </summary>
		[ProtoEnum(Name = @"Ex_Distance", Value = 0)]
		Ex_Distance = 0,
		
		[ProtoEnum(Name = @"Ex_CoinMission", Value = 1)]
		Ex_CoinMission = 1,
		
		[ProtoEnum(Name = @"Ex_DestroyObstacle", Value = 2)]
		Ex_DestroyObstacle = 2,
		
		[ProtoEnum(Name = @"Ex_KeepShieldEnable", Value = 3)]
		Ex_KeepShieldEnable = 3,
		
		[ProtoEnum(Name = @"Ex_PlayAds", Value = 4)]
		Ex_PlayAds = 4,
		
		[ProtoEnum(Name = @"Ex_DestroyEvilObstacle", Value = 5)]
		Ex_DestroyEvilObstacle = 5,
		
		[ProtoEnum(Name = @"Ex_DestroyIrrlicht", Value = 6)]
		Ex_DestroyIrrlicht = 6,
		
		[ProtoEnum(Name = @"Ex_DestroyGhost", Value = 7)]
		Ex_DestroyGhost = 7,
		
		/// <summary>
		/// Eight through twelve count rune pickups, either every rune or one named rune kind.
		/// </summary>
		[ProtoEnum(Name = @"Ex_GainEveryRune", Value = 8)]
		Ex_GainEveryRune = 8,
		
		[ProtoEnum(Name = @"Ex_GainSuckCoinRune", Value = 9)]
		Ex_GainSuckCoinRune = 9,
		
		[ProtoEnum(Name = @"Ex_GainBlastRune", Value = 10)]
		Ex_GainBlastRune = 10,
		
		[ProtoEnum(Name = @"Ex_GainAddCoinRune", Value = 11)]
		Ex_GainAddCoinRune = 11,
		
		[ProtoEnum(Name = @"Ex_GainShortSprintRune", Value = 12)]
		Ex_GainShortSprintRune = 12,
		
		/// <summary>
		/// Thirteen through twenty-two count combination triggers, either all of them or one named
		/// combination.
		/// </summary>
		[ProtoEnum(Name = @"Ex_TriggerEveryRunes", Value = 13)]
		Ex_TriggerEveryRunes = 13,
		
		[ProtoEnum(Name = @"Ex_TriggerDarkPath", Value = 14)]
		Ex_TriggerDarkPath = 14,
		
		[ProtoEnum(Name = @"Ex_TriggerWellPath", Value = 15)]
		Ex_TriggerWellPath = 15,
		
		[ProtoEnum(Name = @"Ex_TriggerWealthDoor", Value = 16)]
		Ex_TriggerWealthDoor = 16,
		
		[ProtoEnum(Name = @"Ex_TriggerWaterFairy", Value = 17)]
		Ex_TriggerWaterFairy = 17,
		
		[ProtoEnum(Name = @"Ex_TriggerMerman", Value = 18)]
		Ex_TriggerMerman = 18,
		
		[ProtoEnum(Name = @"Ex_TriggerMessenger", Value = 19)]
		Ex_TriggerMessenger = 19,
		
		[ProtoEnum(Name = @"Ex_TriggerLongSprint", Value = 20)]
		Ex_TriggerLongSprint = 20,
		
		[ProtoEnum(Name = @"Ex_TriggerCoinGain", Value = 21)]
		Ex_TriggerCoinGain = 21,
		
		[ProtoEnum(Name = @"Ex_TriggerBigCoinRate", Value = 22)]
		Ex_TriggerBigCoinRate = 22,
		
		/// <summary>
		/// Twenty-three onward pair an event or state with coins, a reward or distance travelled.
		/// </summary>
		[ProtoEnum(Name = @"Ex_CollideWaterFairy", Value = 23)]
		Ex_CollideWaterFairy = 23,
		
		[ProtoEnum(Name = @"Ex_WealthDoorAndCoin", Value = 24)]
		Ex_WealthDoorAndCoin = 24,
		
		[ProtoEnum(Name = @"Ex_SuckCoinAndCoin", Value = 25)]
		Ex_SuckCoinAndCoin = 25,
		
		[ProtoEnum(Name = @"Ex_RewardCoin", Value = 26)]
		Ex_RewardCoin = 26,
		
		[ProtoEnum(Name = @"Ex_DarkPath_Distance", Value = 27)]
		Ex_DarkPath_Distance = 27,
		
		[ProtoEnum(Name = @"Ex_Merman_Distance", Value = 28)]
		Ex_Merman_Distance = 28,
		
		[ProtoEnum(Name = @"Ex_Messenger_Distance", Value = 29)]
		Ex_Messenger_Distance = 29
	}
	
}
