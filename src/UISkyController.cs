/*
 * Shows the player profile's SkyChallengeTimes in the challengeTimes label when init runs, reading
 * the shared DPlayerProfile variable.
 */
using UnityEngine;
using FennoDex.Util;
using FennoDex.Application;

public class UISkyController : UIController
{

    public UILabel challengeTimes;

    public override void init(object param)
    {
        global::com.model.thrift.game.DPlayerProfile playerProfile = FennoDexApplication.Instance.Variables["DPlayerProfile"] as global::com.model.thrift.game.DPlayerProfile;
        challengeTimes.text = playerProfile.SkyChallengeTimes.ToString();
    }

    public void resetChallengeTimes()
    {
    }
}
