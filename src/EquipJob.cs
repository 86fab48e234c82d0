/// <summary>
/// The job an equipment is made for, as the equipment table stores it in IEquip.Job; callers
/// compare it as (int)EquipJob.X and show the text "ui.common.job." + the number (1 warrior,
/// 2 mage, any other the third job).
/// </summary>
public enum EquipJob
{
	Warrior = 1,
	Mage = 2,
}
