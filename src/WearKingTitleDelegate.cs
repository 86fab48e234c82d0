/*
 * Puts on the king title shown by the title item under uiRoot by posting a WEAR_KING_TITLE request
 * with the bag id and the title ref id. The reply updates the kingdom and tells the item's parent
 * controller to make this item the current title.
 */
using com.message.thrift.city;
using com.model.thrift.game;
using FennoDex.Application;
using FennoDex.Delegate;
using FennoDex.Event;
using FennoDex.Network.Http;
using FennoDex.Network.Http.Request;
using FennoDex.UI;
using FennoDex.Util;
using UnityEngine;

public class WearKingTitleDelegate : UIDelegate
{
	public GameObject uiRoot;

	private UIKingTitleItemController rootCtrl;

	public WearKingTitleDelegate()
	{
	}

	public void onClick(GameObject obj)
	{
		// Unlike unloading, no check on the current title is made before the request is sent.
		rootCtrl = uiRoot.GetComponent<UIKingTitleItemController>();
		DKingdom dKingdom = FennoDexApplication.Instance.Variables["DKingdom"] as DKingdom;
		DBag dBag = FennoDexApplication.Instance.Variables["DBag"] as DBag;
		DPlayerProfile dPlayerProfile = FennoDexApplication.Instance.Variables["DPlayerProfile"] as DPlayerProfile;
		HttpRequest httpRequest = HttpRequest.createInstance(typeof(MKingdomOperation));
		httpRequest.HandleMessage = new RequestCallback(handleHttpMessage);
		MKingdomOperation mKingdomOperation = httpRequest.RequestData as MKingdomOperation;
		mKingdomOperation.OpType = MKingdomOperationConstants.WEAR_KING_TITLE;
		mKingdomOperation.BagId = dBag.Id_I;
		mKingdomOperation.KingTitleRefId = rootCtrl.getTitleInfo().Id;
		HttpTransport.Instance.post(httpRequest);
		UIManager.waiting.show();
	}

	private void handleHttpMessage(IRequest req)
	{
		MKingdomOperation mKingdomOperation = MessageUtil.getResponseData(req) as MKingdomOperation;
		K0Util.instance.updatePlayerData(mKingdomOperation.ResKingdom);
		K0Util.instance.checkMessageExtension(mKingdomOperation);
		// The item's own rootCtrl receives the item, so the controller above the item makes the
		// current-title change.
		rootCtrl.rootCtrl.changeCurTitleItemCtrl(rootCtrl);
		UIManager.waiting.hide();
	}
}
