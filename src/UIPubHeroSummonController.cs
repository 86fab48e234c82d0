/*
 * Builds the summon panel. init shows the player's gift-prop count and diamonds, then fills
 * gridAnchor with summon items: three when the shared "isTime" flag is set, and one otherwise.
 * OnEnable repeats the label refresh each later time the panel is shown and updates the count on
 * the first grid item.
 */
using System;

using FennoDex.Util;
using FennoDex.Application;
using LitJson;
using com.model.bean.game.spec;
using com.model.thrift.game;

public class UIPubHeroSummonController : UIController
{
    public UILabel diamond;
    public UILabel liQuan1;
    public UnityEngine.Transform gridAnchor;
    public UnityEngine.GameObject pubHeroSummonItem;
    public int titleNum = 4;
    /// <summary>
    /// Set at the end of init. Until then OnEnable does nothing, because the grid and labels are
    /// only built there.
    /// </summary>
    private bool inited;
    void Start()
    {
        initBackground();
        gridAnchor.GetComponent<UIGrid>().Reposition();
    }
    void OnEnable()
    {
        if (!inited) {
            return;
        }
        initUIInfo();

        if(gridAnchor.childCount != 0){
            UIPubHeroSummonItemController o = gridAnchor.GetChild(0).GetComponent<UIPubHeroSummonItemController>();
            DPlayerProfile playerProfile = FennoDexApplication.Instance.Variables["DPlayerProfile"] as DPlayerProfile;
            // With DiamondHero 3 the label shows 7, the same formula the item uses in its own
            // init.
            o.num.text = (10 - playerProfile.DiamondHero).ToString();
        }
    }
    public override void init(object param)
    {
        transData = param;
        initUIInfo();
        bool isTime = (bool)FennoDexApplication.Instance.Variables["isTime"];
        if (isTime) {
            // Loop index i picks the item texture, while key only names the object: i values 1, 2
            // and 3 become objects named "3", "1" and "2".
            for (int i = 1; i <= 3; i++) {
                int key = 0;
                if (i == 1) {
                    key = 3;
                }
                else if (i == 2)
                {
                    key = 1;
                }
                else if (i == 3)
                {
                    key = 2;
                }
                UnityEngine.GameObject go = UnityEngine.Object.Instantiate(pubHeroSummonItem) as UnityEngine.GameObject;
                go.initGameObject(gridAnchor, key.ToString());
                UIPubHeroSummonItemController o = go.GetComponent<UIPubHeroSummonItemController>();
                o.init(i);

            }
        } else {
            UnityEngine.GameObject go = UnityEngine.Object.Instantiate(pubHeroSummonItem) as UnityEngine.GameObject;
            // Outside that mode only item 5 is shown, using the fifth texture.
            go.initGameObject(gridAnchor, "5");
            UIPubHeroSummonItemController o = go.GetComponent<UIPubHeroSummonItemController>();
            o.init(5);
        }
        gridAnchor.GetComponent<UIGrid>().Reposition();
        inited = true;
    }
    private void initUIInfo()
    {
        DPlayerProfile playerProfile = FennoDexApplication.Instance.Variables["DPlayerProfile"] as DPlayerProfile;
        Object datafile;
        // Without a "PropGift" entry the gift count reads 0.
        bool exist = FennoDexApplication.Instance.Variables.TryGetValue("PropGift", out datafile);
       
        if (exist) {
            
            DProp p = FennoDexApplication.Instance.Variables["PropGift"] as DProp;
            liQuan1.text = p.PropNum.ToString();
        } else {
            liQuan1.text = "0";
        }
        // CurRes must hold index 1, and its value is shown as the diamond count.
        diamond.text = playerProfile.CurRes[1].ToString();
    }
}
