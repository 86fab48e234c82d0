/*
 * Builds the language picker list and applies the chosen language. The list comes from a
 * comma-separated string under "local.languages.select", with one item for each entry, each linked
 * back to this controller.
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
public class UILanguageController : UIController
{
    public UnityEngine.GameObject languageItemObj;

    public UnityEngine.Transform grid;

    public String currentChoose;

    void Start()
    {
        createLanguageItemController();
    }

    void Update()
    {

    }

    public void createLanguageItemController() {
        String str = FennoDex.Util.JsonUtil.getString("local.languages.select");

        // Each entry becomes both the item's object name and the code passed to the item; for
        // example, "en,fr" gives two items.
        String[] selectlanguage = str.Split(','); ;
		for (int a = 0;a<selectlanguage.Length;a++) {
			UnityEngine.GameObject tmpObj;
			tmpObj = UnityEngine.GameObject.Instantiate(languageItemObj) as UnityEngine.GameObject;
			tmpObj.initGameObject(grid, selectlanguage[a]);
			UILanguageItemController langItem = tmpObj.GetComponent<UILanguageItemController>();
			langItem.initItem(this, selectlanguage[a]);
		}
	}


	/// <summary>
	/// Keeps the picked language for the next start and switches the game to it.
	/// </summary>
	public void setLanguangeMethod(String str) {
		currentChoose = str;
		UnityEngine.PlayerPrefs.SetString("language", str);
		UnityEngine.Object.FindObjectOfType<Launcher>().SwitchLanguage(str);
	}

	/// <summary>
	/// Returns currentChoose, which setLanguangeMethod updates.
	/// </summary>
	public String getLanguageMethod() {
		return currentChoose ;
	}
}
