/*
 * Forwards a click on a hero chip list item to that item's controller, which performs the
 * cancel-smelt handling.
 */
using UnityEngine;
using com.message.thrift.city;
using FennoDex.Application;
using FennoDex.Delegate;
using FennoDex.Network.Http;
using FennoDex.Network.Http.Request;
using FennoDex.UI;
using com.model.thrift.game;

public class CancelSmeltHeroChipDelegate :UIDelegate
{
	public UIHeroChipListItemController rootCtrl;

	public void onClick(GameObject obj){
		rootCtrl.onCancelSmeltHeroChip ();
	}
}
