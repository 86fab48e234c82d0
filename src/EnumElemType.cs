/// <summary>
/// None is the battle element of a PvE battle that has no element (BattlePVEController.elementType
/// 0). The other members are extend properties, numbered from 1 as getExtendProperty takes them:
/// crit chance, crit damage, block (crit chance resisted), crit damage resisted, visibility and
/// invisibility (their difference scales damage).
/// </summary>
public enum EnumElemType
{
	EnumElemType_None = 0,
	EnumElemType_Crit = 1,
	EnumElemType_CritPower = 2,
	EnumElemType_Block = 3,
	EnumElemType_CritPowerResist = 4,
	EnumElemType_Visible = 5,
	EnumElemType_InVisible = 6,
}
