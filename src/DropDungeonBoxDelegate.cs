/*
 * Drops a dungeon box chosen in the box selection popup. The click posts a DROP_BOX request naming
 * the dungeon and the box slot. The reply removes the box object, refreshes the dungeon controller
 * with the returned dungeon, and closes one UI layer.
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

public class DropDungeonBoxDelegate : UIDelegate
{
    public UIDungeonBoxSelectOpenController ctrl;

    public void onClick(GameObject obj){
        HttpRequest request = HttpRequest.createInstance(typeof(MDungeonOperation));
        request.HandleMessage = this.handleHttpMessage;
        MDungeonOperation msg = request.RequestData as MDungeonOperation;
        msg.OpType = MDungeonOperationConstants.DROP_BOX;
        msg.DungeonId = ctrl.dungeonBoxCtrl.rootCtrl.data.Id_I;
        // Slot index comes from the last character of the box object's name, made 0-based, e.g.
        // "box3" gives BoxPoint 2; the name must end in a digit or int.Parse throws.
        msg.BoxPoint = int.Parse(ctrl.dungeonBoxCtrl.name.Substring(ctrl.dungeonBoxCtrl.name.Length - 1)) - 1;
        HttpTransport.Instance.post(request);
        UIManager.waiting.show();
    }

    private void handleHttpMessage(IRequest req)
    {
        MDungeonOperation msg = MessageUtil.getResponseData(req) as MDungeonOperation;
        // Box is destroyed before the dungeon data is reset, so setData rebuilds from the server
        // state rather than the removed box.
        ctrl.dungeonBoxCtrl.destoryBox();
        ctrl.dungeonBoxCtrl.rootCtrl.setData(msg.ResDungeon);
        K0Util.instance.checkMessageExtension(msg);
        UIManager.waiting.hide();
        UIManager.Instance.popUI(1, false);
    }
}
