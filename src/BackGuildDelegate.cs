/*
 * Handles a click by switching to the scene named "GuildScene" with no extra argument.
 */
using FennoDex.Delegate;
using FennoDex.UI;
using FennoDex.Application;

public class BackGuildDelegate : UIDelegate
{
    public override void onClick(UnityEngine.GameObject obj)
    {
        FennoDexApplication.switchScene("GuildScene", null);
    }
}
