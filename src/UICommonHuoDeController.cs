/*
 * Base for the reward popups: subclasses create award items from the itemObj prefab under
 * itemAhcor and record hero reward ids in refIdList; init here does nothing.
 */
using System;
using System.Collections.Generic;

using FennoDex.Util;
using FennoDex.UI;
using FennoDex.Action;
using FennoDex.Application;

using com.model.thrift.game;
using com.model.bean.game.spec;


using UnityEngine;

public class UICommonHuoDeController : UIController
{
	public Transform itemAhcor;

    public UnityEngine.Object itemObj;

		
	public Transform cameraTrans;

    /// <summary>
    /// Filled by subclass init with the name part of each hero reward.
    /// </summary>
    public List<string> refIdList = new List<string>();

    public override void init(object param)
    {
        
    }
}
