/*
 * Saves the smelt hero selection and closes the selection UI. Each selectTable entry becomes its
 * key, an X and its value; for example, key h12 with value 3 gives h12X3. With an empty table
 * nothing is stored, and the UI is popped in either case.
 */
using System.Collections.Generic;
using FennoDex.Application;
using FennoDex.Delegate;
using FennoDex.UI;
using FennoDex.Util;
using UnityEngine;

public class ConfirmSelectSmeltHeroListDelegate : UIDelegate
{
    public UISmeltHeroListController rootCtrl;

    public ConfirmSelectSmeltHeroListDelegate()
    {
    }

    public void onClick(GameObject obj)
    {
        if (rootCtrl.selectTable.Count != 0)
        {
            List<string> smeltHeroList = new List<string>();
            foreach (string s in rootCtrl.selectTable.Keys)
            {
                smeltHeroList.Add(s + "X" + rootCtrl.selectTable[s].ToString());
            }
            LuaUtil.setValueWithStringKeyToDictionary(FennoDexApplication.Instance.Variables, "smeltHeroList", smeltHeroList);
        }
        UIManager.Instance.popUI(1, false);
    }
}
