/*
 * Shows one guild member in the management list: name, level, dungeon layer, apply time, localized
 * labels, kingdom head texture and a two-digit VIP badge. `setData` must be called first, because
 * `vipInfo` reads the stored `member`. `setState` toggles between two state objects and picks a
 * sprite from the current player's guild rank.
 */
using UnityEngine;
using FennoDex.Application;
using com.model.bean.game.spec;
using com.model.thrift.game;
using LitJson;

using FennoDex.Util;

public class UIGuildAdultController : UIController {

	public UILabel name;
	public UILabel lv;
	public UILabel dungeonLayer;
	public UILabel applyTime;
	public UILabel applyTimeL;
	public UILabel agreeL;
	public UILabel disagreeL;
	public Transform vipTrans;
	public GameObject[] state;
	public UITexture texture;


	public DGuildMember member{ get; set; }

	public UIGuildIManageController uirootctrl { get; set; }

	/// <summary>
	/// Keeps the member and the parent controller, fills every label, and starts in the unselected
	/// state.
	/// </summary>
	public void setData( DGuildMember member, UIGuildIManageController ctrl ) {
		uirootctrl = ctrl;
		this.member = member;
		initInfo( member );
		setState( false );
		vipInfo ();
	}



	public void initInfo( DGuildMember member ) {
		JsonData str = FennoDexApplication.Instance.Config["string"] as JsonData;
		name.text = member.NickName;
		lv.text = "Lv "+member.Level;
		dungeonLayer.text = member.DungeonLayer.ToString();
		applyTime.text = member.ApplyTime.GetTime().ToString("yyyy-MM-dd hh:mm:ss");
		applyTimeL.text = JsonUtil.getString( "ui.guild.applytime" );
		agreeL.text = JsonUtil.getString( "ui.guild.agree" );
		disagreeL.text = JsonUtil.getString( "ui.guild.disagree" );
		// The head texture comes from the member's kingdom spec, keyed "kingdom-" plus
		// `KingdomImage`.
		IKingdom spec = FennoDexApplication.getSpecItem<IKingdom>( "kingdom-"+member.KingdomImage );
		texture.mainTexture = UIKingdomController.generateKingHeadTexture ( spec, false, UIRoleController.CS_KING_HEAD );
	}

	/// <summary>
	/// `false` shows `state[0]`. `true` shows `state[1]` with "zhuangtai1" when the viewing
	/// player's rank is 1–3, and "zhuangtai2" for rank 0 or 4 and above.
	/// </summary>
	public void setState(bool s){

		if(s){
			state[0].SetActive(false);
			state[1].SetActive(true);
			DGuildMember gulidmember = FennoDexApplication.Instance.Variables["DGuildMember"] as DGuildMember;

			if(gulidmember.Rank<4 && gulidmember.Rank!=0){
				state[1].GetComponent<UISprite>().spriteName = "zhuangtai1";

			}else{

				state[1].GetComponent<UISprite>().spriteName = "zhuangtai2";

			}


		}else{

			state[0].SetActive(true);
			state[1].SetActive(false);	
		}

	
	}

	/// <summary>
	/// vip信息
	/// </summary>
	private void vipInfo() {
		int vipLv = member.VipLevel;
		
		// Two-digit levels use one sprite per digit, e.g. 12 gives "vipshuzi-1" and "vipshuzi-2".
		// Single digits hide child "2" and use child "1" only.
		if( vipLv >= 10 ) {
			vipTrans.FindChild( "1" ).GetComponent<UISprite>().spriteName = "vipshuzi-" + vipLv.ToString().Substring( 0, 1 );
			vipTrans.FindChild( "2" ).GetComponent<UISprite>().spriteName = "vipshuzi-" + vipLv.ToString().Substring( 1, 1 );
		} else {
			vipTrans.FindChild( "2" ).gameObject.SetActive( false );
			vipTrans.FindChild( "1" ).GetComponent<UISprite>().spriteName = "vipshuzi-" + vipLv.ToString();
		}
	}
}
