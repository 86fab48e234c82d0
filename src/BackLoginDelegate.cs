/*
 * Logs out on click. When the EnableChannelSDK preference parses as true, the native SDK logs out;
 * otherwise a Game.backLogin event goes to the application object.
 */
using FennoDex.Application;
using FennoDex.Delegate;
using UnityEngine;

public class BackLoginDelegate : UIDelegate
{
    public void onClick(GameObject obj)
    {
        string useSdk = PlayerPrefs.GetString("EnableChannelSDK", "false");
        // bool.Parse throws on any stored value other than "true" or "false".
        bool sdkEnabled = bool.Parse(useSdk);

        if (sdkEnabled)
        {
            TELROLIX.Native.NativeCaller.logout();
        }
        else
        {
            var eventlogout = FennoDex.Util.LuaUtil.createGameEvent(@"Game.backLogin");
            FennoDex.Event.EventManager.Instance.pushEvent(eventlogout, FennoDexApplication.Instance.gameObject);
        }
    }
}
