/*
 * Takes off the king title shown by the title item under uiRoot. With no current title it shows an
 * error dialog. Otherwise it posts an UNLOAD_KING_TITLE request, and the reply updates the kingdom
 * and switches that item to state 1.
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

public class UnloadKingTitleDelegate : UIDelegate
{
	public GameObject uiRoot;

	private UIKingTitleItemController rootCtrl;

	public UnloadKingTitleDelegate()
	{
	}

	public void onClick(GameObject obj)
	{
		// rootCtrl is cached on the delegate because the reply handler needs the same item
		// controller.
		rootCtrl = uiRoot.GetComponent<UIKingTitleItemController>();
		DKingdom dKingdom = FennoDexApplication.Instance.Variables["DKingdom"] as DKingdom;
		if (dKingdom.CurTitle == string.Empty)
		{
			UIManager.Instance.popErrorDlg("ui.king.goodtitle.cannotuninstall", new object[0]);
		}
		else
		{
			DBag dBag = FennoDexApplication.Instance.Variables["DBag"] as DBag;
			HttpRequest httpRequest = HttpRequest.createInstance(typeof(MKingdomOperation));
			httpRequest.HandleMessage = new RequestCallback(handleHttpMessage);
			MKingdomOperation mKingdomOperation = httpRequest.RequestData as MKingdomOperation;
			mKingdomOperation.OpType = MKingdomOperationConstants.UNLOAD_KING_TITLE;
			mKingdomOperation.BagId = dBag.Id_I;
			mKingdomOperation.KingTitleRefId = rootCtrl.getTitleInfo().Id;
			HttpTransport.Instance.post(httpRequest);
			UIManager.waiting.show();
		}
	}

	private void handleHttpMessage(IRequest req)
	{
		MKingdomOperation mKingdomOperation = MessageUtil.getResponseData(req) as MKingdomOperation;
		K0Util.instance.updatePlayerData(mKingdomOperation.ResKingdom);
		K0Util.instance.checkMessageExtension(mKingdomOperation);
		// The item changes state only after the server reply, not when the button is clicked.
		rootCtrl.changeState(1);
		UIManager.waiting.hide();
	}
}
