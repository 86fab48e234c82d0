/*
 * Shows one language entry and turns its toggle on only when its code matches K0Util.language.
 */
using System;

using FennoDex.Cache;
using FennoDex.Resource;
using FennoDex.Util;
using FennoDex.UI;
using FennoDex.Application;

using LitJson;

using com.model.thrift.game;
using com.model.bean.game.spec;


using FennoDex.Event;



public class UILanguageItemController : UIController
{
    /// <summary>
    /// The picker that created this entry, set by initItem.
    /// </summary>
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
	/// Shows the toggle object when value is true and hides it otherwise.
	/// </summary>
	public void OnValueChange(bool value) {
		toggle.SetActive(value);
	}
}
