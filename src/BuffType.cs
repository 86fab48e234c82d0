/// <summary>
/// The buff kinds, as the EffectType column of the buff table gives them. BuffFactory picks the
/// buff controller by these numbers; each controller also sets its own number as its type.
/// </summary>
public static class BuffType
{
	public const int TYPE_DIZZINESS = 1;
	public const int TYPE_HPVALUE = 2;
	public const int TYPE_RECOVERY = 3;
	public const int TYPE_SHARE = 4;
	public const int TYPE_PROEPRTYVALUE = 5;
	public const int TYPE_PROPERTYRATE = 6;
	public const int TYPE_DAMAGE_BY_STRENGTH = 7;
	public const int TYPE_SUM_DAMAGE_SHIELD = 8;
	public const int TYPE_INVINCIBLE = 9;
	public const int TYPE_CHANGE_ATTACKSPEED = 10;
	public const int TYPE_ELEMENT = 11;
	public const int TYPE_ADDITION_MAP_PROPERTY = 12;
	public const int TYPE_BATTLE_PROPERTYVALUE = 13;
	public const int TYPE_ADD_BUBBLE_RATE = 15;
	public const int TYPE_SPECIFIC_DEFENSE = 18;
	public const int TYPE_DAMAGE_AND_HURT = 19;
	public const int TYPE_LIMIT_TIME = 20;
	public const int TYPE_ADD_WITH_ALIVE = 21;
	public const int TYPE_SILENCE = 22;
	public const int TYPE_EXCHANGE_ATTRIBUTE = 23;
	public const int TYPE_NOT_BACK_BLOOD = 25;
	public const int TYPE_ADD_WITH_BOSSTYPE = 26;
	public const int TYPE_REMOVE_BUFF = 29;
	public const int TYPE_DEBUFF_DOUBLE_HIT = 30;
}
