/*
 * Provides a setDate entry for a pairing item taking the scene controller, a match, an index and a
 * position; its body is empty, so calls change nothing.
 */
using FennoDex.Application;
using com.model.thrift.game;
using LitJson;
using com.model.bean.game.spec;
using UnityEngine;
using FennoDex.UI;
using FennoDex.Util;

public class UIKingdomSeasonMatchingController : UIController {

	// Use this for initialization
	private void Start () {
	}

    public void setDate(UIKingdomSeasonSceneController rootCtrl,DKingdomSeasonMatching matching, int index, string postion)
    {
    }
}
