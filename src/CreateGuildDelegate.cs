/*
 * Runs guild creation in steps. Start caps the name input from guild spec item "1", OnEnable picks
 * the icon, and a click checks diamonds and the name before a confirm dialog calls createGuild.
 * createGuild posts CREATE_GUILD; its reply stores the new guild under "DGuild" and offers a
 * second confirm whose callback posts OPEN_GUILD. That second reply switches to GuildScene, stores
 * the guild and its kingdom list, and closes all UI, so guild data moves through the shared
 * Variables dictionary rather than fields.
 */
using UnityEngine;
using FennoDex.Delegate;
using FennoDex.UI;
using FennoDex.Util;
using FennoDex.Network.Http;
using FennoDex.Network.Http.Request;
using com.model.thrift.game;
using com.model.bean.game.spec;
using com.message.thrift.city;
using FennoDex.Application;
using LitJson;
using FennoDex.Network;
using FennoDex.Event;
public class CreateGuildDelegate : UIDelegate
{
    public UIInput guildName;
    public UISprite guildIcon;

    void Start()
    {
        IGuild guild = FennoDexApplication.getSpecItem<IGuild>("1");
        // The limit comes from the same spec entry that supplies the diamond cost in onClick.
        guildName.characterLimit = guild.NameLength; }

    /// <summary>
    /// Runs each time the panel is enabled, so an icon stored as "sureIcon" shows again on
    /// reopening.
    /// </summary>
    public void OnEnable() { initIcon(); }

    public void onClick(GameObject obj)
    {
        DPlayerProfile dp = FennoDexApplication.Instance.Variables["DPlayerProfile"] as DPlayerProfile;
        IGuild guild = FennoDexApplication.getSpecItem<IGuild>("1");
        
        // Diamonds are checked before the name, so with too few diamonds the name is never
        // validated. Example: a cost of 500 and a balance of 499 gives the diamond error.
        if (dp.CurRes[FennoDex.Data.DBMetaResourceType.MetaResourceType_Diamond] >= guild.Diamond)
        {
			if(LuaUtil.isNameValid(guildName.value))
			{
            	UIManager.Instance.popConfirmDlg("ui.confirm.text.confirmCreateGuild", createGuild, null,"CommonConfirm-2");
			}else{
				
            	UIManager.Instance.popErrorDlg("ui.confirm.error.invalidName");
			}
        }
        else
        {
            UIManager.Instance.popErrorDlg("ui.confirm.error.diamondNotEnough");
        }
    }

    void createGuild()
    {
        string strName = LuaUtil.stringtLegality(guildName.value);
		
		// Rejects when the sanitized name is empty or the input label is not drawn in white;
		// either case shows the empty-name error and sends nothing.
		if(!guildName.isSelected&&strName==string.Empty||(strName==string.Empty||guildName.label.color!=Color.white))
		{
			UIManager.Instance.popErrorDlg("ui.word.isnull");
			return;
		}
		
        var config = FennoDexApplication.Instance.Config["string"] as JsonData;
        DPlayerProfile pp = FennoDexApplication.Instance.Variables["DPlayerProfile"] as DPlayerProfile;
        HttpRequest request = HttpRequest.createInstance(typeof(MGuildOperation));
        
        request.HandleMessage = handleMessage;
        MGuildOperation gop = request.RequestData as MGuildOperation;
        gop.OpType = MGuildOperationConstants.CREATE_GUILD;
        // The raw input value is sent; strName serves only the check above.
        gop.GuildName = guildName.value;
        gop.PlayerId = pp.Id_I;
        // Default announcement and declaration are joined by ';', e.g. "Hello" and "Welcome"
        // become "Hello;Welcome".
        gop.Announcement = JsonUtil.getString("ui.guild.defaultannounce")+";"+JsonUtil.getString("ui.guild.defaultdeclaration");
        gop.Icon = guildIcon.spriteName;
        HttpTransport.Instance.post(request);
        
        UIManager.waiting.show();
    }

    void handleMessage(IRequest req)
    {
        var rep = req.getResponseData() as MGuildOperation;

        // common process
        K0Util.instance.updatePlayerData(rep.ResMember);
		LuaUtil.setValueWithStringKeyToDictionary(FennoDexApplication.Instance.Variables, "DGuild", rep.Guild);
        K0Util.instance.checkMessageExtension(rep);
        UIManager.waiting.hide();
		
		// The OPEN_GUILD request is only sent once the player confirms this dialog.
		UIManager.Instance.popConfirmDlg("ui.guild.createsuccess", success,null, "CommonConfirm");
    }

	void success()
	{
		var req = HttpRequest.createInstance (typeof(MGuildOperation));
		
		req.HandleMessage = guildHandleHttpMessage;
		var tmpGop = req.RequestData as MGuildOperation;
		tmpGop.OpType = MGuildOperationConstants.OPEN_GUILD;
		
		HttpTransport.Instance.post (req);
	}

		void guildHandleHttpMessage(IRequest req)
	{
		var rep = req.getResponseData () as MGuildOperation;
		
		GameEvent e = LuaUtil.createGameEvent("Game.SwitchScene");
		e.Param.Add("sceneName", "GuildScene");
		EventManager.Instance.pushEvent(e, FennoDexApplication.Instance.gameObject);
		LuaUtil.setValueWithStringKeyToDictionary (FennoDexApplication.Instance.Variables, "DGuild", rep.Guild);
		LuaUtil.setValueWithStringKeyToDictionary (FennoDexApplication.Instance.Variables, "GuildKingdomList", rep.ResKingdomList);
		
		K0Util.instance.checkMessageExtension (rep);
		
		UIManager.Instance.popAllUI ();
	}
		
	void initIcon()
	{
		if(FennoDexApplication.Instance.Variables.ContainsKey("sureIcon"))
		{
			guildIcon.spriteName=(string)FennoDexApplication.Instance.Variables["sureIcon"];
		}
		else
		{
			guildIcon.spriteName="1";
		}
	}

}
