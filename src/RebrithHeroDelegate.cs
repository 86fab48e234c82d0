/*
 * Rebirths the hero selected in the rebirth screen. It first checks that a hero is chosen and that
 * resource slot 1 covers the cost for the hero's quality, then sends a HERO_REBRITH request with
 * the hero and bag ids. On reply, it merges every returned list into player data before refreshing
 * the screen's materials.
 */
using com.message.thrift.city;
using com.model.bean.game.spec;
using com.model.thrift.game;
using FennoDex.Application;
using FennoDex.Delegate;
using FennoDex.Event;
using FennoDex.Network.Http;
using FennoDex.Network.Http.Request;
using FennoDex.UI;
using FennoDex.Util;
using UnityEngine;

public class RebrithHeroDelegate : UIDelegate
{
   
	public GameObject root;
	public UIRebrithHeroController rootCtrl;
	
    public void onClick(GameObject obj)
    {
		DPlayerProfile profile = FennoDexApplication.Instance.Variables["DPlayerProfile"]as DPlayerProfile;
		// The controller is fetched from root on every click and kept in rootCtrl for the response
		// handler to use.
		rootCtrl = root.GetComponent<UIRebrithHeroController>();
		if (rootCtrl.heroData == null)
		{
			UIManager.Instance.popErrorDlg("ui.rebirth.nohero");
			return;
		}
		IHero hero = FennoDexApplication.getSpecItem<IHero>(rootCtrl.heroData.RefId);
		IRebirthHeroDiamond diamond = FennoDexApplication.getSpecItem<IRebirthHeroDiamond>(hero.Quality.ToString());
		// The cost is looked up using the hero's quality as a spec key. For example, 40 in slot 1
		// against a cost of 50 gives -10 and stops with an error, while an exact match is allowed.
		if (profile.CurRes[1] - diamond.Num<0)
		{
			UIManager.Instance.popErrorDlg("ui.confirm.error.diamondNotEnough");
			return;
		}
		HttpRequest httpRequest = HttpRequest.createInstance(typeof(MHeroOperation));
        httpRequest.HandleMessage = handleHttpMessage;
		MHeroOperation message = httpRequest.RequestData as MHeroOperation;
        message.OpType = MHeroOperationConstants.HERO_REBRITH;
		message.HeroId = rootCtrl.heroData.Id_I;
		DBag bag = FennoDexApplication.Instance.Variables["DBag"]as DBag;
		message.BagId = bag.Id_I;
		HttpTransport.Instance.post(httpRequest);
		UIManager.waiting.show ();
	}
	
	private void handleHttpMessage(IRequest req)
	{
		MHeroOperation response = MessageUtil.getResponseData(req) as MHeroOperation;
		if (response.ResPlayerProfile != null) {
			K0Util.instance.updatePlayerData (response.ResPlayerProfile);
			
		}
		if (response.ResPropList != null) {
			K0Util.instance.updatePlayerDataList ("PropList",response.ResPropList);
			
		}
		if (response.ResGemList != null) {
			K0Util.instance.updatePlayerDataList ("GemList",response.ResGemList);
		}
		if (response.ResChipList != null) {
			K0Util.instance.updatePlayerDataList ("HeroChipList",response.ResChipList);
		}

		if (response.ResFoodList != null)
		{
			K0Util.instance.updatePlayerDataList ("FoodList", response.ResFoodList);
		}	
		
		if (response.ResHero!=null) {
			// A hero with a non-empty HomeId is merged into HeroList; otherwise it goes into
			// HeroBagList.
			if (response.ResHero.HomeId!=string.Empty) {
				K0Util.instance.updatePlayerData ("HeroList", response.ResHero);
			
			}else
			{
				K0Util.instance.updatePlayerData ("HeroBagList", response.ResHero);
				
			}
		}
		rootCtrl.initBackMatals ();
		
		K0Util.instance.checkMessageExtension(response);
		UIManager.waiting.hide();
	}
}
