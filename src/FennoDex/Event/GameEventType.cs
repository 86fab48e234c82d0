/*
 * Static string names for game events: application start, scene start and switch, building and
 * cell clicks, and UI popups, each prefixed "Game.".
 */
namespace FennoDex.Event
{
    public class GameEventType
    {
        public GameEventType ()
        {
        }
        public static string START_APPLICATION = "Game.StartApplication";
        public static string START_SCENE = "Game.StartScene";
        public static string SWITCH_SCENE = "Game.SwitchScene";
        public static string CLICK_BUILDING = "Game.ClickBuilding";
        public static string CLICK_CELL = "Game.ClickCell";
        public static string POP_UI = "Game.PopUI";
    }
}
