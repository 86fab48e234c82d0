/*
 * Drives one soul box through its animator, playing a select, open or idle clip chosen by number.
 * In select mode it also stores the box's hero under the shared "selectSoulhero" variable. In open
 * mode it hooks the animator's event listener, so that an event containing "over" posts a soul-box
 * hotel operation for the stored hero and shows the waiting mask. handleMessage then merges each
 * award part that is present into player data and hides the mask. setBoxType must be called before
 * selectBox, because the type decides which branch runs.
 */
using UnityEngine;
using FennoDex.Controller;
using FennoDex.Network.Http;
using FennoDex.Network.Http.Request;
using FennoDex.Util;
using FennoDex.Application;
using com.message.thrift.city;
using com.model.thrift.game;
using FennoDex.UI;

public class SoulBoxController : FrameController
{
	public Animator animator;
	
	public delegate void CALLBACK(string e);
	
	public enum boxType
	{
		BOXTYPE_SELECT = 1,
		BOXTYPE_OPEN = 2
	}

	public boxType curBoxType {get; private set;}
	public string heroRefId{get;set;}
	
	// Use this for initialization
	void Start ()
	{
		playIdle();
	}
	
	public void setBoxType(int type)
	{
		// The int is cast without a check: 1 means select, 2 means open, and any other value makes
		// selectBox do nothing.
		curBoxType = (boxType)type;
	}
	
	//播放特效
	private void playEffec(int type)
	{
		string animationName = string.Empty;
		// Numbers 1 and 2 match the boxType values, so selectBox passes its type straight through.
		// Number 3 is the idle clip, and any other number returns without playing.
		if (type == 1)
			animationName = "xuanzhong";
		else if (type == 2)
			animationName = "dakai";
		else if (type == 3)
			animationName = "daiji";
		else
			return;
		animator.Play(animationName);
	}
	//选中时调用
	public void selectBox()
	{
		if (curBoxType == boxType.BOXTYPE_OPEN)
		{
			// The callback is attached before the clip starts, so the key-frame events of the open
			// clip reach handleAnimationEvent.
			animator.GetComponent<AnimationEventListener>().callback = handleAnimationEvent;
			playEffec((int)curBoxType);
		}
		else if (curBoxType == boxType.BOXTYPE_SELECT)
		{
			playEffec((int)curBoxType);
			LuaUtil.setValueWithStringKeyToDictionary(FennoDexApplication.Instance.Variables, "selectSoulhero", heroRefId);
		}
		else
			return;
	}
	//播放待机动画
	public void playIdle()
	{
		playEffec(3);
	}
	
	//动画关键帧调用
	public void handleAnimationEvent(string eve)
	{
		// Only an event containing "over", and only once a hero has been stored by a select,
		// starts the request.
		if(eve.Contains("over") && FennoDexApplication.Instance.Variables.ContainsKey("selectSoulhero"))
		{
			string refId = (string)(FennoDexApplication.Instance.Variables["selectSoulhero"]);
			// Builds an MHotelOperation with op SOUL_BOX, the current city id and the stored hero.
			// handleMessage receives the response.
			HttpRequest httpRequest = HttpRequest.createInstance(typeof (MHotelOperation));
			httpRequest.HandleMessage = handleMessage;
           MHotelOperation request = httpRequest.RequestData as MHotelOperation;
			request.OpType = MHotelOperationConstants.SOUL_BOX;
			request.CityId = HomeController.getCity(false).Id_I;
			request.SoulBoxSelectHero = refId;
			HttpTransport.Instance.post(httpRequest);
			// The waiting mask shown here is hidden in handleMessage after the award data is
			// merged.
			UIManager.waiting.show();
		}
	}
	private void handleMessage(IRequest req)
	{
		MHotelOperation mhotel = MessageUtil.getResponseData(req) as MHotelOperation;
		// Each award list or profile is merged only when the response carries it. Hero bag entries
		// go under the "HeroBagList" key.
		if (mhotel.Award.EquipChipList != null)
			K0Util.instance.updatePlayerDataList("EquipChipList", mhotel.Award.EquipChipList);
		if (mhotel.Award.EquipList != null)
			K0Util.instance.updatePlayerDataList("EquipList", mhotel.Award.EquipList);
		if (mhotel.Award.GemList != null)
			K0Util.instance.updatePlayerDataList("GemList", mhotel.Award.GemList);
		if(mhotel.Award.MedicaList != null)
			K0Util.instance.updatePlayerDataList("MedicaList", mhotel.Award.MedicaList);
		if (mhotel.Award.PropList != null)
			K0Util.instance.updatePlayerDataList("PropList", mhotel.Award.PropList);
		if (mhotel.Award.HeroChipList != null)
			K0Util.instance.updatePlayerDataList("HeroChipList", mhotel.Award.HeroChipList);
		if(mhotel.Award.BagHeroList != null)
			K0Util.instance.updatePlayerDataList("HeroBagList", mhotel.Award.BagHeroList);
		if(mhotel.Award.BagProfile != null)
			K0Util.instance.updatePlayerData(mhotel.Award.BagProfile);
		if(mhotel.Award.PlayerProfile != null)
			K0Util.instance.updatePlayerData(mhotel.Award.PlayerProfile);
		if(mhotel.AwardIdList != null)
			LuaUtil.collectAward(mhotel.AwardIdList.ToArray(), 2);
		UIManager.waiting.hide();
		// Runs last, after the mask is hidden, on the whole response message.
		K0Util.instance.checkMessageExtension(mhotel);
		
	}
}
