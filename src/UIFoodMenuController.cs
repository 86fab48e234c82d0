/*
 * Builds the recipe-book panel, with one tab grid per kitchen level and one for activity recipes.
 * Start picks a food city and sorts each recipe it has into Dic1–Dic4 by the spec's KitchenLevel.
 * It shows the level-1 count against building-1's FoodNum, enables the tab buttons, and builds the
 * first grid. The create*Menu methods each show one grid and fill it only on the first call. They
 * split that level's recipes through paixuN and clone menuItem for each one, listing entries whose
 * value is not 1 first. The non-stove variants pad with empty slots up to the building's recipe
 * capacity. Menu items report the selected item through setCurChooseItem.
 */
using System.Collections.Generic;
using UnityEngine;
using LitJson;
using com.model.thrift.game;
using com.model.bean.game.spec;
using FennoDex.Application;
using FennoDex.Util;

public class UIFoodMenuController : UIController
{
    /// <summary>
    /// menuItem is the prefab cloned once per recipe slot. Each clone needs a
    /// UIfoodMenuItemController component.
    /// </summary>
    public GameObject menuItem;
    /// <summary>
    /// grid1–grid3 hold kitchen levels 1–3, and grid4 holds recipes whose KitchenLevel is -1. Only
    /// one grid is active at a time.
    /// </summary>
    public Transform grid1;
	public Transform grid2;
    public Transform grid3;
    public Transform grid4;
    public UILabel haveMenu;//已学菜肴
    public UIButton toggle1;
    public UIButton toggle2;
    public UIButton toggle3;

    /// <summary>
    /// stoveCtrl is set by init. It becomes null if the parameter is not a UIStoveController.
    /// </summary>
    public UIStoveController stoveCtrl { get; set; }

    public GameObject toggleActivityObj;

    private UIfoodMenuItemController curChooseItemCtrl;
    /// <summary>
    /// Dic1–Dic4 map a recipe ref id to its FoodBookMap value for KitchenLevel 1, 2, 3 and -1
    /// respectively. Recipes with any other level are dropped.
    /// </summary>
    public Dictionary<string, int> Dic1 = new Dictionary<string, int>();
	public Dictionary<string, int> Dic2 = new Dictionary<string, int>();
	public Dictionary<string, int> Dic3 = new Dictionary<string, int>();
    public Dictionary<string, int> Dic4 = new Dictionary<string, int>();

    /// <summary>
    /// Each level N is split by paixuN: paixuDicN1 takes entries whose value is exactly 1, and
    /// paixuDicN2 takes all the others. Both are filled with Add, so running paixuN twice would
    /// throw on duplicate keys.
    /// </summary>
    public Dictionary<string, int> paixuDic11 = new Dictionary<string, int>();//1级初等锁定
    public Dictionary<string, int> paixuDic12 = new Dictionary<string, int>();
	public Dictionary<string, int> paixuDic21 = new Dictionary<string, int>();
	public Dictionary<string, int> paixuDic22 = new Dictionary<string, int>();
	public Dictionary<string, int> paixuDic31 = new Dictionary<string, int>();
	public Dictionary<string, int> paixuDic32 = new Dictionary<string, int>();
    public Dictionary<string, int> paixuDic41 = new Dictionary<string, int>();
    public Dictionary<string, int> paixuDic42 = new Dictionary<string, int>();


    private void Start()
    {
        JsonData jsonConfig = FennoDexApplication.Instance.Config["string"] as JsonData;

        DFoodCity foodCity;

        // The presence of the "caipu1" variable selects the source. In that case "isFriendHome"
        // must also exist and hold a bool, or the unboxing cast throws. Otherwise the stored
        // DFoodCity is used directly.
        if (FennoDexApplication.Instance.Variables.ContainsKey("caipu1")) {
            bool isFriendHome = (bool)FennoDexApplication.Instance.Variables["isFriendHome"];
            foodCity = HomeController.getFoodCity(isFriendHome);
        }else{
            foodCity = FennoDexApplication.Instance.Variables["DFoodCity"] as DFoodCity;
        }

        // Dic1–Dic4 start empty and FoodBookMap keys are distinct, so these Add calls cannot
        // collide.
        foreach (var item in foodCity.FoodBookMap.Keys) {
            IFood foodInfo2 = FennoDexApplication.getSpecItem<IFood>(item);
			if (foodInfo2.KitchenLevel == 1) {
				Dic1.Add(item, foodCity.FoodBookMap[item]);
			} else if (foodInfo2.KitchenLevel == 2) {
				Dic2.Add(item, foodCity.FoodBookMap[item]);
			} else if (foodInfo2.KitchenLevel == 3) {
				Dic3.Add(item, foodCity.FoodBookMap[item]);
            } else if (foodInfo2.KitchenLevel == -1) {
                Dic4.Add(item, foodCity.FoodBookMap[item]);
            }
        }

        // The counter starts on level 1 because the first grid built below is always grid1.
        int haveFood = Dic1.Count;

        IFoodBuilding bulid1 = FennoDexApplication.getSpecItem<IFoodBuilding>("building-1");
        IFoodBuilding bulid2 = FennoDexApplication.getSpecItem<IFoodBuilding>("building-2");
        IFoodBuilding bulid3 = FennoDexApplication.getSpecItem<IFoodBuilding>("building-3");

        int TotalFood = bulid1.FoodNum;
        haveMenu.gameObject.SetActive(true);
        haveMenu.text = JsonUtil.getString("ui.food.name")+" "+haveFood.ToString() + "/" + TotalFood.ToString();

        // With "caipu1", all three level tabs are enabled and the padded primary menu is built.
        // Otherwise the tabs unlock by building id: building-1 enables tab 1, building-2 enables
        // tabs 1–2, and building-3 enables all three. Any other id leaves the buttons as they
        // were, and the unpadded stove menu is built.
        if (FennoDexApplication.Instance.Variables.ContainsKey("caipu1")) {
            toggle1.GetComponent<UIButton>().isEnabled=true;
            toggle2.GetComponent<UIButton>().isEnabled=true;
            toggle3.GetComponent<UIButton>().isEnabled=true;
            this.createPrimaryMenu();
        }else{
            DFoodCity dfoodCity = FennoDexApplication.Instance.Variables["DFoodCity"] as DFoodCity;

		    if (dfoodCity.BuildingId == "building-1") {
			    toggle1.GetComponent<UIButton>().isEnabled=true;
                toggle2.GetComponent<UIButton>().isEnabled=false;
                toggle3.GetComponent<UIButton>().isEnabled=false;
                
		    }
		    if (dfoodCity.BuildingId == "building-2") {
                toggle1.GetComponent<UIButton>().isEnabled=true;
                toggle2.GetComponent<UIButton>().isEnabled=true;
                toggle3.GetComponent<UIButton>().isEnabled=false;
                
            }
            if (dfoodCity.BuildingId == "building-3") {
                toggle1.GetComponent<UIButton>().isEnabled=true;
                toggle2.GetComponent<UIButton>().isEnabled=true;
                toggle3.GetComponent<UIButton>().isEnabled=true;
                
            }
            this.createStovePrimaryMenu();
        }
    }

    public override void init(object param){
        stoveCtrl = param as UIStoveController;
    }

    void Update()
    {

    }

    /// <summary>
    /// The most recently passed item replaces any earlier one. No other state is changed.
    /// </summary>
    public void setCurChooseItem(UIfoodMenuItemController rootctrl)
    {
        curChooseItemCtrl = rootctrl;
    }

    public UIfoodMenuItemController getCurChooseItem()
    {
        return curChooseItemCtrl;
    }

    /// <summary>
    /// For example, {a:1, b:0, c:2} puts a into paixuDic11 and both b and c into paixuDic12.
    /// Display order then follows Dictionary enumeration, which .NET does not guarantee.
    /// </summary>
    public void paixu1() {
        foreach (var item in Dic1.Keys) {
            if (Dic1[item]==1) {
                 paixuDic11.Add(item,Dic1[item]);
            }else{    
                paixuDic12.Add(item,Dic1[item]);
            }    
        }    
    }    

    public void paixu2(){
        foreach (var item in Dic2.Keys) {
            if (Dic2[item]==1) {
                 paixuDic21.Add(item,Dic2[item]);
            }else{    
                paixuDic22.Add(item,Dic2[item]);
            }
        }
    }


    public void paixu3(){
        foreach (var item in Dic3.Keys) {
            if (Dic3[item]==1) {
                 paixuDic31.Add(item,Dic3[item]);
            }else{    
                paixuDic32.Add(item,Dic3[item]);
            }
        }
    }

    public void paixu4(){
        foreach (var item in Dic4.Keys) {
            if (Dic4[item]==1) {
                 paixuDic41.Add(item,Dic4[item]);
            }else{    
                paixuDic42.Add(item,Dic4[item]);
            }
        }
    }

    /// <summary>
    /// The counter and the grid visibility are refreshed on every call, even when the grid is
    /// already built. This way switching back to this tab restores its count and view.
    /// </summary>
    public void createPrimaryMenu()
    {
        JsonData jsonConfig = FennoDexApplication.Instance.Config["string"] as JsonData;

        int haveFood = Dic1.Count;

        IFoodBuilding bulid1 = FennoDexApplication.getSpecItem<IFoodBuilding>("building-1");
        int TotalFood = bulid1.FoodNum;
        haveMenu.gameObject.SetActive(true);
        haveMenu.text = JsonUtil.getString("ui.food.name")+" "+haveFood.ToString() + "/" + TotalFood.ToString();

        // 1级炉灶
		grid1.gameObject.SetActive(true);
		grid2.gameObject.SetActive(false);
		grid3.gameObject.SetActive(false);
        grid4.gameObject.SetActive(false);
        // This childCount guard is what keeps paixu1 from running twice and throwing on duplicate
        // keys. Once built, a grid is never rebuilt by this class.
        if (grid1.childCount != 0) {
            return;
        }
        paixu1();
        
		foreach (var item in paixuDic12.Keys) {
            GameObject mItem = Instantiate(this.menuItem) as GameObject;
            LuaUtil.initGameObject(mItem, grid1);
            UIfoodMenuItemController mItemCtrl = mItem.GetComponent<UIfoodMenuItemController>();
            mItemCtrl.setData(this, item, this.paixuDic12[item]);
        }

        foreach (var item in paixuDic11.Keys) {
            GameObject mItem = Instantiate(this.menuItem) as GameObject;
            LuaUtil.initGameObject(mItem, grid1);
            UIfoodMenuItemController mItemCtrl = mItem.GetComponent<UIfoodMenuItemController>();
            mItemCtrl.setData(this, item, this.paixuDic11[item]);
        }

	    // These are empty placeholder slots up to the building capacity. For example, with 4 known
	    // recipes and FoodNum 6, the loop runs for i = 5 and 6 and adds two setNotData items. It
	    // adds none when the count already reaches FoodNum.
	    for (int i=Dic1.Count+1;i<=bulid1.FoodNum;i++){
			GameObject mItem = Instantiate(this.menuItem) as GameObject;
            LuaUtil.initGameObject(mItem, grid1);
            UIfoodMenuItemController mItemCtrl = mItem.GetComponent<UIfoodMenuItemController>();
			mItemCtrl.setNotData(this);
		}
    }

    /// <summary>
    /// Same as createPrimaryMenu, except that no placeholder slots are added, so only known level-1
    /// recipes appear.
    /// </summary>
    public void createStovePrimaryMenu()
    {
        JsonData jsonConfig = FennoDexApplication.Instance.Config["string"] as JsonData;

        int haveFood = Dic1.Count;

        IFoodBuilding bulid1 = FennoDexApplication.getSpecItem<IFoodBuilding>("building-1");
        int TotalFood = bulid1.FoodNum;
        haveMenu.gameObject.SetActive(true);
        haveMenu.text = JsonUtil.getString("ui.food.name")+" "+haveFood.ToString() + "/" + TotalFood.ToString();

        // 1级炉灶
		grid1.gameObject.SetActive(true);
		grid2.gameObject.SetActive(false);
		grid3.gameObject.SetActive(false);
        grid4.gameObject.SetActive(false);
        if (grid1.childCount != 0) {
            return;
        }
        paixu1();
        
		foreach (var item in paixuDic12.Keys) {
            GameObject mItem = Instantiate(this.menuItem) as GameObject;
            LuaUtil.initGameObject(mItem, grid1);
            UIfoodMenuItemController mItemCtrl = mItem.GetComponent<UIfoodMenuItemController>();
            mItemCtrl.setData(this, item, this.paixuDic12[item]);
        }

        foreach (var item in paixuDic11.Keys) {
            GameObject mItem = Instantiate(this.menuItem) as GameObject;
            LuaUtil.initGameObject(mItem, grid1);
            UIfoodMenuItemController mItemCtrl = mItem.GetComponent<UIfoodMenuItemController>();
            mItemCtrl.setData(this, item, this.paixuDic11[item]);
        }
    }

    /// <summary>
    /// Shows the level-2 count against building-2's FoodNum. Like the other create methods, it
    /// fills grid2 only the first time. isBulid2 is fetched with the same key as bulid2.
    /// </summary>
    public void createIntermediateMenu()
    {
        JsonData jsonConfig = FennoDexApplication.Instance.Config["string"] as JsonData;

        int haveFood = Dic2.Count;

        IFoodBuilding bulid2 = FennoDexApplication.getSpecItem<IFoodBuilding>("building-2");
        int TotalFood = bulid2.FoodNum;
        haveMenu.gameObject.SetActive(true);
        haveMenu.text = JsonUtil.getString("ui.food.name")+" "+haveFood.ToString() + "/" + TotalFood.ToString();

        //2级菜谱
        IFoodBuilding isBulid2 = FennoDexApplication.getSpecItem<IFoodBuilding>("building-2");

        grid1.gameObject.SetActive(false);
		grid2.gameObject.SetActive(true);
		grid3.gameObject.SetActive(false);
        grid4.gameObject.SetActive(false);
        if (grid2.childCount != 0) {
            return;
        }
        paixu2();

		foreach (var item in paixuDic22.Keys) {
            GameObject mItem = Instantiate(this.menuItem) as GameObject;
            LuaUtil.initGameObject(mItem, grid2);
            UIfoodMenuItemController mItemCtrl = mItem.GetComponent<UIfoodMenuItemController>();
            mItemCtrl.setData(this, item, this.paixuDic22[item]);
        }

        foreach (var item in paixuDic21.Keys) {
            GameObject mItem = Instantiate(this.menuItem) as GameObject;
            LuaUtil.initGameObject(mItem, grid2);
            UIfoodMenuItemController mItemCtrl = mItem.GetComponent<UIfoodMenuItemController>();
            mItemCtrl.setData(this, item, this.paixuDic21[item]);
        }

        // Level-2 placeholders follow the same rule as level 1. For example, 2 known recipes with
        // FoodNum 5 add three empty slots.
        for (int i=Dic2.Count+1;i<=isBulid2.FoodNum;i++){
			GameObject mItem = Instantiate(this.menuItem) as GameObject;
            LuaUtil.initGameObject(mItem, grid2);
            UIfoodMenuItemController mItemCtrl = mItem.GetComponent<UIfoodMenuItemController>();
			mItemCtrl.setNotData(this);
		}
    }

    /// <summary>
    /// Level-2 counterpart of createStovePrimaryMenu, without placeholder slots.
    /// </summary>
    public void createStoveIntermediateMenu()
    {
        JsonData jsonConfig = FennoDexApplication.Instance.Config["string"] as JsonData;

        int haveFood = Dic2.Count;

        IFoodBuilding bulid2 = FennoDexApplication.getSpecItem<IFoodBuilding>("building-2");
        int TotalFood = bulid2.FoodNum;
        haveMenu.gameObject.SetActive(true);
        haveMenu.text = JsonUtil.getString("ui.food.name")+" "+haveFood.ToString() + "/" + TotalFood.ToString();

        grid1.gameObject.SetActive(false);
		grid2.gameObject.SetActive(true);
		grid3.gameObject.SetActive(false);
        grid4.gameObject.SetActive(false);
        if (grid2.childCount != 0) {
            return;
        }
        paixu2();

		foreach (var item in paixuDic22.Keys) {
            GameObject mItem = Instantiate(this.menuItem) as GameObject;
            LuaUtil.initGameObject(mItem, grid2);
            UIfoodMenuItemController mItemCtrl = mItem.GetComponent<UIfoodMenuItemController>();
            mItemCtrl.setData(this, item, this.paixuDic22[item]);
        }

        foreach (var item in paixuDic21.Keys) {
            GameObject mItem = Instantiate(this.menuItem) as GameObject;
            LuaUtil.initGameObject(mItem, grid2);
            UIfoodMenuItemController mItemCtrl = mItem.GetComponent<UIfoodMenuItemController>();
            mItemCtrl.setData(this, item, this.paixuDic21[item]);
        }

    }


	/// <summary>
	/// Level-3 counterpart of createPrimaryMenu, counting Dic3 against building-3's FoodNum and
	/// padding grid3 with placeholders.
	/// </summary>
	public void createAdvancedMenu()
	{
		JsonData jsonConfig = FennoDexApplication.Instance.Config["string"] as JsonData;

        int haveFood = Dic3.Count;

        IFoodBuilding bulid3 = FennoDexApplication.getSpecItem<IFoodBuilding>("building-3");
        int TotalFood = bulid3.FoodNum;
        haveMenu.gameObject.SetActive(true);
        haveMenu.text = JsonUtil.getString("ui.food.name")+" "+haveFood.ToString() + "/" + TotalFood.ToString();

        IFoodBuilding isBulid3 = FennoDexApplication.getSpecItem<IFoodBuilding>("building-3");

        grid1.gameObject.SetActive(false);
		grid2.gameObject.SetActive(false);
		grid3.gameObject.SetActive(true);
        grid4.gameObject.SetActive(false);
        if (grid3.childCount != 0) {
            return;
        }
        paixu3();
		
		foreach (var item in paixuDic32.Keys) {
            GameObject mItem = Instantiate(this.menuItem) as GameObject;
            LuaUtil.initGameObject(mItem, grid3);
            UIfoodMenuItemController mItemCtrl = mItem.GetComponent<UIfoodMenuItemController>();
            mItemCtrl.setData(this, item, this.paixuDic32[item]);
        }

        foreach (var item in paixuDic31.Keys) {
            GameObject mItem = Instantiate(this.menuItem) as GameObject;
            LuaUtil.initGameObject(mItem, grid3);
            UIfoodMenuItemController mItemCtrl = mItem.GetComponent<UIfoodMenuItemController>();
            mItemCtrl.setData(this, item, this.paixuDic31[item]);
        }

        for (int i=Dic3.Count+1;i<=isBulid3.FoodNum;i++){
			GameObject mItem = Instantiate(this.menuItem) as GameObject;
            LuaUtil.initGameObject(mItem, grid3);
            UIfoodMenuItemController mItemCtrl = mItem.GetComponent<UIfoodMenuItemController>();
			mItemCtrl.setNotData(this);
		}
	}

    /// <summary>
    /// Level-3 counterpart of createStovePrimaryMenu. It lists only known recipes and adds no
    /// placeholders.
    /// </summary>
    public void createStoveAdvancedMenu()
    {
        JsonData jsonConfig = FennoDexApplication.Instance.Config["string"] as JsonData;

        int haveFood = Dic3.Count;

        IFoodBuilding bulid3 = FennoDexApplication.getSpecItem<IFoodBuilding>("building-3");
        int TotalFood = bulid3.FoodNum;
        haveMenu.gameObject.SetActive(true);
        haveMenu.text = JsonUtil.getString("ui.food.name")+" "+haveFood.ToString() + "/" + TotalFood.ToString();

        grid1.gameObject.SetActive(false);
		grid2.gameObject.SetActive(false);
		grid3.gameObject.SetActive(true);
        grid4.gameObject.SetActive(false);
        if (grid3.childCount != 0) {
            return;
        }
        paixu3();
		
		foreach (var item in paixuDic32.Keys) {
            GameObject mItem = Instantiate(this.menuItem) as GameObject;
            LuaUtil.initGameObject(mItem, grid3);
            UIfoodMenuItemController mItemCtrl = mItem.GetComponent<UIfoodMenuItemController>();
            mItemCtrl.setData(this, item, this.paixuDic32[item]);
        }

        foreach (var item in paixuDic31.Keys) {
            GameObject mItem = Instantiate(this.menuItem) as GameObject;
            LuaUtil.initGameObject(mItem, grid3);
            UIfoodMenuItemController mItemCtrl = mItem.GetComponent<UIfoodMenuItemController>();
            mItemCtrl.setData(this, item, this.paixuDic31[item]);
        }
    }

    /// <summary>
    /// Activity recipes have no building capacity, so the counter label is hidden and no
    /// placeholder slots are added.
    /// </summary>
    public void createActivityMenu()
    {
        haveMenu.gameObject.SetActive(false);
        grid1.gameObject.SetActive(false);
		grid2.gameObject.SetActive(false);
		grid3.gameObject.SetActive(false);
        grid4.gameObject.SetActive(true);
        if (grid4.childCount != 0) {
            return;
        }
        // The guard above keeps paixu4 to a single run, as for the other levels.
        paixu4();
        
		foreach (var item in paixuDic42.Keys) {
            GameObject mItem = Instantiate(this.menuItem) as GameObject;
            LuaUtil.initGameObject(mItem, grid4);
            UIfoodMenuItemController mItemCtrl = mItem.GetComponent<UIfoodMenuItemController>();
            mItemCtrl.setData(this, item, this.paixuDic42[item]);
        }

        foreach (var item in paixuDic41.Keys) {
            GameObject mItem = Instantiate(this.menuItem) as GameObject;
            LuaUtil.initGameObject(mItem, grid4);
            UIfoodMenuItemController mItemCtrl = mItem.GetComponent<UIfoodMenuItemController>();
            mItemCtrl.setData(this, item, this.paixuDic41[item]);
        }

    }

    /// <summary>
    /// OnEnable runs each time the panel becomes active, so the activity tab's visibility is
    /// re-checked on every show and not just once.
    /// </summary>
    void OnEnable(){
        this.initActicvityObj();
    }
    
    public void initActicvityObj(){
        // The activity tab is shown only when the first element of the result equals 2, and any
        // other value hides it. The returned array must have at least one element.
        long[] result = LuaUtil.judgeReceiveMeal();
        if (result[0] == 2) {
            toggleActivityObj.gameObject.SetActive(true);
        }else{
            toggleActivityObj.gameObject.SetActive(false);
        }
    }
}
