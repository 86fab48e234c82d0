/*
 * Equips the king with the equipment shown in the detail view. The click finds the owned DEquip
 * whose RefId matches the shown spec id and posts a change-equip kingdom operation with bag,
 * player and equip ids. The reply stores the updated kingdom and equipment list, then pops the UI
 * and hides the waiting indicator.
 */
using UnityEngine;
using com.message.thrift.city;
using com.model.thrift.game;
using FennoDex.Application;
using FennoDex.Delegate;
using FennoDex.Network.Http;
using FennoDex.Network.Http.Request;
using FennoDex.UI;
using FennoDex.Util;
using System.Collections.Generic;
using FennoDex.Event;

public class ChangeKingEquipDelegate:UIDelegate
{
	public GameObject uiRoot;

	private DEquip equipData;

	public void onClick(GameObject obj)
	{
		UIKingEquipDetailInfoController ctrl = uiRoot.GetComponent<UIKingEquipDetailInfoController> ();
		List<DEquip> list = FennoDexApplication.Instance.Variables ["EquipList"] as List<DEquip>;
		equipData = null;
		// Only the first match is used. equipData is reset before the search so a previous click's
		// match is never reused.
		foreach (DEquip equip in list) {
			if (equip.RefId == ctrl.equipInfo.Id) {
				equipData = equip;
				break;
			}
		}
		// When the shown equipment is not owned, the click ends silently and no request is sent.
		if (equipData == null) {
			return;
		}
		DBag bagData =FennoDexApplication.Instance.Variables["DBag"] as DBag;
		DPlayerProfile dPlayerProfile =FennoDexApplication.Instance.Variables ["DPlayerProfile"] as DPlayerProfile;
		HttpRequest request = HttpRequest.createInstance (typeof(MKingdomOperation));
		request.HandleMessage = handleHttpMessage;
		MKingdomOperation data = request.RequestData as MKingdomOperation;
		data.OpType = MKingdomOperationConstants.CHANGE_EQUIP;
		data.BagId = bagData.Id_I;
		data.PlayerId = dPlayerProfile.Id_I;
		// equipData holds the equipment matched on this click.
		data.EquipId = equipData.Id_I;
		HttpTransport.Instance.post (request);
		UIManager.waiting.show ();
	}

	private void handleHttpMessage(IRequest req)
	{
		MKingdomOperation response=MessageUtil.getResponseData(req) as MKingdomOperation;
		K0Util.instance.updatePlayerData (response.ResKingdom);
		K0Util.instance.updatePlayerDataList ("EquipList", response.ResEquipList);
		K0Util.instance.checkMessageExtension (response);
		// The UI is popped only after the new kingdom and equipment list are stored.
		UIManager.Instance.popUI (3,false);
		UIManager.waiting.hide();
	}
}
