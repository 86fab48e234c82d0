using System;

using FennoDex.Cache;
using FennoDex.Resource;
using FennoDex.Util;
using FennoDex.UI;
using FennoDex.Audio;
using FennoDex.Application;

using LitJson;

using com.model.thrift.game;
using com.model.bean.game.spec;

using FennoDex.Net;
using Assets.script.Global.script.utils;
using Assets.script.Assets.script.ui.alert;
using Assets.script.Assets.script.ui.loading;
using Assets.script.Assets.script.Event;
using Assets.script.Assets.script.ui.error;

using FennoDex.Event;

using Assets.script.FennoDex.Event.impl;
using com.game.vo.template.spec;

using Assets.script.FennoDex.script.data;

/// <summary>
/// One language option; its toggle starts on when the code equals the current K0Util.language.
/// </summary>
public class UILanguageItemController : UIController
{
    public UILanguageController langCtrl {get; set;}
    public UILabel lab;
    public UnityEngine.GameObject toggle;

    void Start()
    {
    }

    void Update()
    {

    }

    public void initItem(UILanguageController languageCtrl, String lang) {
        langCtrl = languageCtrl;

		lab.text = FennoDex.Util.JsonUtil.getString("ui.language." + lang);
		if (K0Util.language.Equals(lang)) {
			toggle.SetActive(true);
		} else {
			toggle.SetActive(false);
		}
	}
	/// <summary>
	/// Shows or hides the check mark to follow the toggle value.
	/// </summary>
	public void OnValueChange(bool value) {
		toggle.SetActive(value);
	}
}
