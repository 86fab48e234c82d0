/*
 * Closes the current popup when the confirm button is clicked, by calling UIManager.popUI with
 * arguments 1 and false.
 */
using UnityEngine;
using FennoDex.Delegate;
using FennoDex.Application;
using com.model.thrift.game;
using com.model.bean.game.spec;
using com.message.thrift.city;
using FennoDex.Network.Http.Request;
using FennoDex.Network.Http;
using FennoDex.UI;
using FennoDex.Util;

public class LevelUpConfirmDelegate : UIDelegate {

	public GameObject uiRoot;

	public void onClick (GameObject obj) {
		UIManager.Instance.popUI(1,false);
	}
}
