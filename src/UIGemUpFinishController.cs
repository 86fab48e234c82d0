/*
 * Shows the outcome of a gem upgrade from the dictionary UIGemUPController builds, where each key
 * holds a DGem. The consumed gem's stack is shown before and after, next to the produced gem's
 * stack before and after. Both specs are resolved from the before entries, so those need a valid
 * RefId even when a stack was empty.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using FennoDex.Event;
using FennoDex.UI;
using FennoDex.Application;
using FennoDex.Scene;
using FennoDex.Util;
using com.model.thrift.game;
using com.model.bean.game.spec;

public class UIGemUpFinishController : UIController
{
    public UISprite newGemSprite;
    public UILabel newGemLabel;

    public UISprite oldGemIcon;
	public UILabel oldGemName;
    public UILabel oldGemNum1;
    public UILabel oldGemNum2;

    public UISprite newGemIcon;
	public UILabel newGemName;
    public UILabel newGemNum1;
    public UILabel newGemNum2;

    private DGem oldGemData1;
    private DGem oldGemData2;
    private DGem newGemData1;
    private DGem newGemData2;

	private IGem oldGemInfo;
	private IGem newGemInfo;

    public override void init(System.Object param)
	{
		Dictionary< string, DGem > dataDic = param as Dictionary< string, DGem >;
		
		oldGemData1 = dataDic [ "oldGemData1" ];
		oldGemData2 = dataDic [ "oldGemData2" ];
		newGemData1 = dataDic [ "newGemData1" ];
		newGemData2 = dataDic [ "newGemData2" ];

		oldGemInfo = FennoDexApplication.getSpecItem<IGem> ( oldGemData1.RefId );
		newGemInfo = FennoDexApplication.getSpecItem<IGem> ( newGemData1.RefId );

		LitJson.JsonData str = FennoDexApplication.Instance.Config ["string"] as LitJson.JsonData;
		
		newGemSprite.spriteName = newGemInfo.Icon;
		string newGemName = JsonUtil.getString ( "ui.gem.name." + newGemInfo.Id );
		// The label's own text is passed as the template and filled with the new stack's count and
		// the new gem's name.
		newGemLabel.text = JsonUtil.getString ( newGemLabel.text, newGemData2.GemNum, newGemName);
		
		oldGemIcon.spriteName = oldGemInfo.Icon;
        oldGemName.text = JsonUtil.getString("ui.gem.name." + oldGemInfo.Id);
		oldGemNum1.text = oldGemData1.GemNum.ToString ();
		oldGemNum2.text = oldGemData2.GemNum.ToString ();
		
		newGemIcon.spriteName = newGemInfo.Icon;
		// this. is needed because a local string shares the field's name.
		this.newGemName.text = newGemName;
		newGemNum1.text = newGemData1.GemNum.ToString ();
		newGemNum2.text = newGemData2.GemNum.ToString ();
    }

	public void closeUI ()
	{
		UIManager.Instance.popUI ();
	}
}
