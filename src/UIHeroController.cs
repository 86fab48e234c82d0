/*
 * Drives a hero's avatar in UI views. setData stores hero data, looks up its spec and sets the
 * HP/TP bars. onReload builds the avatar model from a cached prefab and dresses it from the hero's
 * equipment, or from the spec's default equipment when no data is set, plus face parts.
 * fetterState works out how many of the hero's fetters its kingdom has completed and records an
 * effect name; onReload attaches that effect and onUnload returns it to the cache. The two static
 * generateHeroHeadTexture methods spawn a role root under the cache anchor and render its head to
 * a texture.
 */
using UnityEngine;
using System;
using FennoDex.Cache;
using FennoDex.Resource;
using FennoDex.Application;
using FennoDex.Util;
using System.Collections.Generic;
using com.model.bean.game.spec;
using com.model.thrift.game;
public class UIHeroController :UIRoleController {

    private GameObject avator;
    public DHero data{get;set;}//伙伴数据
    public IHero heroSpec{get;set;}// 伙伴spec
    public bool bian{get;set;}// 是否边黑白边亮过程

    public bool pvpisBattle{get;set;}
	
	/// <summary>
	/// HP
	/// </summary>
	public tk2dUIProgressBar heroHpbar;
	/// <summary>
	/// TP
	/// </summary>
	public tk2dUIProgressBar heroMpbar;
	
	/// <summary>
	/// Bar 类型  BAR_TYPE_NONE 不显示   BAR_TYPE_HOME 家园  BAR_TYPE_WILD 野外
	/// </summary>
	public int barType{get;set;}
    
    public static List<IHeroFetter> heroFetterList = new List<IHeroFetter>();
    private bool fetter;
    private string fetterEffectName;

    /// <summary>
    /// 设置新的数据，旧的会被干掉。
    /// </summary>
    /// <param name="data">Data.</param>
    public void setData (DHero data) {
        // Newer data wins: once data is set, an incoming record whose Mark is not higher is
        // ignored. With a stored Mark of 5, a record with Mark 5 or 3 returns here and changes
        // nothing, while Mark 6 replaces it.
        if (this.data == null) {
            this.data = data;
        }
        else {
            if (this.data.Mark >= data.Mark) {
                return;
            }
        }
        this.data = data;

        // The spec is looked up only if none has been set yet, for example by setSpec.
        if (heroSpec == null) {
            this.heroSpec = FennoDexApplication.getSpecItem<IHero>(this.data.RefId);
        }
        initHeroBar();
    }
	
	public void setSpec(IHero spec) {
		this.heroSpec = spec;
		
	}

	public void resetAvator () {
		onUnload();
		onReload();
	}

	protected override void onReload () {
		// Nothing is rebuilt while an avatar already exists; resetAvator clears it with onUnload
		// first.
		if (avator == null) {
            avator = CacheManager.loadGameObject("Global", "RA");
			// If the cache yields nothing, the method returns before Loaded is set.
			if(avator==null) {
				return;
			}
			avatorCtrl = avator.GetComponent<RoleAvatorController>();
			avatorCtrl.baseAnimation = this.baseAnimation;
			avatorCtrl.rate=this.rate;
            avator.initGameObject(transform, "RA");
			avatorCtrl.exchangeLayer(avator,gameObject.layer);
			// 边黑白边亮
			if (bian) {
				// Only the first FlashController in group 1 is played, going from black to white
				// with time 1.5 and freq 0.6.
				FlashController[] fss=avatorCtrl.GetComponents<FlashController>();
				for(int i=0;i<fss.Length;i++) {
					FlashController fs=fss[i];
					if(fs.group==1) {
						fs.from=new Color(0,0,0,1);
						fs.to = new Color(1,1,1,1);
						fs.time=1.5f;
						fs.freq=0.6f;
						fs.play();
						break;
					}
				}
			}

			// Part ids come from the hero's actual equipment when data is set, otherwise from the
			// spec's default equipment. In both cases empty and "null" ids are dropped, and face
			// parts are added last.
			List<string> avatorElement=new List<string>();
			if (data != null) {
                List<DEquip> equipList = data.Equip;
                if (equipList != null) {
                    for (int i = 0; i < equipList.Count; i++) {
                        DEquip de = equipList[i];

                        string equipId = de.RefId;
                        //	spec: IEquip
                        IEquip equipSpec = FennoDexApplication.getSpecItem<IEquip>(equipId);
                        string[] avators = equipSpec.ElementId;
                        foreach (string avatorId in avators) {
                            // 如果时有效的美装ID
                            if (!avatorId.Equals(string.Empty) && !avatorId.Equals("null")) {
                                avatorElement.Add(avatorId);
                            }
                        }
                    }
                }
            }
			else {
				string[] equips= this.heroSpec.Equip;
				for(int i=0;i<equips.Length;i++) {
					if(!equips[i].Equals(string.Empty ) && !equips[i].Equals("null")) {
						string equipId = equips[i];
						IEquip equipSpec=FennoDexApplication.getSpecItem<IEquip>(equipId);
						string[] avators=equipSpec.ElementId;
						foreach(string avatorId in avators) {
							if(!avatorId.Equals(string.Empty ) && !avatorId.Equals("null")) {
								avatorElement.Add(avatorId);
							}
						}
					}
				}
			}
			string[] faces= this.heroSpec.Face;
			foreach(string avatorId in faces) {
				if(!avatorId.Equals(string.Empty ) && !avatorId.Equals("null")) {
					avatorElement.Add(avatorId);
				}
			}
			avatorCtrl.updateRoleAvator(avatorElement);
            avatorCtrl.getComponent("A-MO-1").SetActive(false);
			
			animationObj = avatorCtrl.getAnimationObject ();
			if (isRight) {
				avatorCtrl.turnRightImpl();
			}
			else {
				avatorCtrl.turnLeftImpl();
			}
			avatorCtrl.setAvatorGrayState(isGray);
			if (needHeadTex) {
				hasGenerated = true;
			}
            // 伙伴之间的升星羁绊 
            if (fetter) {
                // Under uijiban, the child named state + 1 is turned on, so state 0, 1 or 2 shows
                // child 1, 2 or 3. The effect is attached to ae-3 under the name "fetter", which
                // onUnload uses to find it again.
                UnityEngine.Object fetterEffectObj = ResourceManager.Instance.loadFromBundle("Global", fetterEffectName);
                GameObject fetterObj = UnityEngine.Object.Instantiate(fetterEffectObj) as GameObject;
                fetterObj.transform.FindChild("uijiban").FindChild((state + 1).ToString()).gameObject.SetActive(true);
                fetterObj.initGameObject(avatorCtrl.getComponent("ae-3").transform, "fetter");
            }
        }
        // Loaded is set on every call that gets this far, including when the avatar already
        // existed.
        Loaded = true;
	}
	
	protected override void onUnload () {
        if (avator != null) {
            CacheManager.unloadGameObject("Global",avator.name, avator);
            // The fetter effect is found through avatorCtrl, so it must be unloaded before
            // avatorCtrl is cleared below.
            if (fetter) {
                CacheManager.unloadGameObject("Global", fetterEffectName, avatorCtrl.getComponent("ae-3").transform.FindChild("fetter").gameObject);
            }
            avator = null;
            avatorCtrl = null;
            animationObj = null;
            Loaded = false;
        }
	}
	
	/// <summary>
	/// Declared with new, so it hides the base Update instead of overriding it; it still runs the
	/// base Update first.
	/// </summary>
	protected new void Update() {
		base.Update ();
		if (needHeadTex && avator == null) {
			onUnload();
		}
	}

    #region 产生英雄头像贴图 -2013年8月22日星期四-11时14分17秒*/
    public static RenderTexture generateHeroHeadTexture (IHero roleData,bool isRight, int cameraSize) {
		if (roleData == null) {
			return null;
		}
        
        UnityEngine.Object role = ResourceManager.Instance.loadFromBundle("Global", "UIRoleRoot");
		GameObject roleObj = UnityEngine.Object.Instantiate(role) as GameObject;
		roleObj.initGameObject(CacheManager.CacheAnchor);
		// Each call shifts its new role root 150 units further along x using the shared index
		// counter, so successive roots do not share a position.
		roleObj.transform.localPosition += new Vector3(index++*150, 0, 0);
		UIHeroController roleCtrl = roleObj.GetComponent<UIHeroController>();
		// This overload sets only the spec, so onReload dresses the avatar from the spec's default
		// equipment.
		roleCtrl.setSpec(roleData);
		if (isRight) {
			roleCtrl.turnRight();
		}
		else {
			roleCtrl.turnLeft();
		}
		return roleCtrl.generateHeadTexture(cameraSize);
	}

    public static RenderTexture generateHeroHeadTexture(DHero roleData, bool isRight, int cameraSize) {
        if (roleData == null) {
            return null;
        }

        UnityEngine.Object role = ResourceManager.Instance.loadFromBundle("Global", "UIRoleRoot");
        GameObject roleObj = UnityEngine.Object.Instantiate(role) as GameObject;
        roleObj.initGameObject(CacheManager.CacheAnchor);
        roleObj.transform.localPosition += new Vector3(index++*150, 0, 0);
        UIHeroController roleCtrl = roleObj.GetComponent<UIHeroController>();
        // This overload sets hero data, so setData also looks up the spec and sets the bars, and
        // the avatar wears the hero's own equipment.
        roleCtrl.setData(roleData);
        if (isRight) {
            roleCtrl.turnRight();
        }
        else {
            roleCtrl.turnLeft();
        }
        return roleCtrl.generateHeadTexture(cameraSize);
    }
    #endregion

	/// <summary>
	/// 初始化HP TP Bar
	/// </summary>
    private void initHeroBar() {
		// barType 0 hides both bars, 1 shows home values and 2 shows wild values; any other value
		// leaves the bars untouched. Job 1 heroes get the HP bar only.
		if (barType == 0) {
			heroHpbar.gameObject.SetActive(false);
			heroMpbar.gameObject.SetActive(false);
		}
        else if (barType == 1) {
			// The bar's parent is moved onto this controller's layer, matching the layer the
			// avatar is switched to in onReload.
			heroHpbar.transform.parent.gameObject.exchangeLayer(this.gameObject.transform.gameObject.layer);
			if (heroSpec.Job == 1) {
				heroHpbar.gameObject.SetActive(true);
				heroMpbar.gameObject.SetActive(false);
			}
            else {
				heroHpbar.gameObject.SetActive(true);
				heroMpbar.gameObject.SetActive(true);
				heroMpbar.Value = (float)data.RemainMpPercent;
			}
			heroHpbar.Value = (float)data.RemainHpPercent;
        }
        else if (barType == 2) {
            heroHpbar.transform.parent.gameObject.exchangeLayer(this.gameObject.transform.gameObject.layer);
            if (heroSpec.Job == 1) {
                heroHpbar.gameObject.SetActive(true);
                heroMpbar.gameObject.SetActive(false);
            }
            else {
                heroHpbar.gameObject.SetActive(true);
                heroMpbar.gameObject.SetActive(true);
                heroMpbar.Value = (float)data.RemainWildMpPercent;
            }
            heroHpbar.Value = (float)data.RemainWildHpPercent;
        }
	}

    #region 伙伴间的升星羁绊--2014年2月27日星期四-09时48分43秒*/
    private int state = 0;
    public void fetterState (string objectName) {
        // The hero is checked against its owner's kingdom: the home kingdom (a friend's when
        // visiting), or for a hero owned elsewhere, its entry in EnemyKingList. If that kingdom is
        // not found, the method returns and no fetter effect is set.
        bool isFriendHome = (bool)FennoDexApplication.Instance.Variables["isFriendHome"];
        DKingdom dk = HomeController.getKingdom(isFriendHome);
        if (data.OwnerId_K != dk.Id_I) {
            if (FennoDexApplication.Instance.Variables.ContainsKey("EnemyKingList")) {
                List<DKingdom> kingList = FennoDexApplication.Instance.Variables["EnemyKingList"] as List<DKingdom>;
                dk = LuaUtil.getValueWithIdFromList(kingList,"Id_I",data.OwnerId_K) as DKingdom;
                // 世界战敌方还没有进入，就不判断是否激活
                if(dk == null) {
                    return;
                }
            }else {
                return;
            }
        }
         
        Dictionary<string,string>  fetterHave= dk.FetterHave;

        if (fetterHave == null) {
            return;
        }
        // A fetter counts as active when the comma-separated entry stored for it lists as many
        // items as the fetter has required heroes.
        for (int i = 0; i < heroSpec.Fetters.Length; i++) {
            string fetterId = heroSpec.Fetters[i];
            if (fetterId != "null" && fetterId != string.Empty) {
                IHeroFetter fetterSpec = FennoDexApplication.getSpecItem<IHeroFetter>(fetterId);
                if (!fetterHave.ContainsKey(fetterId)) {
                    continue;
                }
                // fetterHave的值保存的是对应字符串。
                int num = fetterHave[fetterId].Split(',').Length;
                // 如果存在数据，满足状态数，就代表激活了。
                if (num == getFetterHeroNum(fetterSpec)) {
                    state++;
                }
            }
        }
        // state ends as 2 when every fetter is active, 1 when some are and 0 when none are. With
        // three fetters and two of them active it is 1. A hero with no fetters also gets 2, since
        // both counts are 0.
        if (getFetterNum(heroSpec) == state) {   // 如果全部激活了。
            state = 2;
        }
        else if (state != 0) {
            state = 1;
        }
        // The effect is only attached the next time onReload builds the avatar.
        fetter = true;
        fetterEffectName = objectName;
    }
    /// <summary>
    /// Counts the required hero slots of a fetter, skipping empty and "null" entries; a fetter
    /// listing A, null, B gives 2.
    /// </summary>
    public static int getFetterHeroNum (IHeroFetter fetterSpec) {
        int num = 0;
        for (int i = 0; i < fetterSpec.FetterHero.Length; i++) {
            if (fetterSpec.FetterHero[i] != "null" && fetterSpec.FetterHero[i] != "") {
                num++;
            }
        }
        return num;
    }
    // 获取伙伴身上的羁绊数量
    private int getFetterNum (IHero heroSpec) {
        int num =0;
        for (int i = 0; i < heroSpec.Fetters.Length; i++) {
            if (heroSpec.Fetters[i] != "null" && heroSpec.Fetters[i] != "") {
                num++;
            }
        }
        return num;
    }
    #endregion
}
