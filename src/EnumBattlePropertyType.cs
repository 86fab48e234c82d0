/// <summary>
/// The battle properties of a role, numbered from 1 as getBattleProperty and modifyBattleProperty
/// take them (curBattle and battleProperty hold property n at index n - 1): power, toughness,
/// health, mana, and the health and mana regained on each regeneration tick.
/// </summary>
public enum EnumBattlePropertyType
{
	BattlePropertyType_Power = 1,
	BattlePropertyType_Toughness = 2,
	BattlePropertyType_CurHp = 3,
	BattlePropertyType_Mp = 4,
	BattlePropertyType_HpCure = 5,
	BattlePropertyType_MpCure = 6,
}
