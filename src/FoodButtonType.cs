/// <summary>
/// The food city building's buttons, numbered as the buttons' names end ("anniu1" to "anniu3").
/// </summary>
public enum FoodButtonType
{
	BT_ENTER_RESTAURANT = 1,
	BT_UPGRADE_RESTAURANT = 2,
	BT_ENTER_KITCHEN = 3
}
