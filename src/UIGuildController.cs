/*
 * Fills the guild screen header from the guild stored in the application variables and the player
 * profile. It shows name, level, guardian line, gold, diamonds, guild resources and icon. `Start`
 * first pushes a "Game.UpdateGuild" event with delay "0", then fills the labels and switches the
 * chat channel.
 */
using LitJson;
using UnityEngine;
using FennoDex.UI;
using com.model.thrift.game;
using com.model.bean.game.spec;
using FennoDex.Application;
using FennoDex.Util;
using FennoDex.Event;

/// <summary>
/// 工会界面控制器
/// </summary>
public class UIGuildController : UIController {

	public UILabel guildName;
	public UILabel guildLv;
	public UILabel guardian;
	public UILabel guildRes;
	public UILabel gold;
	public UILabel diamond;
	public UISprite icon;

	private DGuild guild;
	private JsonData str;

	private  void Start () {
		str = FennoDexApplication.Instance.Config["string"] as JsonData;
		GameEvent evt = LuaUtil.createGameEvent( "Game.UpdateGuild" );
		LuaUtil.setGameEventParam( evt, "delay", "0" );
		EventManager.Instance.pushEvent( evt, gameObject );
		initInfo();
		UIChatController.Instance.changeChannel();
	}

	public void initInfo() {
		// Without a "DGuild" variable, the previously held guild is reused.
		if( FennoDexApplication.Instance.Variables.ContainsKey( "DGuild" ) ) {
			guild = FennoDexApplication.Instance.Variables["DGuild"] as DGuild;
		}

		DPlayerProfile profile = HomeController.getPlayerProfile( false );


		guildName.text = guild.Name_K;
		guildLv.text = JsonUtil.getString( "ui.guild.level" ) + " [ff9600]" + guild.Lv;
		IGuardianEvolution spec = FennoDexApplication.getSpecItem<IGuardianEvolution>( guild.CurGuardianOrderEtc.ToString() );
		if( guild.CurGuardianRefId != string.Empty && spec != null ) {
			// Text in square brackets such as [ff9600] is NGUI color markup. The guardian name key
			// combines the guardian ref id with the evolution stage of the spec found by
			// `CurGuardianOrderEtc`.
			guardian.text = JsonUtil.getString( "ui.guild.guardianlevel" ) + " Lv [ff9600]" + guild.CurGuardianLv + " [ffffff]" + JsonUtil.getString ( "ui.guild." + guild.CurGuardianRefId + ".name" + spec.EvolutionStage ) + " +[ff9600]" + guild.CurGuardianOrderEtc;
		} else {
			guardian.text = string.Empty;
		}

		IConstant spe = FennoDexApplication.getSpecItem<IConstant>( "constant-20" );
		// Gold at or above the value of "constant-20" is shown as the fixed text "999999999".
		// Lower amounts show the real `CurRes[0]`.
		if( profile.CurRes[0] >= spe.Value ) {
			gold.text = "999999999";
		} else {
			gold.text = profile.CurRes[0].ToString();
		}
		diamond.text = profile.CurRes[1].ToString();
		guildRes.text = profile.GuildRes.ToString();
		icon.spriteName = guild.Icon;
	}


}
