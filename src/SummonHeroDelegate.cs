using System.Collections.Generic;
using UnityEngine;

using FennoDex.Application;
using FennoDex.Delegate;
using FennoDex.Event;
using FennoDex.Network.Http;
using FennoDex.Network.Http.Request;
using FennoDex.UI;
using FennoDex.Util;

using com.fennodex.framework.message.common;
using com.message.thrift.city;
using com.model.thrift.game;

/// <summary>
/// Summon button of the tavern's summon screen. A single summon asks first (the
/// "Game.SummonOneHero" confirmation calls confirmSummon), a ten summon is sent at once. The reply's
/// heroes and chips are stored and the drawn heroes shown in summonOne or summonTen, whose OK
/// buttons (GainHeroDelegate, GainHeroListDelegate) clear them and call revert.
/// </summary>
public class SummonHeroDelegate : UIDelegate
{
	/// <summary>
	/// The summon screen; the summon's events are sent to it.
	/// </summary>
	public GameObject uiRoot;

	/// <summary>
	/// Result view of a single summon; the hero is shown under its child "1".
	/// </summary>
	public GameObject summonOne;

	/// <summary>
	/// Result view of a ten summon; the heroes are shown under its children "1" to "10".
	/// </summary>
	public GameObject summonTen;

	/// <summary>
	/// Prefab of one shown hero (UIPubHeroExtractionItemController).
	/// </summary>
	public Object heroItemPrefab;

	/// <summary>
	/// Camera the shown heroes face.
	/// </summary>
	public Transform cameraTrans;

	/// <summary>
	/// Set on the ten-summon button; otherwise the button summons one hero.
	/// </summary>
	public bool isTen;

	/// <summary>
	/// True while the screen is back on its buttons, ready for a new summon; false from the moment a
	/// summon is confirmed until revert, so a second click cannot send a second request.
	/// </summary>
	public bool isReset = true;

	/// <summary>
	/// Whether the last summon gave chips, for a hero the player already had.
	/// </summary>
	public bool isChip { get; set; }

	public void onClick(GameObject obj)
	{
		if (!isReset) {
			return;
		}
		if (isTen) {
			isReset = false;
			confirmSummon();
			return;
		}
		// SummonOneHeroConfirmAction asks, and on confirm clears isReset and calls confirmSummon.
		GameEvent e = LuaUtil.createGameEvent("Game.SummonOneHero");
		e.Param.Add("delegate", this);
		EventManager.Instance.pushEvent(e, uiRoot);
	}

	/// <summary>
	/// Sends the summon request for one or ten heroes.
	/// </summary>
	public void confirmSummon()
	{
		HttpRequest request = HttpRequest.createInstance(typeof(MHotelOperation));
		request.HandleMessage = handleHttpMessage;
		MHotelOperation msg = request.RequestData as MHotelOperation;
		msg.OpType = isTen ? MHotelOperationConstants.SUMMON_TEN_HERO : MHotelOperationConstants.SUMMON_HERO;
		msg.CityId = HomeController.getCity(false).Id_I;
		HttpTransport.Instance.post(request);
		UIManager.waiting.show();
	}

	/// <summary>
	/// Stores each non-null award list and the profile, then shows the drawn heroes: those that
	/// joined the bag, and for each chip the hero it came from.
	/// </summary>
	private void handleHttpMessage(IRequest req)
	{
		MHotelOperation msg = MessageUtil.getResponseData(req) as MHotelOperation;
		List<DHero> drawn = new List<DHero>();
		isChip = false;
		AwardWrapper award = msg.Award;
		if (award != null) {
			if (award.BagHeroList != null) {
				K0Util.instance.updatePlayerDataList("HeroBagList", award.BagHeroList);
				drawn.AddRange(award.BagHeroList);
			}
			if (award.HeroChipList != null) {
				K0Util.instance.updatePlayerDataList("HeroChipList", award.HeroChipList);
				foreach (DChip chip in award.HeroChipList) {
					drawn.Add(LuaUtil.createHero(chip.RefId));
				}
				isChip = award.HeroChipList.Count != 0;
			}
			if (award.PropList != null) {
				K0Util.instance.updatePlayerDataList("PropList", award.PropList);
			}
			if (award.BagProfile != null) {
				K0Util.instance.updatePlayerData(award.BagProfile);
			}
			if (award.PlayerProfile != null) {
				K0Util.instance.updatePlayerData(award.PlayerProfile);
			}
		}
		if (msg.ResPlayerProfile != null) {
			K0Util.instance.updatePlayerData(msg.ResPlayerProfile);
		}
		UIManager.waiting.hide();
		K0Util.instance.checkMessageExtension(msg);
		showHeroes(drawn);
	}

	/// <summary>
	/// Places one shown hero per slot of the result view, up to its slot count, and plays the
	/// fireworks.
	/// </summary>
	private void showHeroes(List<DHero> drawn)
	{
		GameObject view = isTen ? summonTen : summonOne;
		int slots = isTen ? 10 : 1;
		view.SetActive(true);
		for (int i = 0; i < drawn.Count && i < slots; i++) {
			Transform slot = view.transform.FindChild((i + 1).ToString());
			GameObject item = Instantiate(heroItemPrefab) as GameObject;
			item.initGameObject(slot);
			item.GetComponent<UIPubHeroExtractionItemController>().setData(drawn[i], cameraTrans);
		}
		UIManager.Instance.fireworksEffects();
	}

	/// <summary>
	/// Hides the result views and makes the screen ready for the next summon.
	/// </summary>
	public void revert()
	{
		summonOne.SetActive(false);
		summonTen.SetActive(false);
		isChip = false;
		isReset = true;
	}
}
