/*
 * Builds and refreshes a backpack screen with five grids: hero chips, a mixed grid of gems, props
 * and medica, equipment, food, and food-material props. init reads each item list from the
 * application's shared Variables dictionary and drops zero-count entries. It also drops some refId
 * prefixes when the meal-state check returns 1. It then instantiates one prefab per item, adds
 * empty placeholder slots up to the bag spec's InitCount, and repositions each UIGrid. Slots are
 * named by their 1-based index, and refresh, run from OnEnable after init has finished, finds them
 * again by those names and re-fills them in place.
 */
using System;
using System.Collections.Generic;

using UnityEngine;

using FennoDex.Event;
using FennoDex.Application;
using FennoDex.Util;

using com.model.bean.game.spec;
using com.model.thrift.game;

using Thrift.Protocol;

public class UIBackpackController : UIController
{

    /// <summary>
    /// Parents for the instantiated slots; each must carry a UIGrid, because init calls Reposition
    /// on it after filling.
    /// </summary>
    public Transform chipGridTransform;
    public Transform gemGridTransform;
    public Transform medicaGridTransform;
    public Transform propGridTransform;
    public Transform equipGridTransform;
    public Transform foodItemTransform;
    public Transform foodMaterialItemTransform;

    /// <summary>
    /// Prefabs instantiated per slot; each must contain a "diban/property" child path, which is
    /// switched off to show an empty slot.
    /// </summary>
    public UnityEngine.Object chipItemPrefab;
    public UnityEngine.Object gemItemPrefab;
    public UnityEngine.Object medicaItemPrefab;
    public UnityEngine.Object propItemPrefab;
    public UnityEngine.Object equipItemPrefab;
    public UnityEngine.Object foodItemPrefab;
    public UnityEngine.Object foodMaterialItemPrefab;

    /// <summary>
    /// RefIds of heroes already held, rebuilt by getHaveHeroRefIdList from the DBag HeroList and
    /// DheroList keys before every chip sort.
    /// </summary>
    public List<string> haveHeroRefIdList = new List<string>();
    /// <summary>
    /// Defaults to "bag"; init overwrites it from the BagType option, and the values "equip" and
    /// "selectfood" each switch on a preset toggle.
    /// </summary>
    private string bagType = "bag";

    /// <summary>
    /// Read from Variables["EquipList"] and replaced by the result of getEquipBagSortList when a
    /// Limit option was passed.
    /// </summary>
    public List<DEquip> equipList = new List<DEquip>();

    /// <summary>
    /// Set from the Limit option only when BagType is "equip"; an empty or null value leaves the
    /// equipment list in its stored order.
    /// </summary>
    private string sortType = string.Empty;

    /// <summary>
    /// Passed in by the opener under the "tableItemCtr" key; this class only stores it and hands it
    /// out through getTableItemCtrl.
    /// </summary>
    private UITableItemController tableItemCtrl;

    /// <summary>
    /// When a BagType is given, init turns every toggle off and disables its BoxCollider. It then
    /// turns on index 0 for "equip" or index 4 for "selectfood", so the selectfood case needs at
    /// least five entries.
    /// </summary>
    public List<UIToggle> bagToggles = new List<UIToggle>();

    public DBag bagProfile { get; set; }

    /// <summary>
    /// Item counts from the last fill of each grid. refresh compares them with the new list sizes
    /// to find slots that have emptied and uses them as loop bounds over the existing slot objects.
    /// </summary>
    public int chipNum { get; set; }
    public int gemNum { get; set; }
    public int medicaNum { get; set; }
    public int propNum { get; set; }
    public int equipNum { get; set; }
    public int foodNum { get; set; }
    public int foodMaterialNum { get; set; }

    /// <summary>
    /// Gems, then props whose spec Type is not 26, then medica, in that order; together they fill
    /// the prop grid.
    /// </summary>
    public List<DChip> chipList { get; set; }
    public List<DGem> gemList { get; set; }
    public List<DMedica> medicaList { get; set; }
    public List<DProp> propList { get; set; }
    public List<DFood> foodList { get; set; }
    /// <summary>
    /// Props whose spec Type is 26, split out of propList into their own grid.
    /// </summary>
    public List<DProp> foodMateraialList { get; set; }
    public List<TBase> itemList { get; set; }

    /// <summary>
    /// Set only at the very end of init, so OnEnable does not call refresh before the slots exist.
    /// </summary>
    private bool inited = false;

    /// <summary>
    /// BagType:类型
    /// tableItemCtr:按钮的组件
    /// </summary>
    /// <param name="param"></param>
    public override void init(object param)
    {
        // Checked first: a result of 1 makes the food and prop filters below also drop refIds
        // starting with "food-a" and "prop-a".
        int foodReceiveMeal = initReceiveMeal();
        // A param of string.Empty means no options. Any other value is cast to Dictionary<string,
        // object>, read for the optional keys tableItemCtr, BagType and Limit.
        if (!param.Equals(string.Empty))
        {
            System.Collections.Generic.Dictionary<string, object> pdic = param as System.Collections.Generic.Dictionary<string, object>;
            if (pdic.ContainsKey("tableItemCtr"))
            {
                tableItemCtrl = (UITableItemController)pdic["tableItemCtr"];
            }
            if (pdic.ContainsKey("BagType"))
            {
                bagType = (string)pdic["BagType"];
                for (int i = 0; i < bagToggles.Count; i++)
                {
                    bagToggles[i].GetComponent<BoxCollider>().enabled = false;
                    bagToggles[i].value = false;
                }
                if (bagType == "equip")
                {
                    bagToggles[0].value = true;
                    if (pdic.ContainsKey("Limit"))
                    {
                        sortType = (string)pdic["Limit"];
                    }
                }
                else if (bagType == "selectfood")
                {
                    bagToggles[4].value = true;

                }
            }

        }

        // Reset on each call because the prop loop below fills it from propList.
        foodMateraialList = new List<DProp>();

        LitJson.JsonData strConfig = FennoDexApplication.Instance.Config["string"] as LitJson.JsonData;

        // Must run before the chip sort, whose comparer checks this list.
        getHaveHeroRefIdList();

        chipList = FennoDexApplication.Instance.Variables["HeroChipList"] as List<DChip>;
        LuaUtil.RemoveAllFromList(chipList, (chip) => { return chip.ChipNum <= 0; });
        // Order: chips that have reached the hero's NeedNum for a hero not yet held come first,
        // then higher Quality, then higher ChipNum, then ascending Id_I. The flags are negated
        // because true.CompareTo(false) is 1, so negating it puts ready chips first. For example,
        // 30 of 30 chips for an unheld hero beat a higher-Quality chip that is short.
        chipList.Sort((ac, bc) => {
            IHero a = FennoDexApplication.getSpecItem<IHero>(ac.RefId);
            IHero b = FennoDexApplication.getSpecItem<IHero>(bc.RefId);

            bool pA = ac.ChipNum >= a.NeedNum && !haveHeroRefIdList.Contains(ac.RefId);
            bool pB = bc.ChipNum >= b.NeedNum && !haveHeroRefIdList.Contains(bc.RefId);
            if (pA != pB)
            {
                return -pA.CompareTo(pB);
            }


            if (a.Quality != b.Quality)
            {
                return -a.Quality.CompareTo(b.Quality);
            }
            if (ac.ChipNum != bc.ChipNum)
            {
                return -ac.ChipNum.CompareTo(bc.ChipNum);
            }
            return ac.Id_I.CompareTo(bc.Id_I);
        });

        // Slot count is the larger of the "ibag-equip" spec's InitCount and the item count; with
        // InitCount 20 and 7 chips, 20 slots are made and the last 13 have their property child
        // hidden.
        int chipInitNum = FennoDexApplication.getSpecItem<IBag>("ibag-equip").InitCount;
        chipNum = chipList.Count;
        int ccgs = chipInitNum > chipNum ? chipInitNum : chipNum;
        // Cleared during the build and set to chipNum near the end of init.
        gameObjectParam.getValue("shijigeshu").GetComponent<UILabel>().text = string.Empty;
        for (int i = 1; i <= ccgs; i++)
        {
            GameObject go = Instantiate(chipItemPrefab) as GameObject;
            // Each slot is named by its 1-based index; refresh relies on these names in its
            // FindChild calls.
            go.initGameObject(chipGridTransform, i.ToString());
            if (i <= chipNum)
            {
                UIBackItemController itemCtr = go.GetComponent<UIBackItemController>();
                go.transform.FindChild("diban").FindChild("property").gameObject.SetActive(true);
                System.Collections.Generic.Dictionary<string, object> pDic = new System.Collections.Generic.Dictionary<string, object>();
                pDic.Add("itemData", chipList[i - 1]);
                // The back-reference is set before InitItem runs.
                itemCtr.backpackCtrl = this;
                itemCtr.InitItem(pDic);
            }
            else
            {
                go.transform.FindChild("diban").FindChild("property").gameObject.SetActive(false);
            }
        }
        UIGrid uiGrid = null;
        uiGrid = chipGridTransform.GetComponent<UIGrid>();
        // Reposition runs only after every child has been added, so the grid lays out the full
        // slot set.
        uiGrid.Reposition();

        // Every grid in this method takes its minimum slot count from the same "ibag-equip" spec.
        int initNum = FennoDexApplication.getSpecItem<IBag>("ibag-equip").InitCount;
        propList = FennoDexApplication.Instance.Variables["PropList"] as List<DProp>;
        gemList = FennoDexApplication.Instance.Variables["GemList"] as List<DGem>;
        medicaList = FennoDexApplication.Instance.Variables["MedicaList"] as List<DMedica>;
        LuaUtil.RemoveAllFromList(gemList, (gem) => { return gem.GemNum <= 0; });
        LuaUtil.RemoveAllFromList(propList, (prop) => { return prop.PropNum <= 0; });
        if (foodReceiveMeal == 1)
        {
            // Applies only when initReceiveMeal returned 1.
            LuaUtil.RemoveAllFromList(propList, (prop1) => { return prop1.RefId.StartsWith("prop-a"); });
        }
        
        LuaUtil.RemoveAllFromList(medicaList, (med) => { return med.MedicaNum <= 0; });
        // Insertion order (gems, props, medica) becomes slot order in the prop grid.
        itemList = new List<TBase>();
        foreach (DGem gem in gemList)
        {
            itemList.Add(gem);
        }
        foreach (DProp prop in propList)
        {
            IProp proData = FennoDexApplication.getSpecItem<IProp>(prop.RefId);
            // Spec Type 26 sends a prop to the food-material grid instead of the mixed grid.
            if (proData.Type == 26)
            {
                foodMateraialList.Add(prop);
            }
            else
            {
                itemList.Add(prop);
            }

        }
        foreach (DMedica medica in medicaList)
        {
            itemList.Add(medica);
        }

        // Counts only the mixed grid; food materials are counted separately in foodMaterialNum.
        propNum = itemList.Count;
        int count = initNum > propNum ? initNum : propNum;
        for (int i = 1; i <= count; i++)
        {
            if (i <= propNum)
            {
                // Filled slots pick the gem or medica prefab by runtime type and fall back to the
                // prop prefab; empty slots always use the prop prefab.
                UnityEngine.Object itemPrefab = this.propItemPrefab;
                TBase item = itemList[i - 1];
                if (item is DGem)
                {
                    itemPrefab = gemItemPrefab;
                }
                else if (item is DMedica)
                {
                    itemPrefab = medicaItemPrefab;
                }
                GameObject go = Instantiate(itemPrefab) as GameObject;
                go.initGameObject(propGridTransform, i.ToString());
                UIItemController itemCtr = go.GetComponent<UIItemController>();
                Dictionary<string, object> pDic = new Dictionary<string, object>();
                pDic.Add("itemData", item);
                itemCtr.InitItem(pDic);
            }
            else
            {
                GameObject go = Instantiate(propItemPrefab) as GameObject;
                go.initGameObject(propGridTransform, i.ToString());
                go.transform.FindChild("diban").FindChild("property").gameObject.SetActive(false);
            }
        }
        
        uiGrid = propGridTransform.GetComponent<UIGrid>();
        uiGrid.Reposition();

        int initNum1 = FennoDexApplication.getSpecItem<IBag>("ibag-equip").InitCount;
        equipList = FennoDexApplication.Instance.Variables["EquipList"] as List<DEquip>;
        // Sorting applies only when a Limit option was given.
        if (sortType != string.Empty && sortType != null)
        {
            equipList = LuaUtil.getEquipBagSortList(equipList, sortType);
        }
        equipNum = equipList.Count;
        ccgs = initNum1 > equipNum ? initNum1 : equipNum;
        for (int i = 1; i <= ccgs; i++)
        {
            GameObject go = Instantiate(equipItemPrefab) as GameObject;
            go.initGameObject(equipGridTransform, i.ToString());
            if (i <= equipNum)
            {
                UIItemController itemCtr = go.GetComponent<UIItemController>();
                Dictionary<string, object> pDic = new Dictionary<string, object>();
                pDic.Add("itemData", equipList[i - 1]);
                itemCtr.InitItem(pDic);
            }
            else
            {
                go.transform.FindChild("diban").FindChild("property").gameObject.SetActive(false);
            }
        }
        uiGrid = equipGridTransform.GetComponent<UIGrid>();
        uiGrid.Reposition();
        // Food gets the same zero-count filter as the other lists, plus the "food-a" filter when
        // the meal state is 1.
        foodList = FennoDexApplication.Instance.Variables["FoodList"] as List<DFood>;
        LuaUtil.RemoveAllFromList(foodList, (food) => { return food.FoodNum <= 0; });
        if (foodReceiveMeal == 1)
        {
            LuaUtil.RemoveAllFromList(foodList, (food) => { return food.RefId.StartsWith("food-a"); });
        }
        foodNum = foodList.Count;
        int initNum2 = FennoDexApplication.getSpecItem<IBag>("ibag-equip").InitCount;
        int count2 = initNum2 > foodNum ? initNum2 : foodNum;
        for (int i = 1; i <= count2; i++)
        {
            if (i <= foodNum)
            {

                UnityEngine.Object itemPrefab = this.foodItemPrefab;
                DFood item = foodList[i - 1];

                GameObject go = Instantiate(itemPrefab) as GameObject;

                go.initGameObject(foodItemTransform, i.ToString());
                UIBackItemController itemCtr = go.GetComponent<UIBackItemController>();
                Dictionary<string, object> pDic = new Dictionary<string, object>();
                pDic.Add("itemData", item);
                itemCtr.backpackCtrl = this;
                itemCtr.InitItem(pDic);
            }
            else
            {
                GameObject go = Instantiate(foodItemPrefab) as GameObject;
                go.initGameObject(foodItemTransform, i.ToString());
                go.transform.FindChild("diban").FindChild("property").gameObject.SetActive(false);
            }
        }
        UIGrid uiGrid2 = foodItemTransform.GetComponent<UIGrid>();
        uiGrid2.Reposition();

        // foodMaterialNum is taken after this filter, so it matches the number of filled
        // food-material slots.
        LuaUtil.RemoveAllFromList(foodMateraialList, (food) => { return food.PropNum <= 0; });
        foodMaterialNum = foodMateraialList.Count;
        int initNum3 = FennoDexApplication.getSpecItem<IBag>("ibag-equip").InitCount;
        int count3 = initNum3 > foodMaterialNum ? initNum3 : foodMaterialNum;
        for (int i = 1; i <= count3; i++)
        {
            if (i <= foodMaterialNum)
            {

                UnityEngine.Object itemPrefab = this.foodMaterialItemPrefab;
                DProp item = foodMateraialList[i - 1];

                GameObject go = Instantiate(itemPrefab) as GameObject;

                go.initGameObject(foodMaterialItemTransform, i.ToString());
                UIItemController itemCtr = go.GetComponent<UIItemController>();
                Dictionary<string, object> pDic = new Dictionary<string, object>();
                pDic.Add("itemData", item);
                itemCtr.InitItem(pDic);
            }
            else
            {
                GameObject go = Instantiate(foodMaterialItemPrefab) as GameObject;
                go.initGameObject(foodMaterialItemTransform, i.ToString());
                go.transform.FindChild("diban").FindChild("property").gameObject.SetActive(false);
            }
        }
        uiGrid2 = foodMaterialItemTransform.GetComponent<UIGrid>();
        uiGrid2.Reposition();
        //背包文字显示
        for (int i = 1; i <= 3; i++)
        {
            // Fills label1 to label3 from the string keys ui.common.bag.label.1 to
            // ui.common.bag.label.3.
            UILabel uilabel = gameObjectParam.getValue("label" + i.ToString()).GetComponent<UILabel>();
            uilabel.text = JsonUtil.getString("ui.common.bag.label." + i.ToString());
        }


        // Shows the final chip count in the label cleared earlier.
        gameObjectParam.getValue("shijigeshu").GetComponent<UILabel>().text = chipNum.ToString();
        DBag bag = FennoDexApplication.Instance.Variables["DBag"] as DBag;
        // The DBag NewBag value is stored under "ui-bag-mark" before the main UI is asked to
        // update its bag icon.
        PlayerPrefs.SetInt("ui-bag-mark", (int)bag.NewBag);

        UIMainController.Instance.updateBagIcon();

        // From here on, OnEnable re-fills slots through refresh instead of doing nothing.
        inited = true;
    }

    /// <summary>
    /// 饭馆现场屏蔽道具显示
    /// 1:约饭结束状态
    /// 2:其他状态
    /// </summary>
    /// <returns></returns>
    public int initReceiveMeal()
    {
        // time[0] selects the state and time[1] is a delay base. State 2 schedules a close and
        // returns 2; state 3 schedules a close, sets a flag and returns 1; any other state returns
        // 2 without pushing an event.
        long[] time = LuaUtil.judgeReceiveMeal();    //获取当前包厢约饭状态
        if (time[0] == 2)   //如果是约饭点选取状态
        {
            GameEvent closeReceiveMeal = LuaUtil.createGameEvent("Game.CloseReceiveMeal");
            // The delay is time[1] plus 5, sent as a string; for example, time[1] of 120 sends
            // "125".
            LuaUtil.setGameEventParam(closeReceiveMeal, "delay", (time[1] + 5).ToString());
            EventManager.Instance.pushEvent(closeReceiveMeal, this.gameObject);
        }
        else if (time[0] == 3)  //剩余时间到，结束约饭状态
        {
            GameEvent closeReceiveMeal = LuaUtil.createGameEvent("Game.CloseReceiveMeal");
            LuaUtil.setGameEventParam(closeReceiveMeal, "delay", 1);
            EventManager.Instance.pushEvent(closeReceiveMeal, this.gameObject);
            // Sets "refreshBagValue" to true in the shared Variables.
            LuaUtil.setValueWithStringKeyToDictionary(FennoDexApplication.Instance.Variables, "refreshBagValue", true);
            return 1;
        }

        return 2;
    }

    /// <summary>
    /// Re-fills the slots that init created instead of instantiating new ones. It filters the lists
    /// again, re-sorts the chips, and walks each grid up to the count stored by the last fill.
    /// Leading slots receive the current items and the rest have their property child hidden.
    /// </summary>
    public void refresh()
    {
        int foodReceiveMeal = initReceiveMeal();

        // propList is read again from Variables, while chips, food, gems and medica reuse the
        // lists kept from init.
        propList = FennoDexApplication.Instance.Variables["PropList"] as List<DProp>;
        foodMateraialList = new List<DProp>();

        // Here the result of RemoveAllFromList is assigned back to the field.
        chipList = LuaUtil.RemoveAllFromList(chipList, (chip) => { return chip.ChipNum <= 0; });
        foodList = LuaUtil.RemoveAllFromList(foodList, (food) => { return food.FoodNum <= 0; });
        if (foodReceiveMeal == 1)
        {
            LuaUtil.RemoveAllFromList(foodList, (food) => { return food.RefId.StartsWith("food-a"); });
        }
        propList = LuaUtil.RemoveAllFromList(propList, (prop) => { return prop.PropNum <= 0; });
        if (foodReceiveMeal == 1)
        {
            LuaUtil.RemoveAllFromList(propList, (prop1) => { return prop1.RefId.StartsWith("prop-a"); });
        }
        gemList = LuaUtil.RemoveAllFromList(gemList, (gem) => { return gem.GemNum <= 0; });
        medicaList = LuaUtil.RemoveAllFromList(medicaList, (medica) => { return medica.MedicaNum <= 0; });

        // Must run before the re-sort, because the comparer uses the held-hero list.
        getHaveHeroRefIdList();
        chipList.Sort((ac, bc) =>
        {
            IHero a = FennoDexApplication.getSpecItem<IHero>(ac.RefId);
            IHero b = FennoDexApplication.getSpecItem<IHero>(bc.RefId);

            bool pA = ac.ChipNum >= a.NeedNum && !haveHeroRefIdList.Contains(ac.RefId);
            bool pB = bc.ChipNum >= b.NeedNum && !haveHeroRefIdList.Contains(bc.RefId);
            if (pA != pB)
            {
                return -pA.CompareTo(pB);
            }
            
            if (a.Quality != b.Quality)
            {
                return -a.Quality.CompareTo(b.Quality);
            }
            if (ac.ChipNum != bc.ChipNum)
            {
                return -ac.ChipNum.CompareTo(bc.ChipNum);
            }
            return ac.Id_I.CompareTo(bc.Id_I);
        });
        // Number of slots that held a chip last time but are now past the end of the list, floored
        // at 0; with chipNum 8 and 5 chips left, it is 3, and those slots get their ItemName
        // cleared.
        int kongge = chipNum - chipList.Count > 0 ? chipNum - chipList.Count : 0;
        int a1 = 0;
        // Loops only up to chipNum from the last fill, so it touches only slots that already
        // exist.
        for (int i = 1; i <= chipNum; i++)
        {
            if (i <= chipList.Count)
            {
                DChip item = chipList[i - 1];
                Dictionary<string, object> pDic = new Dictionary<string, object>();
                pDic.Add("itemData", item);
                UIBackItemController itemCtr = chipGridTransform.FindChild(i.ToString()).GetComponent<UIBackItemController>();
                itemCtr.backpackCtrl = this;
                itemCtr.InitItem(pDic);
            }
            else
            {
                if (a1 < kongge)
                {
                    chipGridTransform.FindChild(i.ToString()).GetComponent<UIBackItemController>().ItemName.text = string.Empty;
                    chipGridTransform.FindChild(i.ToString()).FindChild("diban").FindChild("property").gameObject.SetActive(false);
                    a1++;
                }
                chipGridTransform.FindChild(i.ToString()).FindChild("diban").FindChild("property").gameObject.SetActive(false);
            }
        }


        // Same emptied-slot count as for chips, applied to the food grid.
        int kongge1 = foodNum - foodList.Count > 0 ? foodNum - foodList.Count : 0;
        int a2 = 0;
        for (int i = 1; i <= foodNum; i++)
        {
            if (i <= foodList.Count)
            {
                DFood item = foodList[i - 1];
                Dictionary<string, object> pDic = new Dictionary<string, object>();
                pDic.Add("itemData", item);
                foodItemTransform.FindChild(i.ToString()).GetComponent<UIItemController>().InitItem(pDic);
            }
            else
            {
                if (a2 < kongge1)
                {
                    foodItemTransform.FindChild(i.ToString()).GetComponent<UIBackItemController>().ItemName.text = string.Empty;
                    foodItemTransform.FindChild(i.ToString()).FindChild("diban").FindChild("property").gameObject.SetActive(false);
                    a2++;
                }
                foodItemTransform.FindChild(i.ToString()).FindChild("diban").FindChild("property").gameObject.SetActive(false);
            }
        }
        // This local list is rebuilt in the same gem, prop, medica order as in init, so slot
        // positions match the earlier fill.
        List<TBase> itemList = new List<TBase>();
        foreach (DGem gem in gemList)
        {
            itemList.Add(gem);
        }
        foreach (DProp prop in propList)
        {
            IProp proData = FennoDexApplication.getSpecItem<IProp>(prop.RefId);
            if (proData.Type == 26)
            {
                // Type 26 props join the material list only when PropNum is above 0.
                if (prop.PropNum > 0)
                {
                    foodMateraialList.Add(prop);
                }

            }
            else
            {
                itemList.Add(prop);
            }

        }
        foreach (DMedica medica in medicaList)
        {
            itemList.Add(medica);
        }

        // count2 and propListConut use the old propNum before it is updated; with propNum 10, 7
        // items now and InitCount 20, count2 is 20, propListConut is 3 and propNum becomes 7.
        int initNum2 = FennoDexApplication.getSpecItem<IBag>("ibag-equip").InitCount;
        int count2 = initNum2 > propNum ? initNum2 : propNum;
        int propListConut = propNum - itemList.Count > 0 ? propNum - itemList.Count : 0;
        propNum = itemList.Count;
        int a22 = 0;
        for (int i = 1; i <= count2; i++)
        {
            if (i <= itemList.Count)
            {
                TBase item = itemList[i - 1];
                Dictionary<string, object> pDic = new Dictionary<string, object>();
                pDic.Add("itemData", item);
                propGridTransform.FindChild(i.ToString()).GetComponent<UIItemController>().InitItem(pDic);
            }
            else
            {
                if (a22 < propListConut)
                {
                    // Emptied slots have their ItemData set to null as well as their property
                    // child hidden.
                    propGridTransform.FindChild(i.ToString()).GetComponent<UIBackItemController>().ItemData = null;
                    propGridTransform.FindChild(i.ToString()).FindChild("diban").FindChild("property").gameObject.SetActive(false);
                    a22++;
                }
                propGridTransform.FindChild(i.ToString()).FindChild("diban").FindChild("property").gameObject.SetActive(false);
            }
        }

        // Number of food-material slots that emptied since the last fill, floored at 0.
        int propListConut2 = foodMaterialNum - foodMateraialList.Count > 0 ? foodMaterialNum - foodMateraialList.Count : 0;
        int a23 = 0;
        for (int i = 1; i <= foodMaterialNum; i++)
        {
            if (i <= foodMateraialList.Count)
            {
                DProp item = foodMateraialList[i - 1];
                Dictionary<string, object> pDic = new Dictionary<string, object>();
                pDic.Add("itemData", item);
                foodMaterialItemTransform.FindChild(i.ToString()).GetComponent<UIItemController>().InitItem(pDic);
            }
            else
            {
                if (foodMaterialNum < propListConut2)
                {
                    foodMaterialItemTransform.FindChild(i.ToString()).GetComponent<UIBackItemController>().ItemName.text = string.Empty;
                    foodMaterialItemTransform.FindChild(i.ToString()).FindChild("diban").FindChild("property").gameObject.SetActive(false);
                    a23++;
                }
                foodMaterialItemTransform.FindChild(i.ToString()).FindChild("diban").FindChild("property").gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Replaces the list on every call and also refreshes bagProfile from Variables["DBag"].
    /// </summary>
    private void getHaveHeroRefIdList()
    {
        haveHeroRefIdList = new List<string>();
        bagProfile = FennoDexApplication.Instance.Variables["DBag"] as DBag;
        haveHeroRefIdList.AddRange(bagProfile.HeroList.Keys);
        haveHeroRefIdList.AddRange(bagProfile.DheroList.Keys);
    } 

    /// <summary>
    /// 返回背包类型
    /// </summary>
    /// <returns></returns>
    public string getBagType()
    {
        return bagType;
    }

    /// <summary>
    /// 按钮的组件
    /// </summary>
    /// <returns></returns>
    public UITableItemController getTableItemCtrl()
    {
        return tableItemCtrl;
    }

    private void OnEnable()
    {
        // Before init completes, enabling the object does nothing, because the slots that refresh
        // looks up do not exist yet.
        if (inited)
        {
            refresh();
        }
    }
}
