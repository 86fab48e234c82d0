/*
 * Passes the clicked language item's object name, used as the language key, to that item's
 * language controller.
 */
using FennoDex.Delegate;
using UnityEngine;
using FennoDex.UI;
public class ChooseLanguageDelegate : UIDelegate
{
    public GameObject uiLanguageItem;
	
	private string choose;
	
	public GameObject toggle;
    public void onClick(GameObject obj)
    {
        choose = uiLanguageItem.name;
		uiLanguageItem.GetComponent<UILanguageItemController>().langCtrl.setLanguangeMethod(choose);
    }
}
