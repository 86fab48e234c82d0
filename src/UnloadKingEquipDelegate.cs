/*
 * Asks the server to take off the king equipment item shown in the equipment detail under uiRoot.
 * Items listed as built-in equipment of the current kingdom image, and items with no matching
 * owned equipment entry, end the click with no request and no message. The reply refreshes the
 * kingdom and the equipment list, sets kingEquipMod, and closes the top popup.
 */
using System.Collections.Generic;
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

public class UnloadKingEquipDelegate : UIDelegate
{
	public GameObject uiRoot;

	private DEquip equipData;

	public UnloadKingEquipDelegate()
	{
	}

	public void onClick(GameObject obj)
	{
		UIKingEquipDetailInfoController component = uiRoot.GetComponent<UIKingEquipDetailInfoController>();
		DKingdom dKingdom = FennoDexApplication.Instance.Variables["DKingdom"] as DKingdom;
		IKingdom specItem = FennoDexApplication.getSpecItem<IKingdom>("kingdom-" + dKingdom.KingdomImage);
		// The kingdom spec for the player's current image lists equipment that belongs to that
		// image, and a match here returns without unloading.
		foreach (string y in specItem.Equip)
		{
			if (y == component.equipInfo.Id)
			{
				return;
			}
		}
		List<DEquip> dequipList = FennoDexApplication.Instance.Variables["EquipList"] as List<DEquip>;
		// Resetting first keeps a match from an earlier click from being sent when nothing matches
		// now.
		equipData = null;
		foreach (DEquip dequip in dequipList)
		{
			// The shown item carries a spec id, so the owned entry is found by RefId, and the
			// server receives that entry's instance id.
			if (dequip.RefId == component.equipInfo.Id)
			{
				equipData = dequip;
				break;
			}
		}
		if (equipData == null)
		{
			return;
		}
		DBag dBag = FennoDexApplication.Instance.Variables["DBag"] as DBag;
		DPlayerProfile dPlayerProfile = FennoDexApplication.Instance.Variables["DPlayerProfile"] as DPlayerProfile;
		HttpRequest httpRequest = HttpRequest.createInstance(typeof(MKingdomOperation));
		httpRequest.HandleMessage = new RequestCallback(handleHttpMessage);
		MKingdomOperation mKingdomOperation = httpRequest.RequestData as MKingdomOperation;
		mKingdomOperation.OpType = MKingdomOperationConstants.UNLOAD_EQUIP;
		mKingdomOperation.BagId = dBag.Id_I;
		mKingdomOperation.PlayerId = dPlayerProfile.Id_I;
		// equipData holds the equip matched on this click.
		mKingdomOperation.EquipId = equipData.Id_I;
		HttpTransport.Instance.post(httpRequest);
		UIManager.waiting.show();
	}

	private void handleHttpMessage(IRequest req)
	{
		MKingdomOperation mKingdomOperation = MessageUtil.getResponseData(req) as MKingdomOperation;
		K0Util.instance.updatePlayerData(mKingdomOperation.ResKingdom);
		// The equipment list is replaced from the reply, alongside the kingdom data, before the
		// popup closes.
		K0Util.instance.updatePlayerDataList("EquipList", mKingdomOperation.ResEquipList);
		K0Util.instance.checkMessageExtension(mKingdomOperation);
		LuaUtil.setValueWithStringKeyToDictionary(FennoDexApplication.Instance.Variables, "kingEquipMod", true);
		UIManager.Instance.popUI(1, false);
		UIManager.waiting.hide();
	}
}
