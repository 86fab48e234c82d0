/// <summary>
/// The buff-choice screen shown before a building is created or rebuilt. Its transData is the
/// UICreateBuildingController that opened it; each choice button sits under a child named after
/// its number, which CreateBuildingDelegate sends as the building's choice.
/// </summary>
public class UIChooseBuffController : UIController
{
}
