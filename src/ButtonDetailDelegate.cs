/*
 * Selects the clicked food menu item in its menu controller, shows the menu's tanchu child and
 * enables the UIGrid at tanchu/xia/ScrollView/Panel/Grid; if any child on that path is missing,
 * FindChild returns null and the call throws.
 */
using UnityEngine;
using FennoDex.Delegate;


public class ButtonDetailDelegate : UIDelegate
{
    public GameObject MenuItemObj;
    public void onClick(GameObject obj)
    {
        UIfoodMenuItemController MenuItemCtrl = MenuItemObj.GetComponent<UIfoodMenuItemController>();
        MenuItemCtrl.foodMenuCtrl.setCurChooseItem(MenuItemCtrl);
        MenuItemCtrl.foodMenuCtrl.gameObject.transform.FindChild("tanchu").gameObject.SetActive(true);
        
        
        MenuItemCtrl.foodMenuCtrl.gameObject.transform.FindChild("tanchu").FindChild("xia").FindChild("ScrollView").FindChild("Panel").FindChild("Grid").gameObject.GetComponent<UIGrid>().enabled=true;
    }
}
