using System;
using System.Collections.Generic;

using FennoDex.Util;
using FennoDex.UI;


using com.game.util;
using com.game.module.test;
using com.game.module;
using com.game.vo;
using com.game.sound;
using com.game.data;
using com.u3d.bases.consts;
using com.game.consts;
using com.u3d.bases.display.character;
using com.u3d.bases.display;
using com.game.manager;
using com.game.module.userProfile;
using com.u3d.bases.display.vfx;
using com.game.Public.Confirm;
using FennoDex.MiniJSON;
using FennoDex.Action;
using Global;

using FennoDex.Application;

using com.model.thrift.game;
using com.model.thrift.basic;
using com.model.bean.game.spec;


using UnityEngine;

/// <summary>
/// Base for reward pop-ups. refIdList gathers the names of hero items shown.
/// </summary>
public class UICommonHuoDeController : UIController
{
	public Transform itemAhcor;

    public UnityEngine.Object itemObj;

		
	public Transform cameraTrans;

    public List<string> refIdList = new List<string>();

    public override void init(object param)
    {
        
    }
}
