/*
 * Polls the server for world and guild chat and updates the chat window. Each invoke posts an
 * UPDATE_CHAT request and pushes a new "Game.UpdateChat" event with a delay of 5 to the chat
 * controller, which keeps the polling going. The response handler reconciles each channel
 * separately through UIChatController's delete and add calls. It keeps a per-channel instance
 * count in fields, and each call returns the count that the next call uses.
 */
using UnityEngine;


using LitJson;

using com.message.thrift.city;
using com.model.bean.game.spec;

using com.model.thrift.game;
using com.model.bean;

using FennoDex.Action;
using FennoDex.Application;
using FennoDex.Event;
using FennoDex.Util;
using FennoDex.UI;
using FennoDex.Network.Http;
using FennoDex.Network.Http.Request;

public class UpdateChatListAction : TimingAction
{
    override public void execute(FennoDex.Event.IEvent e)
    {
        base.execute(e);
    }

    private int instanceNumworld;
    private int instanceNumguild;
    protected override void handleInvoke()
    {
        DPlayerProfile playerData = FennoDexApplication.Instance.Variables["DPlayerProfile"] as DPlayerProfile;
        HttpRequest request = HttpRequest.createInstance(typeof(MChatOperation));
        request.HandleMessage = handleHttpMessage;
        MChatOperation mo = request.RequestData as MChatOperation;
        mo.OpType = MChatOperationConstants.UPDATE_CHAT;
        HttpTransport.Instance.post(request);
        base.handleInvoke();
        // The next poll is queued right after this request is sent, without waiting for the
        // response.
        FennoDex.Event.GameEvent ge = LuaUtil.createGameEvent("Game.UpdateChat");
        ge.setGameEventParam("delay", "5");
        EventManager.Instance.pushEvent(ge, UIChatController.Instance.gameObject);

        
    }
    
    private void handleHttpMessage(IRequest req)
    {
        MChatOperation mo = MessageUtil.getResponseData(req) as MChatOperation;

        // If either channel's list is missing, neither channel is updated.
        if (mo.ResChatWorldList == null || mo.ResChatGuildList == null)
        {
            return;
        }

        int worldChatNum = UIChatController.Instance.chatList.Count;
        int worldResChatNum = mo.ResChatWorldList.Count;
        int guildChatNum = UIChatController.Instance.guildChatList.Count;
        int guildResChatNum = mo.ResChatGuildList.Count;

       // delete gets the local and received counts, the received list, the stored messages and
       // their UI objects, and the previous instance count. The returned count is kept for this
       // channel's next call.
       instanceNumworld = UIChatController.Instance.delete(worldChatNum, worldResChatNum,
               mo.ResChatWorldList, UIChatController.Instance.chatList, UIChatController.Instance.ObjList, instanceNumworld);

       instanceNumguild = UIChatController.Instance.delete(guildChatNum, guildResChatNum,
               mo.ResChatGuildList, UIChatController.Instance.guildChatList, UIChatController.Instance.guildObjList, instanceNumguild);


       // Only channels that received messages get new rows, and only their table is laid out again
       // afterwards.
       if (mo.ResChatWorldList != null && mo.ResChatWorldList.Count != 0)
       {
           UIChatController.Instance.add(mo.ResChatWorldList,
               UIChatController.Instance.chatList, UIChatController.Instance.ObjList, UIChatController.Instance.tableTrans, instanceNumworld);

           UIChatController.Instance.tableTrans.gameObject.GetComponent<UITable>().Reposition();
       }

       if (mo.ResChatGuildList != null && mo.ResChatGuildList.Count != 0)
       {
           UIChatController.Instance.add(mo.ResChatGuildList,
               UIChatController.Instance.guildChatList, UIChatController.Instance.guildObjList, UIChatController.Instance.guildtableTrans, instanceNumguild);

           UIChatController.Instance.guildtableTrans.gameObject.GetComponent<UITable>().Reposition();
       }
    }
}
