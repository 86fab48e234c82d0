/*
 * Claims the guardian satiation award. onClick posts a guardian operation carrying only its op
 * type. handleMessage applies the returned guild member and award data, looks up the evolution
 * spec for the guardian's evolution level, and passes that spec's satiation award list to
 * collectAward.
 */
using UnityEngine;
using FennoDex.Network.Http.Request;
using FennoDex.Delegate;
using FennoDex.UI;
using FennoDex.Util;
using FennoDex.Event;
using FennoDex.Application;

using com.model.thrift.game;
using com.message.thrift.city;
using com.model.bean.game.spec;
using HttpTransport = FennoDex.Network.Http.HttpTransport;

public class GetSatiationAwardDelegate : UIDelegate
{
	public GetSatiationAwardDelegate()
	{
	}
	
	public void onClick(GameObject obj)
	{	
		HttpRequest req = HttpRequest.createInstance(typeof(MGuardianOperation));
		req.HandleMessage = handleMessage;
		MGuardianOperation reqBody = req.RequestData as MGuardianOperation;
		// No guardian or player id is set here; the request carries the op type alone.
		reqBody.OpType = MGuardianOperationConstants.GET_GUARDIAN_AWARD;
		HttpTransport.Instance.post (req);
		UIManager.waiting.show ();
	}
	
	private void handleMessage(IRequest req) {
		MGuardianOperation reqBody = MessageUtil.getResponseData (req) as MGuardianOperation;
		K0Util.instance.updatePlayerData (reqBody.ResGuildMember);
		K0Util.instance.updatePlayerData(reqBody.AwardWrapper.BagProfile);
		K0Util.instance.updatePlayerData(reqBody.AwardWrapper.PlayerProfile);
		K0Util.instance.updatePlayerDataList("EquipChipList", reqBody.AwardWrapper.EquipChipList);
		K0Util.instance.updatePlayerDataList("EquipList",reqBody.AwardWrapper.EquipList);
		K0Util.instance.updatePlayerDataList("GemList",reqBody.AwardWrapper.GemList);
		K0Util.instance.updatePlayerDataList("MedicaList",reqBody.AwardWrapper.MedicaList);
		K0Util.instance.updatePlayerDataList("PropList",reqBody.AwardWrapper.PropList);
		K0Util.instance.updatePlayerDataList("HeroChipList",reqBody.AwardWrapper.HeroChipList);
		K0Util.instance.updatePlayerDataList("HeroBagList",reqBody.AwardWrapper.BagHeroList);

		// Spec keys are strings, so EvoLevel is converted: level 2 looks up key "2".
		IGuardianEvolution iGuardianEvolution = FennoDexApplication.getSpecItem<IGuardianEvolution>(reqBody.ResGuardian.EvoLevel.ToString());
		
		// collectAward gets the spec's award list with a count of 1, not the AwardWrapper lists
		// applied above.
		LuaUtil.collectAward(iGuardianEvolution.SatiationAwardList, 1);
		UIManager.waiting.hide ();
	}
}
