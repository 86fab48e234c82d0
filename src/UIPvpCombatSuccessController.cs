/*
 * Fills the PvP victory screen. init shows the reward value from the "constant-8" spec and, when a
 * "selfArena" entry exists, adds one hero item for each hero in its HeroList.
 */
using System;

using LitJson;

using com.model.thrift.game;
using com.model.bean.game.spec;
using FennoDex.Util;
using FennoDex.Application;

public class UIPvpCombatSuccessController : UIController
{
    public UnityEngine.Transform teamAnchor;
    public UnityEngine.Transform viewTrans;
    public UnityEngine.Object item;
    public UILabel corn;
    public override void init(object param)
    {
        transData = param;
        IConstant constant = FennoDexApplication.getSpecItem<IConstant>("constant-8");
        // F0 rounds to a whole number, so 12.6 shows as 13.
        corn.text = constant.Value.ToString("F0");
        if (FennoDexApplication.Instance.Variables.ContainsKey("selfArena"))
        {
            DArena selfArena = FennoDexApplication.Instance.Variables["selfArena"] as DArena;
            for (int i = 0; i < selfArena.HeroList.Count; i++)
            {
                DHero dr = selfArena.HeroList[i];
                UnityEngine.GameObject go = UnityEngine.Object.Instantiate(item) as UnityEngine.GameObject;
                go.initGameObject(teamAnchor);
                UICombatSuccessHeroItemController contorller = go.GetComponent<UICombatSuccessHeroItemController>();
                // The same hero is passed as both of the item's first two arguments, together with
                // viewTrans.
                contorller.initItem(dr, dr, viewTrans);
            }
        }
    }
    void OnDestroy()
    {
        base.OnDestroy();
    }
}
