/*
 * Builds the smelting selection screen, with one item per hero and per hero chip, each pre-marked
 * from an earlier selection. init rebuilds selectTable from the shared smeltHeroList strings. Then
 * it creates the chip items and the hero items, so each item can check selectTable while it is set
 * up. Last it switches to the hero or chip tab by param and shows how many entries are selected.
 */
using UnityEngine;
using System.Collections.Generic;
using FennoDex.Application;
using FennoDex.Util;

public class UISmeltHeroListController : UIController {

    public enum smeltType
    {
        SMELT_HERO = 1,
        SMELT_CHIP = 2
    }

    public Object heroItemPrefab;
    public Transform heroGird;
    public Object heroChipItemPrefab;
    public Transform heroChipGird;
    public Transform viewCamera;
    public UIToggle chipToggle;
    public UIToggle heroToggle;
    public List<global::com.model.thrift.game.DHero> heroList { get; set; }
    public List<global::com.model.thrift.game.DChip> heroChipList { get; set; }
    public UILabel selectState;
    
    /// <summary>
    /// Key is a hero RefId or "c-" + chip RefId, so heroes and chips share one table. The value is
    /// the chosen count. init only adds entries, so it must run once per instance, since
    /// Dictionary.Add throws on a key already present.
    /// </summary>
    public Dictionary<string, int> selectTable = new Dictionary<string, int>();

    public override void init(object param)
    {
        if(FennoDexApplication.Instance.Variables.ContainsKey("smeltHeroList"))
        {
            List<string> selectList = FennoDexApplication.Instance.Variables["smeltHeroList"] as List<string>;
            foreach (string heroWithNum in selectList)
            {
                // Each string is id + "X" + count; "c-101X3" gives key "c-101" and count 3. A
                // string with no "X" or a non-numeric count throws.
                selectTable.Add(heroWithNum.Split('X')[0], int.Parse(heroWithNum.Split('X')[1]));
            }
        }

        initHeroChipList();
        initHeroList();
        // param must be a boxed int. Values other than 1 or 2 leave both toggles as they are.
        int kind = (int)param;
        if(kind == (int)smeltType.SMELT_HERO)
        {
            heroToggle.value = true;
        }
        else if (kind == (int)smeltType.SMELT_CHIP)
        {
            chipToggle.value = true;
            heroToggle.value = false;
        }
        setSeletSate();
    }
    public void setSeletSate()
    {
        Dictionary<string, object> dataDict = FennoDexApplication.Instance.Config["string"] as Dictionary<string, object>;
        // Shows the number of distinct selected entries, not the sum of their counts.
        selectState.text = JsonUtil.getString("ui.fusion.fusionnum", selectTable.Count.ToString());
    }

    private void initHeroList()
    {
        // Without the sorted blue/purple hero list no hero items are created.
        if(!FennoDexApplication.Instance.Variables.ContainsKey("HeroBlueAndPurpleListSort"))
        {
            return;
        }
        List<global::com.model.thrift.game.DHero> heroList = FennoDexApplication.Instance.Variables["HeroBlueAndPurpleListSort"] as List<global::com.model.thrift.game.DHero>;
        for (int i = 0; i < heroList.Count; i++)
        {
            global::com.model.thrift.game.DHero heroData = heroList[i];
            GameObject heroObject = Instantiate(this.heroItemPrefab) as GameObject;
            LuaUtil.initGameObject(heroObject, this.heroGird, i.ToString());

            UIHeroListItemWithSmeltController heroItem = heroObject.GetComponent<UIHeroListItemWithSmeltController>();

            Dictionary<string, object> heroListDict = new Dictionary<string, object>();
            heroListDict.Add("HeroData", heroData);
            heroListDict.Add("UICtrl", this);
            heroListDict.Add("index", i);
            // The mark toggle is set before InitItem, so the item starts up already marked.
            if(selectTable.ContainsKey(heroData.RefId))
            {
                heroItem.markObj.GetComponent<UIToggle>().value = true;
            }
            heroItem.InitItem(heroListDict);
        }
    }
    private void initHeroChipList()
    {
        // Read with no ContainsKey check, unlike the hero list, so HeroChipList must be set before
        // init.
        heroChipList = FennoDexApplication.Instance.Variables["HeroChipList"] as List<global::com.model.thrift.game.DChip>;

        for (int i = 0; i < heroChipList.Count; i++)
        {
            global::com.model.thrift.game.DChip chipData = heroChipList[i];
            GameObject heroObject = Instantiate(this.heroChipItemPrefab) as GameObject;
            LuaUtil.initGameObject(heroObject, this.heroChipGird, i.ToString());

            UIHeroChipListItemController heroItem = heroObject.GetComponent<UIHeroChipListItemController>();
            heroItem.uiRootCtrl = this;
            // Chip keys carry the "c-" prefix. The chosen number is written before setData runs.
            if (selectTable.ContainsKey("c-"+chipData.RefId))
            {
                heroItem.seletChipNum.text = selectTable["c-"+chipData.RefId].ToString();
            }
            heroItem.setData(chipData);
        }

    }
}
