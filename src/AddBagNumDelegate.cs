/*
 * Sends an add-bag-capacity request for the equipment bag and applies the reply. onClick reads the
 * cached bag, and the request carries that bag's id with the fixed ref "ibag-equip". The handler
 * stores the returned bag and player profile and refreshes the main resource display only when a
 * profile comes back.
 */
using FennoDex.Action;
using FennoDex.Application;
using FennoDex.Delegate;
using FennoDex.Network.Http;
using FennoDex.Network.Http.Request;
using FennoDex.UI;
using FennoDex.Util;
using UnityEngine;
using com.message.thrift.city;
using com.model.bean.game.spec;

using com.model.thrift.game;

public class AddBagNumDelegate : UIDelegate 
{
	DBag bagProfile;

	public AddBagNumDelegate ()
	{
	}

	public new void onClick(GameObject obj)
	{
		// Re-read on each click so the request always uses the bag currently cached.
		bagProfile = FennoDexApplication.Instance.Variables["DBag"] as DBag;
		addEquipBagNum();
	}

	void addEquipBagNum()
	{
		HttpRequest req = HttpRequest.createInstance(typeof(MBagOperation));
		req.HandleMessage = handleHttpMessage;
		MBagOperation message = req.RequestData as MBagOperation;
		message.OpType = MBagOperationConstants.ADD_BAG_NUM;
		message.BagId = bagProfile.Id_I;
		message.BagRefId = "ibag-equip";

		HttpTransport.Instance.post(req);
		UIManager.waiting.show();
	}

	/// <summary>
	/// Each part of the response is applied only if non-null; the resource display changes only
	/// with a new profile.
	/// </summary>
	void handleHttpMessage(IRequest req)
	{
		MBagOperation message = MessageUtil.getResponseData(req) as MBagOperation;

		if (message.ResBag != null)
		{
			K0Util.instance.updatePlayerData(message.ResBag);
		}
		if (message.PlayerProfile != null)
		{
			K0Util.instance.updatePlayerData(message.PlayerProfile);

			UIMainController.Instance.updateRes();
		}

		UIManager.waiting.hide();
	}
}
