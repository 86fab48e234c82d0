/*
 * Returns to the Home scene by pushing a Game.SwitchScene event and running it at once on the
 * application object.
 */
using FennoDex.Delegate;
using FennoDex.Event;
using FennoDex.Application;
public class PvpBackHomeDelegate : UIDelegate
{
	public PvpBackHomeDelegate ()
	{
	}

    public void onClick(UnityEngine.GameObject obj)
    {
        GameEvent evt = FennoDex.Util.LuaUtil.createGameEvent("Game.SwitchScene");
        evt.Param.Add("sceneName", "Home");
        EventManager.Instance.pushEventAndExcute(evt, FennoDexApplication.Instance.gameObject);
    }
	
}
