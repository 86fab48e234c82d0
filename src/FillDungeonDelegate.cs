/*
 * A UI delegate whose click handler takes no action; clicking the attached control changes no
 * state and sends no request.
 */
using fastJSON;
using UnityEngine;
using com.model.bean.game.spec;
using com.model.thrift.game;
using com.message.thrift.city;
using TELROLIX.Native;
using FennoDex.StateMachine;
using FennoDex.UI;
using FennoDex.Event;
using FennoDex.Util;
using FennoDex.Delegate;
using FennoDex.Network.Http;
using FennoDex.Network.Http.Request;
using FennoDex.Application;

public class FillDungeonDelegate : UIDelegate
{
    public void onClick(GameObject obj)
    {
    }
}
