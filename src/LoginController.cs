/*
 * Runs the login screen. Start posts a server-list request, and its handler calls init, which
 * picks a world from the saved id or by sorting, then fills the start panel. The show methods
 * switch between four panels that share this controller; showServer builds the server grid once.
 * On a successful login the handler copies account and session values into the shared Variables
 * dictionary and calls RequestEnterGame. Its response handler loads player data, then starts the
 * loading flow and deactivates this object. chooseWorld must be set by init before any method that
 * reads it runs.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using FennoDex.Util;
using FennoDex.Network.Http;
using FennoDex.Network.Http.Request;
using FennoDex.Application;
using FennoDex.Event;
using FennoDex.UI;
using FennoDex.Controller;
using TELROLIX.Native;
using com.message.thrift.login;
using D = com.model.thrift.global;

public class LoginController : FrameController {
    public GameObject startView;
    public GameObject serverView;
    public GameObject inputView;
    public GameObject registerView;
    public GameObject serverGrid;
    public GameObject serverItem;
    public UILabel severName;
    /// <summary>
    /// Parent of children named "0", "1" and "2", one per server status; each must exist, because
    /// init and showStart look them up by name.
    /// </summary>
    public Transform severStates;
    public GameObject deBugPrefab;
    public UIInput account;
    public UIInput password;
    public UILabel ver;

    /// <summary>
    /// Set to true after the first showServer builds the grid, so later calls only switch panels
    /// and leave the grid as first built.
    /// </summary>
    private bool   serverInfoInited = false;
    private bool   isDebug { get;set;}
    /// <summary>
    /// The same list is sorted in place by both init and showServer, so its order depends on which
    /// of them ran last.
    /// </summary>
    private List<D.DWorld> worldList;
    private GameObject loadingObj;

    /// <summary>
    /// Null until init runs; showStart, showServer, onLoginSuccessed, RequestEnterGame and
    /// handleEnterGameMessage all read it.
    /// </summary>
    public D.DWorld chooseWorld { get;set;}

    void Start()
    {
        // Both buttons are optional; when "Start/Button" exists it is centered horizontally,
        // keeping its y and setting x and z to 0.
        var tmp = transform.FindChild("Start/Button");
        if (tmp!=null)
        {
            tmp.transform.localPosition = new Vector3(0, tmp.transform.localPosition.y, 0);
        }

        var tmp2 = transform.FindChild("Start/Button2");
        if (tmp2!=null)
        {
            tmp2.gameObject.SetActive(false);
        }

        HttpRequest req = HttpRequest.createInstance(typeof(MGetSeverList));
        // The handler is attached before posting, so the response is routed to
        // handleSeverListMessage.
        req.HandleMessage = handleSeverListMessage;
        HttpTransport.Instance.post(req);
    }

    private void handleSeverListMessage(IRequest req)
    {
        MGetSeverList msg = MessageUtil.getResponseData(req) as MGetSeverList;
        // ChannelConfig is stored before init so it is already in Variables when the world is
        // chosen.
        LuaUtil.setValueWithStringKeyToDictionary(FennoDexApplication.Instance.Variables, "ChannelConfig", msg.ChannelConfig);
        init(msg.WorldList);
    }

    public void init(List<D.DWorld> worldList)
    {
        this.worldList = worldList;
        // ResizeFreely lets the label grow to fit the three joined version strings.
        ver.overflowMethod = UILabel.Overflow.ResizeFreely;
        ver.text = "app:" + PlayerPrefs.GetString("VersionName") + 
                    " res:" + AssetFileToolManager.GetCurrentResVersion() +
                    " setting:" + AssetFileToolManager.GetCurrentSettingVersion();
        string savedWorldId = PlayerPrefs.GetString("WorldId");
        bool savedWorldFound = false;

        // An empty saved id skips the scan, and the sort below picks a default world.
        if (!savedWorldId.Equals(String.Empty) && savedWorldId != null)
        {
            foreach (D.DWorld world in worldList)
            {
                if (world.Id_I.Equals(savedWorldId))
                {
                    savedWorldFound = true;
                    chooseWorld = world;
                    break;
                }
            }
        }

        if (!savedWorldFound)
        {
            // Orders by Priority descending, then Status ascending, then Idx descending. For
            // example, A(priority 2, status 1), B(priority 2, status 0) and C(priority 1) sort as
            // B, A, C.
            worldList.Sort (delegate(D.DWorld left, D.DWorld right) {
                if (left.Priority.CompareTo(right.Priority) == 0)
                {
                    if(left.Status.CompareTo(right.Status) == 0)
                    {
                        return right.Idx.CompareTo(left.Idx);
                    }
                    else
                    {
                        return left.Status.CompareTo(right.Status);
                    }
                }
                else
                {
                    return right.Priority.CompareTo(left.Priority);
                }
            });
            // Needs at least one world; an empty list makes this index throw.
            chooseWorld = worldList[0];

            // Saving the id lets the next init find this world in the scan above instead of
            // sorting again.
            PlayerPrefs.SetString("WorldId", chooseWorld.Id_I);
        }

        LuaUtil.setValueWithStringKeyToDictionary(FennoDexApplication.Instance.Variables, "WorldId", chooseWorld.Id_I);

        startView.SetActive(true);
        severName.text =  chooseWorld.Name;

        // Only the icon whose name equals chooseWorld.Status stays active. A status outside 0–2
        // leaves all three hidden.
        for(int i=0; i<3; i++)
        {
            if(i == chooseWorld.Status)
            {
                severStates.FindChild(i.ToString()).gameObject.SetActive(true);
            }
            else
            {
                severStates.FindChild(i.ToString()).gameObject.SetActive(false);
            }
        }

        // Restores the account and password that onLoginSuccessed saved to PlayerPrefs.
        if (PlayerPrefs.GetString("account")!=null)
        {
            account.value = PlayerPrefs.GetString("account");
            password.value = PlayerPrefs.GetString("password");
        }
        else
        {
            account.value = string.Empty;
            password.value = string.Empty;
        }

        // Constant must hold "debug" as a bool, or this cast throws.
        isDebug = (bool)FennoDexApplication.Instance.Constant["debug"];
        if (isDebug)
        {
            showDebug();
        }
    }

    public void showPreLoading()
    {
        startView.SetActive(false);
        inputView.SetActive(false);
        serverView.SetActive(false);
        registerView.SetActive(false);

        // The callback runs showStart, which reads chooseWorld, so init must have run before this.
        LoadingDoneStartSwitchAction.showPreLoading(()=>{
            showStart();
        });
    }

    public void showStart()
    {
        startView.SetActive(true);
        inputView.SetActive(false);
        serverView.SetActive(false);
        registerView.SetActive(false);

        severName.text =  chooseWorld.Name;
        for(int i=0; i<3; i++)
        {
            if(i == chooseWorld.Status)
            {
                severStates.FindChild(i.ToString()).gameObject.SetActive(true);
            }
            else
            {
                severStates.FindChild(i.ToString()).gameObject.SetActive(false);
            }
        }
    }

    public void showServer()
    {
        startView.SetActive(false);
        inputView.SetActive(false);
        serverView.SetActive(true);
        registerView.SetActive(false);       

        if ( ! serverInfoInited )
        {
            /* remove old */
            Transform gridTrans = serverGrid.transform;
            // Iterates backwards because DestroyImmediate removes each child at once, which shifts
            // the indices of the children after it.
            for(int i = gridTrans.childCount -1 ;i >=0; i--)
            {
                GameObject child = gridTrans.GetChild(i).gameObject;
                GameObject.DestroyImmediate(child);
            }

            //线上排序
            worldList.Sort (delegate(D.DWorld left, D.DWorld right) {
                if (left.Priority.CompareTo(right.Priority) == 0)
                {
                    return right.Idx.CompareTo(left.Idx);
                }
                else
                {
                    return right.Priority.CompareTo(left.Priority);
                }
            });


            for (int i =0 ; i < worldList.Count ; i++)
            {
                D.DWorld world = worldList[i];
                GameObject go = Instantiate(serverItem) as GameObject;
                LuaUtil.initGameObject(go, serverGrid.transform, world.Id_I);

                UISeverItemController temp = go.GetComponent<UISeverItemController>();
                temp.initItem(world, this);

                // Id_I is a string, so == compares content, and only the item of the chosen world
                // shows its toggle.
                if (world.Id_I == chooseWorld.Id_I)
                    temp.toggle.SetActive(true);
                else
                    temp.toggle.SetActive(false);
            }

            // Reposition runs after every item is added so the grid lays out the full list.
            serverGrid.GetComponent<UIGrid>().Reposition();

            serverInfoInited = true;
        }
    }

    public void showRegister()
    {
        startView.SetActive(false);
        inputView.SetActive(false);
        serverView.SetActive(false);
        registerView.SetActive(true);
    }

    public void showInput()
    {
        startView.SetActive(false);
        inputView.SetActive(true);
        serverView.SetActive(false);
        registerView.SetActive(false);
    }

    public void hideAll()
    {
        startView.SetActive(false);
        inputView.SetActive(false);
        serverView.SetActive(false);
        registerView.SetActive(false);
    }

    public void showLoading()
    {
        // When loading finishes, the callback clears isFriendHome and initializes NewbFSM. It then
        // either starts that flow or pushes a Game.SwitchScene event for "Home".
        LoadingDoneStartSwitchAction.showLoading(()=>{
			FennoDexApplication.Instance.Variables["isFriendHome"] = false;
            NewbFSM.instance.init();
			if( NewbFSM.instance.shouldBeRun == true)
            {
                NewbFSM.instance.startNewb();
            }
            else
            {
				GameEvent evt = LuaUtil.createGameEvent("Game.SwitchScene");
				LuaUtil.setGameEventParam(evt, "sceneName", "Home");
				EventManager.Instance.pushEvent(evt, FennoDexApplication.Instance.gameObject);
            }
        });
    }

    public void showDebug()
    {
        deBugPrefab.SetActive(true);
    }

    public void excuteNewb(UIToggle toggle)
    {
        // Stores the toggle's current value under execute_newb in Constant.
        FennoDexApplication.Instance.Constant["execute_newb"] = toggle.value;
    }

    public void onBindSuccessed(IRequest req)
    {
        // The waiting indicator is hidden before the success dialog appears. Only LoginChannelUid
        // is updated from the bind response.
        UIManager.waiting.hide();
        UIManager.Instance.popErrorDlg("ui.accountBind.success");
        MLogin data = MessageUtil.getResponseData(req) as MLogin;
        LuaUtil.setValueWithStringKeyToDictionary(FennoDexApplication.Instance.Variables, "LoginChannelUid", data.LoginChannelUid);
    }
    
    public void onLoginSuccessed(IRequest req)
    {
        MLogin data = MessageUtil.getResponseData(req) as MLogin;
        
        // A missing token logs an error and stops here, so nothing is stored and no enter-game
        // request is sent.
        if(data.Token == null)
        {
            Debug.LogError("login errror");
            return;
        }
        
        // Account and password go to PlayerPrefs only when present, but the Variables entries
        // below are written even when they are null.
        if(data.Account != null)
        {
            PlayerPrefs.SetString("account", data.Account.ToString());
        }
        if(data.Password != null)
        {
            PlayerPrefs.SetString("password", data.Password.ToString());
        }
        LuaUtil.setValueWithStringKeyToDictionary(FennoDexApplication.Instance.Variables, "account", data.Account);
        LuaUtil.setValueWithStringKeyToDictionary(FennoDexApplication.Instance.Variables, "Token", data.Token);
        // AccountId and account must be in Variables before RequestEnterGame, which reads both
        // back and casts them to string.
        LuaUtil.setValueWithStringKeyToDictionary(FennoDexApplication.Instance.Variables, "AccountId", data.AccountId);
        LuaUtil.setValueWithStringKeyToDictionary(FennoDexApplication.Instance.Variables, "world", chooseWorld);
        LuaUtil.setValueWithStringKeyToDictionary(FennoDexApplication.Instance.Variables, "url", chooseWorld.Url);
        LuaUtil.setValueWithStringKeyToDictionary(FennoDexApplication.Instance.Variables, "SessionId", chooseWorld.SessionId);
        LuaUtil.setValueWithStringKeyToDictionary(FennoDexApplication.Instance.Variables, "LoginChannelUid", data.LoginChannelUid);

        RequestEnterGame();
    }
    
    public void RequestEnterGame()
    {
        // The chosen world's url is saved in PlayerPrefs before the request is posted.
        PlayerPrefs.SetString("url", chooseWorld.Url);
        GameDataStatistics.setAccountId((string)FennoDexApplication.Instance.Variables["AccountId"]);
        GameDataStatistics.setAccountName((string)FennoDexApplication.Instance.Variables["account"]);
        GameDataStatistics.setGameServer(chooseWorld.Id_I);
        
        HttpRequest req = HttpRequest.createInstance(typeof(MEnterGame));
        req.HandleMessage = handleEnterGameMessage;
        // The request body is filled with the chosen world's id and the AccountId that
        // onLoginSuccessed stored.
        MEnterGame msg = req.RequestData as MEnterGame;
        msg.WorldId = chooseWorld.Id_I;
        msg.AccountId = (string)FennoDexApplication.Instance.Variables["AccountId"];

        HttpTransport.Instance.post(req);
    }
    
    private void handleEnterGameMessage(IRequest req)
    {
        MEnterGame msg = MessageUtil.getResponseData(req) as MEnterGame;
        // Each profile section of the response is passed to K0Util in turn; the list data below
        // goes into Variables under fixed keys.
        K0Util.instance.updatePlayerData(msg.PlayerProfile);
        K0Util.instance.updatePlayerData(msg.CityProfile);
        K0Util.instance.updatePlayerData(msg.GlobalProfile);
        K0Util.instance.updatePlayerData(msg.BagProfile);
        K0Util.instance.updatePlayerData(msg.VipData);
        K0Util.instance.updatePlayerData(msg.ResShop);
        K0Util.instance.updatePlayerData(msg.Friend);
        K0Util.instance.updatePlayerData(msg.Member);
        K0Util.instance.updatePlayerData(msg.Kingdom);
        K0Util.instance.updatePlayerData(msg.Guild);
        K0Util.instance.updatePlayerData(msg.FoodCity);

        //城堡数据
        LuaUtil.setValueWithStringKeyToDictionary(FennoDexApplication.Instance.Variables, "BuildingList", msg.BuildingList);
        //英雄
        LuaUtil.setValueWithStringKeyToDictionary(FennoDexApplication.Instance.Variables, "HeroList", msg.HeroList);
        LuaUtil.setValueWithStringKeyToDictionary(FennoDexApplication.Instance.Variables, "HeroBagList", msg.HeroBagList);
        //关卡数据
        LuaUtil.setValueWithStringKeyToDictionary(FennoDexApplication.Instance.Variables, "DungeonList", msg.DungeonList);
        //装备数据
        LuaUtil.setValueWithStringKeyToDictionary(FennoDexApplication.Instance.Variables, "EquipList", msg.EquipList);
        //宝石
        LuaUtil.setValueWithStringKeyToDictionary(FennoDexApplication.Instance.Variables, "GemList", msg.GemList);
        //药品
        LuaUtil.setValueWithStringKeyToDictionary(FennoDexApplication.Instance.Variables, "MedicaList", msg.MedicaList);
        //沙盘数据
        LuaUtil.setValueWithStringKeyToDictionary(FennoDexApplication.Instance.Variables, "SkyLevelList", msg.SkyLevelList);
        //世界地图进度
        LuaUtil.setValueWithStringKeyToDictionary(FennoDexApplication.Instance.Variables, "WorldLevelList", msg.WorldLevelList);
        //装备碎片
        LuaUtil.setValueWithStringKeyToDictionary(FennoDexApplication.Instance.Variables, "EquipChipList", msg.EquipChipList);
        LuaUtil.setValueWithStringKeyToDictionary(FennoDexApplication.Instance.Variables, "HeroChipList", msg.HeroChipList);

        LuaUtil.setValueWithStringKeyToDictionary(FennoDexApplication.Instance.Variables, "FriendList", msg.FriendList);
        LuaUtil.setValueWithStringKeyToDictionary(FennoDexApplication.Instance.Variables, "KingdomList", msg.KingdomTenList);

        LuaUtil.setValueWithStringKeyToDictionary(FennoDexApplication.Instance.Variables, "PropList", msg.PropList);

        LuaUtil.setValueWithStringKeyToDictionary(FennoDexApplication.Instance.Variables, "PvpShopList", msg.PvpShopList);
        LuaUtil.setValueWithStringKeyToDictionary(FennoDexApplication.Instance.Variables, "GuildShopList", msg.GuildShopList);
        LuaUtil.setValueWithStringKeyToDictionary(FennoDexApplication.Instance.Variables, "KingdomShopList", msg.KingdomShopList);
        LuaUtil.setValueWithStringKeyToDictionary(FennoDexApplication.Instance.Variables, "ActivityShopList", msg.ActivityShopList);
        LuaUtil.setValueWithStringKeyToDictionary(FennoDexApplication.Instance.Variables, "NormalShopList", msg.NormalShopList);
		
		// PlayerId and NickName come from PlayerProfile, so the response must include it.
		LuaUtil.setValueWithStringKeyToDictionary(FennoDexApplication.Instance.Variables, "PlayerId", msg.PlayerProfile.Id_I);
		LuaUtil.setValueWithStringKeyToDictionary(FennoDexApplication.Instance.Variables, "NickName", msg.PlayerProfile.NickName_K);

        LuaUtil.setValueWithStringKeyToDictionary(FennoDexApplication.Instance.Variables, "FoodList", msg.FoodList);

        // These three flags are set to true on every enter-game response.
        LuaUtil.setValueWithStringKeyToDictionary(FennoDexApplication.Instance.Variables, "Luxury_gift", true);
		LuaUtil.setValueWithStringKeyToDictionary(FennoDexApplication.Instance.Variables, "Exchange_activity", true);
        LuaUtil.setValueWithStringKeyToDictionary(FennoDexApplication.Instance.Variables, "New_Gift", true);
		
        // updateSortTable runs both before and after checkMessageExtension.
        LuaUtil.updateSortTable();

        //检查实现消息的拓展字段，现在主要是用来检查新手和获取处理礼包消息
        K0Util.instance.checkMessageExtension(msg);
        LuaUtil.updateSortTable();
        
        bool isCreateRole  = msg.IsCreateRole;
        if(isCreateRole)
        {
            // The role id sent has the form player#world. For example, player "1001" in world "7"
            // becomes "1001#7", while an id that already contains '#' is sent unchanged.
            if(!msg.PlayerProfile.Id_I.Contains("#"))
                GameDataStatistics.cpa_onCreateRole(msg.PlayerProfile.Id_I + "#" + chooseWorld.Id_I);
            else
                GameDataStatistics.cpa_onCreateRole(msg.PlayerProfile.Id_I);
        }
        
        NativeCaller.submitLoginGameRole("1");
        
		// Panels are hidden and the loading flow is started before this controller's GameObject is
		// deactivated.
		hideAll();
        showLoading();
        
        gameObject.SetActive(false);
        UIManager.waiting.hide();
        
        SDKOrderTick.InitOrderData ();
    }
    
    void onDestroy()
    {
        if(loadingObj == null)
        {
            GameObject.Destroy(loadingObj);
        }
    }

}
