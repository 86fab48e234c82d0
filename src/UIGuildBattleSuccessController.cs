/*
 * Fills the guild battle result panel for the player's guild. init reads the battle, the winner id
 * and the strong-point list from a dictionary parameter, and reads the player's and enemy guilds
 * from application variables. It then shows the win panel (gob[0]) or the lose panel (gob[1]) by
 * comparing the player's guild id with the winner. detailInfo, createWinAll, createFighter and
 * createPointRes then fill in scores, icons and award rows. Each of them reads the guild and
 * winner fields set at the start of init, so init must run before any of them.
 */
using UnityEngine;
using System.Collections.Generic;
using FennoDex.Application;
using FennoDex.UI;
using FennoDex.Util;
using com.message.thrift.city;
using com.model.bean.game.spec;
using com.model.thrift.game;

public class UIGuildBattleSuccessController : UIController
{
	/// <summary>
	/// Both guilds come from application variables in init; enemyGuild may be null, which
	/// detailInfo checks before reading its icon.
	/// </summary>
	private DGuild guild = null;
	private DGuild enemyGuild = null;
	/// <summary>
	/// Id of the winning guild; every win/lose branch in this class compares guild.Id_I with it.
	/// </summary>
	private string winner = string.Empty;
	
	/// <summary>
	/// Strong points from the battle, which createPointRes walks to total occupation awards per
	/// guild.
	/// </summary>
	private List<DGuildBattleStrongPoint> pointList = new List<DGuildBattleStrongPoint>();
	
	
	/// <summary>
	/// Prefab cloned for every award row in all three award sections.
	/// </summary>
	public Object itemO = null;
	public GameObject[] gob;
	public Transform transWinAll;
	public Transform transWinFighter;
	public Transform transPointRes;
	public Transform transLoseFighter;
	public Transform translosePointres;
	
	public UILabel[] selfPoint;
	public UILabel[] enemyPoint;
	public UILabel[] guildName;

	public UISprite[] guildIcon;
	public UISprite[] loseGuildIcon;

	void Start () 
	{
	}
	
	public override void init (object param)
	{
		System.Collections.Generic.Dictionary<string, object> dic = param as System.Collections.Generic.Dictionary<string, object>;
		
		// The dictionary must hold the keys guildBattle, winner and pointList; a missing key
		// throws, and winner is cast directly to string.
		DGuildBattle guildbattle = dic["guildBattle"] as DGuildBattle;
		winner = (string)dic["winner"];
		pointList = dic["pointList"] as List<DGuildBattleStrongPoint>;
		guild = FennoDexApplication.Instance.Variables["DGuild"] as DGuild;
		enemyGuild = FennoDexApplication.Instance.Variables["EnemyGuild"] as DGuild;
		
		// Only one of the two panels stays active, and the guild name goes into the label that
		// belongs to that panel.
		if (guild.Id_I.Equals(winner)) {
			gob[0].SetActive(true);
			gob[1].SetActive(false);
			guildName[0].text = guild.Name_K;
		} else {
			gob[1].SetActive(true);
			gob[0].SetActive(false);
			guildName[1].text = guild.Name_K;			
		}
		detailInfo(guildbattle);
		
		createWinAll();
		createFighter();
		createPointRes();
	}
	
	/// <summary>
	/// Scores are GuildIntegralMap values divided by 1000 with integer division, so 12345 shows as
	/// 12. The player's own entry fills index 0 labels on a win and index 1 on a loss; any other
	/// key fills the enemy score label on the active panel.
	/// </summary>
	private void detailInfo(DGuildBattle guildbattle) {
		Dictionary<string, long> dic = guildbattle.GuildIntegralMap;
			
		foreach (string guildId in dic.Keys) {
			if (guild.Id_I == guildId) {
				if (guild.Id_I.Equals(winner)) {
					selfPoint[0].text = (dic[guild.Id_I] / 1000L).ToString("F0");
					guildIcon[0].spriteName = guild.Icon;
					guildIcon[1].spriteName = guild.Icon;
				} else {
					selfPoint[1].text = (dic[guild.Id_I] / 1000L).ToString("F0");
					loseGuildIcon[0].spriteName = guild.Icon;
					loseGuildIcon[1].spriteName = guild.Icon;
				}
			} else if (guild.Id_I.Equals(winner)) {
				enemyPoint[0].text = (dic[guildId] / 1000L).ToString("F0");
				if (enemyGuild != null) {
					guildIcon[2].spriteName = enemyGuild.Icon;
				}
			} else {
				enemyPoint[1].text = (dic[guildId] / 1000L).ToString("F0");
				if (enemyGuild != null) {
					loseGuildIcon[2].spriteName = enemyGuild.Icon;
				}				
			}
		} 
	}
	
	/// <summary>
	/// Team-wide winner awards appear only on a win; each entry of the winnerAll award spec becomes
	/// one item row under transWinAll.
	/// </summary>
	private void createWinAll() {
		if (!guild.Id_I.Equals(winner)) {
			return;
		}		
		
		IGuildBattleAward spec = FennoDexApplication.getSpecItem<IGuildBattleAward>("winnerAll");
		for (int i = 0; i < spec.AwardList.Length; i++)
		{
			GameObject obj = Object.Instantiate(itemO) as GameObject;
			
			LuaUtil.initGameObject(obj, transWinAll);
			
			UIAwardItemController awardItemCtrl = obj.GetComponent<UIAwardItemController>();
			System.Collections.Generic.Dictionary<string, object> param = new System.Collections.Generic.Dictionary<string, object>();
			param.Add("itemName", spec.AwardList[i]);
			awardItemCtrl.InitItem(param);			
		}		
	}
	
	/// <summary>
	/// Personal awards are skipped when HaveGuildBattle is 0; otherwise that value, as a string,
	/// keys a spec whose Coefficient scales every award count.
	/// </summary>
	private void createFighter() {
		DGuildMember guildMember = FennoDexApplication.Instance.Variables["DGuildMember"] as DGuildMember;
		float coefficient = 1;
		if (guildMember.HaveGuildBattle == 0) {
			return;
		}
		IGuildBattlePrivateAwardC str = FennoDexApplication.getSpecItem<IGuildBattlePrivateAwardC>(guildMember.HaveGuildBattle + string.Empty);
		coefficient = str.Coefficient;			
		IGuildBattleAward spec;
		// Winner and loser use different award specs and different parent transforms.
		if (guild.Id_I.Equals(winner)) {
			spec = FennoDexApplication.getSpecItem<IGuildBattleAward>("winnerFighter");
			
		} else {
			spec = FennoDexApplication.getSpecItem<IGuildBattleAward>("loserFighter");
		}
		
		for (int i = 0; i < spec.AwardList.Length; i++)
		{
			GameObject obj = Object.Instantiate(itemO) as GameObject;
			if (guild.Id_I.Equals(winner)) {
				LuaUtil.initGameObject(obj, transWinFighter);
			} else {
				LuaUtil.initGameObject(obj, transLoseFighter);
			}
			UIAwardItemController awardItemCtrl = obj.GetComponent<UIAwardItemController>();
			System.Collections.Generic.Dictionary<string, object> param = new System.Collections.Generic.Dictionary<string, object>();
			string award = spec.AwardList[i];
			// Award strings are a name and a count joined by 'X'. The count is multiplied by the
			// coefficient and rounded up, so a count of 5 with coefficient 1.5 becomes 8. An entry
			// without 'X' or with a non-numeric count throws here.
			string[] arr = award.Split(new char[1]{'X'});
			award = arr[0] + "X" + (int)Mathf.Ceil(int.Parse(arr[1]) * coefficient);
			param.Add("itemName", award);
			awardItemCtrl.InitItem(param);			
		}
	}
	
	/// <summary>
	/// Every guild's occupation time at every strong point is turned into whole intervals. Each
	/// spec award count is multiplied by that number and appended to that guild's list, and only
	/// the player's guild list is shown.
	/// </summary>
	private void createPointRes() {
		Dictionary<string, string[]> GuildOccupyArray = new Dictionary<string, string[]>();
		float occTimeShorter = LuaUtil.getIconstValue("51");
		foreach (DGuildBattleStrongPoint point in pointList) {
			IGuildBattleStrongPoint spec = FennoDexApplication.getSpecItem<IGuildBattleStrongPoint>(point.RefId);
			foreach (string key in point.GuildOccupyTime.Keys) {
				// The divisor is the constant times 60 * 1000. With a constant of 5 the divisor is
				// 300000, and an occupation time of 1000000 gives 3 intervals after truncation; a
				// guild below one interval adds nothing for that point.
				int times = (int)(point.GuildOccupyTime[key] / (occTimeShorter * 60 * 1000));
				if (times == 0) {
					continue;
				}
				string[] temp = new string[spec.AwardList.Length];
				for (int i = 0; i< spec.AwardList.Length; i++) {
					string[] arr = spec.AwardList[i].Split(new char[1]{'X'});
					temp[i] = arr[0] + "X" + (int.Parse(arr[1]) * times).ToString();
				}
				// A guild that held several points gets their arrays concatenated, so the same
				// item can appear in several rows rather than being summed.
				if (GuildOccupyArray.ContainsKey(key)) {
					string[] oldData = GuildOccupyArray[key];
					string[] newData = new string[oldData.Length + temp.Length];
					oldData.CopyTo(newData, 0);
					temp.CopyTo(newData, oldData.Length);
					GuildOccupyArray[key] = newData;
				} else {
					GuildOccupyArray.Add(key, temp);
				}
			}			
		}
		
		// If the player's guild earned no whole interval at any point, no point-award rows are
		// created.
		if (!GuildOccupyArray.ContainsKey(guild.Id_I)) {
			return;
		}
		string[] pointdata = GuildOccupyArray[guild.Id_I];
		for (int i = 0; i < pointdata.Length; i++) {
			GameObject obj = Object.Instantiate(itemO) as GameObject;
			if (guild.Id_I.Equals(winner)) {
				LuaUtil.initGameObject(obj, transPointRes);			
			} else {
				LuaUtil.initGameObject(obj, translosePointres);			
			}
			
			UIAwardItemController awardItemCtrl = obj.GetComponent<UIAwardItemController>();
			System.Collections.Generic.Dictionary<string, object> param = new System.Collections.Generic.Dictionary<string, object>();
			param.Add("itemName", pointdata[i]);
			awardItemCtrl.InitItem(param);			
		}
	}
}
