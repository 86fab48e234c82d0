/*
 * Handles the growth plan buy button. It checks that the plan is not already bought, that the VIP
 * level reaches the spec's limit and that every priced resource can be paid, then posts a
 * growth-plan activity operation. The reply updates the stored player profile, reloads the
 * activity controller's task list and growth-plan view, and refreshes the home screen's resource
 * display. Only then is the waiting indicator that was shown at send time hidden.
 */
using UnityEngine;
using FennoDex.Delegate;
using FennoDex.Util;
using FennoDex.Application;
using FennoDex.Network.Http.Request;
using FennoDex.Network.Http;
using com.message.thrift.city;
using com.model.thrift.game;
using FennoDex.UI;
using com.model.bean.game.spec;

public class BuyGrowthPlanDelegate :UIDelegate
{
	public GameObject rootObj;
	private UIActivityController rootCtrl;

	public void onClick(GameObject obj)
	{
		// rootCtrl is cached on the click because handleHttpMessage relies on it later to redraw
		// the activity view.
		rootCtrl=rootObj.GetComponent<UIActivityController>();
		DPlayerProfile dPlayerProfile = FennoDexApplication.Instance.Variables ["DPlayerProfile"] as DPlayerProfile;
		if (dPlayerProfile.BuyGrowhPlan) {
			UIManager.Instance.popErrorDlg("ui.plan.is.buy");
			return;
		}
		// The growth plan spec is always read under key "1".
		IGrowthPlan spec = FennoDexApplication.getSpecItem<IGrowthPlan> ("1");
		if (dPlayerProfile.VipLevel_K < spec.VipLvLimit) {
			UIManager.Instance.popErrorDlg("ui.vipLevel.less.than.limit");
			return;
		}

		// Price and CurRes are compared index by index, so Price[i] is charged against resource
		// slot i. Any slot that would go negative stops the purchase, e.g. CurRes[1]=50 with
		// Price[1]=100 gives -50 and shows the error.
		for(int i =0;i<spec.Price.Length;++i)
		{
			if(dPlayerProfile.CurRes[i]-spec.Price[i]<0)
			{
				UIManager.Instance.popErrorDlg("ui.money.not.enough.growthplan");
				return;
			}
		}

		HttpRequest request =HttpRequest.createInstance(typeof(MActivityOperation));
		request.HandleMessage=handleHttpMessage;
		MActivityOperation data =request.RequestData as MActivityOperation;
		data.OpType=MActivityOperationConstants.GROWTH_PLAN;
		data.PlayerId=dPlayerProfile.Id_I;
		HttpTransport.Instance.post(request);
		UIManager.waiting.show();
	}

	private void handleHttpMessage(IRequest req)
	{
		MActivityOperation response=MessageUtil.getResponseData(req) as MActivityOperation;
		if (response.ResPlayerProfile != null) {
			K0Util.instance.updatePlayerData (response.ResPlayerProfile);
		}
		// The task list is reloaded before the growth-plan view is rebuilt, and both happen after
		// the new profile is stored.
		rootCtrl.getTaskList(4);
		rootCtrl.initGrowthPlanActivity();

		GameObject homeRoot = FennoDexApplication.Instance.Variables ["HomeRoot"] as GameObject;
		HomeController mHome = homeRoot.GetComponent<HomeController> ();
		UIMainController mUIMain = mHome.mainUIObject.GetComponent<UIMainController> ();
		mUIMain.updateRes ();

		K0Util.instance.checkMessageExtension (response);
		UIManager.waiting.hide();
	}
}
