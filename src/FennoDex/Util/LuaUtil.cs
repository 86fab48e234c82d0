/*
 * Static helpers that read game spec tables through FennoDexApplication.getSpecItem and runtime
 * state from the shared string-keyed FennoDexApplication.Instance.Variables store, and turn them
 * into hero stats, item counts, timers, UI popups and Unity objects. The hero stat methods build
 * on one another: getAwakenPassiveOpenList feeds getBattleAttribute, getExtendAttribute and
 * getBattleAttributeWithKing, which also draw on the fetter and title helpers further down.
 * getKingSeasonBattleProperty then combines several heroes' results. UI helpers build a GameEvent
 * through createGameEvent and hand it to EventManager. updateSortTable writes derived hero lists
 * back into Variables and uses needUpdateSortTable to signal when its inputs were not loaded yet.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using com.model.bean.game.spec;
using com.model.thrift.game;
using com.model.thrift.@global;
using FennoDex.Action;
using FennoDex.Application;
using FennoDex.Event;
using FennoDex.Log;
using FennoDex.Resource;
using FennoDex.UI;
using FennoDex.Util;
using UnityEngine;
namespace FennoDex.Util
{
public static class LuaUtil
{
	/// <summary>
	/// Set to true by updateSortTable whenever one of its input lists or the hero spec set is
	/// missing, and reset to false after a full rebuild, so callers can poll it and retry later.
	/// </summary>
	public static bool needUpdateSortTable = false;
	/// <summary>
	/// Seconds elapsed since the previous frame, read straight from Unity's Time class.
	/// </summary>
	public static float getDeltaTime (){
		return Time.deltaTime;
	}
	/**
	* get the awaken skills of the hero which have been opened
	*/
	public static string[] getAwakenOpenList(DHero heroData){
		// The spec is looked up before the null check, so a RefId without a hero spec only fails
		// later, in the loop.
		IHero heroSpec = FennoDexApplication.getSpecItem<IHero>(heroData.RefId);
		
		// A hero with no open-level list gets an empty array rather than null, so callers can
		// iterate without checking.
		if(heroData.AwakenSkillOpenLv==null)
			return new string[0];
		// Only the count of AwakenSkillOpenLv is used here, not its values: with 3 entries the
		// result is the spec's first three CycleSkill ids. CycleSkill must have at least that many
		// entries.
		string[] passiveOpenList = new string[heroData.AwakenSkillOpenLv.Count];
		
		for(int i=0;i<heroData.AwakenSkillOpenLv.Count;i++){
			passiveOpenList[i] = heroSpec.CycleSkill[i];
		}
		return passiveOpenList;
	}
	/**
	* get all the passive skills which has been opened
	*/
	public static string[] getAwakenPassiveOpenList(DHero heroData){
		IHero heroSpec = FennoDexApplication.getSpecItem<IHero>(heroData.RefId);

		if(heroData.AwakenSkillOpenLv==null)
			return new string[0];
		// The array keeps one slot per open awaken skill so that index i still lines up with
		// AwakenSkillOpenLv[i]. Slots whose skill is not passive stay null.
		string[] passiveOpenList = new string[heroData.AwakenSkillOpenLv.Count];

		for(int i=0;i<heroData.AwakenSkillOpenLv.Count;i++){
			ISkill skillSpec =  FennoDexApplication.getSpecItem<ISkill>(heroSpec.CycleSkill[i]);
			// A missing skill spec leaves its slot null instead of failing, and later callers skip
			// null slots.
			if(skillSpec == null)
				continue;
			// Only skills whose IsActive equals 3 are kept. Example: 3 open skills where slots 0
			// and 2 qualify gives [id0, null, id2].
			if(skillSpec.IsActive == 3){
				passiveOpenList[i] = heroSpec.CycleSkill[i];
			}
		}
		return passiveOpenList;
	}


	/**
	release awaken
	*/
	public static string releaseAwakenSkill(DHero heroData){
		// Random.Range with float bounds includes both ends, so ran lies in [0,1]. About four
		// rolls in five go on to pick a skill; the rest return the empty string.
		float ran = UnityEngine.Random.Range(0f,1f);
		string result = string.Empty;
		if(ran<=0.8f){
			List<string> activeList = new List<string>();
			// getAwakenOpenList is recomputed on each access, but for the same heroData it yields
			// the same ids each time.
			for(int i=0;i<getAwakenOpenList(heroData).Length;i++){
				ISkill skillSpec =  FennoDexApplication.getSpecItem<ISkill>(getAwakenOpenList(heroData)[i]);
				if(skillSpec == null)
					continue;
				// Unlike the passive list, only skills whose IsActive equals 2 become candidates
				// here.
				if(skillSpec.IsActive == 2){
					activeList.Add(getAwakenOpenList(heroData)[i]);
				}
			}
			if(activeList.Count!=0){
				// The integer overload of Random.Range excludes its maximum, so ranIn always lies
				// in [0, Count-1].
				int ranIn = UnityEngine.Random.Range(0,activeList.Count);
				result = activeList[ranIn];
			}
		}
		// The empty string means "no awaken skill fired", either because the roll exceeded 0.8 or
		// because no open skill qualified.
		return result;
	}

	/**
	skilllv -> gold needed to level up
	*/
	public static long skillUpNeedGold(int skillLv,int type){
		long result = 0;
		// The price row is keyed by the level as plain text, e.g. level 5 reads row "5".
		ISkillUpPrice skillPrice  = FennoDexApplication.getSpecItem<ISkillUpPrice>(skillLv.ToString());
		// type picks the price column: 0 passive, 1 active, 2 awaken active, 3 awaken passive, 4
		// hide skill. Any other type returns 0.
		if(type == 0){
			result = skillPrice.PassiveSkill;
		}else if(type == 1){
			result = skillPrice.ActiveSkill;
		}else if(type == 2){
			result = skillPrice.AwakenActiveSkill;
		}else if(type ==3 ){
			result = skillPrice.AwakenPassiveSkill;
		}else if(type == 4){
			result = skillPrice.HideSkill;
		}
		return result;
	}

	public static object getAttribute(object obj,string attName){
		if(obj == null){
			Logger.e("getAttribute : "+attName+" but the obj is null.");
		}
		// The path is split on dots and read one public property at a time, each value becoming
		// the object for the next step. Example: "Profile.Level" reads obj.Profile, then that
		// value's Level.
		string[] attNameSplit = attName.Split('.');
		object current = obj;
		object result = null;
		foreach(string att in attNameSplit){
			// The property is resolved on the runtime type of the current value, so a path can
			// reach members of a subclass that the declared type lacks.
			PropertyInfo property = current.GetType().GetProperty(att);
			if(property == null){
				Logger.e("getAttribute : "+attName+" but the PropertyInfo : "+att+" is null.");
			}
			if(property.GetGetMethod() == null){
				Logger.e("getAttribute : "+attName+" but the GetGetMethod : "+att+" is null.");
			}
			result = property.GetGetMethod().Invoke(current,null);
			current = result;
		}
		// The value of the last path segment; with a one-segment path this is just obj.attName.
		return result;
	}

	public static void dungeonDropIcon(DungeonController ctrl,string key,Transform trans){
		// Keys have the form "<id>X<count>". Splitting on 'X' puts the id in spic[0] and the count
		// in spic[1], which is shown as "X"+count. Each check is a separate if, so a key that
		// matches several patterns creates several icons.
		if(key.Contains("gem")){
			string[] spic = key.Split('X');
			IGem tempGem =  FennoDexApplication.getSpecItem<IGem>(spic[0]);
			ctrl.creatCoin(tempGem.Icon, "X"+spic[1], trans);
		}

		if(key.Contains("medica")){
			string[] spic = key.Split('X');
			IMedica tempGem =  FennoDexApplication.getSpecItem<IMedica>(spic[0]);
			ctrl.creatCoin(tempGem.Icon, "X"+spic[1], trans);
		}

		if(key.Contains("prop")){
			string[] spic = key.Split('X');
			IProp tempGem =  FennoDexApplication.getSpecItem<IProp>(spic[0]);
			ctrl.creatCoin(tempGem.Icon,  "X"+spic[1], trans);
			Debug.Log("prop"+tempGem.Icon+spic[1]);
		}

		// Resource keys carry no spec, so a fixed icon name is passed. Example: "r0X100" creates
		// the "jinbi" icon labelled "X100".
		if(key.Contains("r0X")){
			string[] spic = key.Split('X');
			ctrl.creatCoin("jinbi", "X"+spic[1], trans);
		}

		if(key.Contains("r1X")){
			string[] spic = key.Split('X');
			ctrl.creatCoin("zuanshi", "X"+spic[1], trans);
		}

		if(key.Contains("kexpX")){
			string[] spic = key.Split('X');
			ctrl.creatCoin("guowangwangguan", "X"+spic[1], trans);
		}

		if(key.Contains("hexpX")){
			string[] spic = key.Split('X');
			ctrl.creatCoin("Exp", "X"+spic[1], trans);
		}		

		// Hero and hero-chip keys pass the whole key, suffix included, as the icon name.
		if(key.StartsWith("c-hero")){
			string[] spic = key.Split('X');
			ctrl.creatCoin(key, "X"+spic[1], trans);
		}

		if(key.StartsWith("hero")){
			string[] spic = key.Split('X');
			ctrl.creatCoin(key, "X"+spic[1], trans);
		}
	}

	/// <summary>
	/// Null value or obj is only logged here; execution carries on into the path walk.
	/// </summary>
	public static void setAttribute(object obj,string attName,object value){
		if(value == null){
			Logger.e("setAttribute : "+attName+" but the value is null.");
		}
		if(obj == null){
			Logger.e("setAttribute : "+attName+" but the obj is null.");
		}
		string[] attNameSplit = attName.Split('.');
		object current = obj;
		// Every segment except the last is read through its getter, leaving current as the object
		// that owns the property to set. Example: "Stats.Hp" reads obj.Stats and then sets Hp on
		// it.
		for(int i=0;i<attNameSplit.Length-1;i++){
			PropertyInfo property = current.GetType().GetProperty(attNameSplit[i]);
			current = property.GetGetMethod().Invoke(current,null);
		}
		PropertyInfo valProperty = current.GetType().GetProperty(attNameSplit[attNameSplit.Length-1]);
		// Non-null values for numeric and bool properties are converted through ToString and
		// Parse, so a string "3" can fill an int property. float.Parse and double.Parse use the
		// current culture here.
		if(value != null){
			try{
				if(valProperty.PropertyType.Equals(typeof(float))){
					float tempValue = float.Parse(value.ToString());
					valProperty.GetSetMethod().Invoke(current,new object[]{tempValue});
				}else if(valProperty.PropertyType.Equals(typeof(double))){
					double tempValue = double.Parse(value.ToString());
					valProperty.GetSetMethod().Invoke(current,new object[]{tempValue});
				}else if(valProperty.PropertyType.Equals(typeof(int))){
					int tempValue = int.Parse(value.ToString());
					valProperty.GetSetMethod().Invoke(current,new object[]{tempValue});
				}else if(valProperty.PropertyType.Equals(typeof(bool))){
					bool tempValue = bool.Parse(value.ToString());
					valProperty.GetSetMethod().Invoke(current,new object[]{tempValue});
				}else if(valProperty.PropertyType.Equals(typeof(long))){
					long tempValue = long.Parse(value.ToString());
					valProperty.GetSetMethod().Invoke(current,new object[]{tempValue});
				}else{
					valProperty.GetSetMethod().Invoke(current,new object[]{value});
				}
			}catch(Exception){
				Logger.e("set "+attName+" failed, the value is "+value.ToString());
			}
		}else{
			// A null value skips conversion and is passed straight to the setter, outside the try.
			valProperty.GetSetMethod().Invoke(current,new object[]{value});
		}
	}

	/// <summary>
	/// Builds a Game.PopUI event for the Global bundle and picks uiName and param keys from
	/// substrings of awardId. If no branch matches, the event is still pushed with only bundleName.
	/// </summary>
	public static void openShopDetail(string awardId,GameObject root,string type){
		Debug.Log(awardId);
		GameEvent before = createGameEvent("Game.PopUI");
		before.Param.Add("bundleName","Global");
		Dictionary<string,object> param = new Dictionary<string, object>();

		// The "c-" prefix is checked first, so chip ids never reach the duplicate-equipment check
		// below. The prefix is stripped before the lookup, so "c-equip…" reads the plain equipment
		// spec.
		if(awardId.Contains("c-")){
			if(awardId.Contains("equip")){
				awardId = awardId.Replace("c-",string.Empty);
				IEquip initInfo = FennoDexApplication.getSpecItem<IEquip>(awardId);
				before.Param.Add("uiName","UIBackpackDetail-equip");
				param.Add("spec",initInfo);
				param.Add("reason",type);
				before.Param.Add("param",param);
			}
			else if(awardId.Contains("hero")){
				awardId = awardId.Replace("c-",string.Empty);
				IHero initInfo = FennoDexApplication.getSpecItem<IHero>(awardId);
				before.Param.Add("uiName","UIBackpackDetail-hero");
				param.Add("spec",initInfo);
				param.Add("reason",type);
				before.Param.Add("param",param);
			}
		}else{
			if(awardId.Contains("equip")){
				IEquip initInfo = FennoDexApplication.getSpecItem<IEquip>(awardId);

				// Buying equipment the player already owns, matched by RefId, shows an error
				// dialog and returns before any event is pushed.
				List<DEquip> equipList = FennoDexApplication.Instance.Variables["EquipList"] as List<DEquip>;
				foreach(DEquip tmpEquip in equipList){
					if (tmpEquip.RefId == initInfo.Id) {
						UIManager.Instance.popErrorDlg("ui.King.buySame");
						return;
					}
				}

				// This branch uses the keys "equipInfo" and "openType", while all other branches
				// use "spec" and "reason".
				before.Param.Add("uiName","UIKingDetailInfo-1");
				param.Add("equipInfo",initInfo);
				param.Add("openType",type);
				before.Param.Add("param",param);
			}else if(awardId.Contains("gem")){
				IGem initInfo = FennoDexApplication.getSpecItem<IGem>(awardId);
				before.Param.Add("uiName","UIBackpackDetail-1");
				param.Add("spec",initInfo);
				param.Add("reason",type);
				before.Param.Add("param",param);
			}else if(awardId.Contains("medica")){
				IMedica initInfo = FennoDexApplication.getSpecItem<IMedica>(awardId);
				before.Param.Add("uiName","UIBackpackDetail-medica");
				param.Add("spec",initInfo);
				param.Add("reason",type);
				before.Param.Add("param",param);
			}else if(awardId.Contains("prop")){
				IProp initInfo = FennoDexApplication.getSpecItem<IProp>(awardId);
				before.Param.Add("uiName","UIBackpackDetail-2");
				param.Add("spec",initInfo);
				param.Add("reason",type);
				before.Param.Add("param",param);
			}
		}
		EventManager.Instance.pushEvent(before,FennoDexApplication.Instance.gameObject);
	}

	public static object createObject(string typeName){
		// Type.GetType resolves plain names only within the calling assembly and the core library;
		// other types need an assembly-qualified name. The type needs a public parameterless
		// constructor.
		return Activator.CreateInstance(Type.GetType(typeName));
	}

	/// <summary>
	/// create the game event, whick will be used to push event to server
	/// </summary>
	public static GameEvent createGameEvent(string eveName){
		GameEvent newGameEvent = new GameEvent(eveName);
		return newGameEvent;
	}
	
	/// <summary>
	/// create the fwmanage event, whick will be used to push event to server
	/// </summary>
	public static FrameworkEvent createFrameworkEvent(string eveName){
		FrameworkEvent newGameEvent = new FrameworkEvent(eveName);
		return newGameEvent;
	}
	
	/// <summary>
	/// set the param for the game event
	/// </summary>

	public static void setGameEventParam(this GameEvent e,string key,object value){
		// A null event is ignored, so call chains on a failed creation do nothing instead of
		// throwing.
		if(e==null) return;

		e.Param.Add(key,value);
	}

	/// <summary>
	/// create list by type string
	/// which will be used in creating instant object from share variable
	/// </summary>
	public static System.Collections.IList createList(string typeName){
		System.Collections.IList result = null;
		// The five built-in names map directly to List<T>. Any other name is resolved by
		// reflection, and the list is returned as a non-generic IList either way.
		if(typeName.Equals("string")){
			result = new List<string>();
		}else if(typeName.Equals("int")){
			result = new List<int>();
		}else if(typeName.Equals("float")){
			result = new List<float>();
		}else if(typeName.Equals("double")){
			result = new List<double>();
		}else if(typeName.Equals("long")){
			result = new List<long>();
		}else{
			Type t = null;
			// Unity types live in the UnityEngine assembly, which Type.GetType does not search by
			// default, so its name is appended. Example: "UnityEngine.Vector3" becomes
			// "UnityEngine.Vector3, UnityEngine".
			if(typeName.Contains("UnityEngine")){
				t = Type.GetType(typeName+", UnityEngine");
			}else{
				t = Type.GetType(typeName);
			}
			Type hashType = typeof(List<>).MakeGenericType(t);
			result = Activator.CreateInstance(hashType) as System.Collections.IList;
		}
		return result;
	}
	
	/// <summary>
	/// create dic by type string
	/// which will be used in creating instant object from share variable
	/// </summary>
	public static System.Collections.IDictionary createDictionary(string typeName){
		System.Collections.IDictionary result = null;
		// Keys are always strings; typeName only chooses the value type, using the same lookup
		// rules as createList.
		if(typeName.Equals("string")){
			result = new Dictionary<string,string>();
		}else if(typeName.Equals("int")){
			result = new Dictionary<string,int>();
		}else if(typeName.Equals("float")){
			result = new Dictionary<string,float>();
		}else if(typeName.Equals("double")){
			result = new Dictionary<string,double>();
		}else if(typeName.Equals("long")){
			result = new Dictionary<string,long>();
		}else{
			Type t = null;
			if(typeName.Contains("UnityEngine")){
				t = Type.GetType(typeName+", UnityEngine");
			}else{
				t = Type.GetType(typeName);
			}
			Type hashType = typeof(Dictionary<,>).MakeGenericType(typeof(string),t);
			result = Activator.CreateInstance(hashType) as System.Collections.IDictionary;
		}
		return result;
	}
	
	/// <summary>
	/// get value from list
	/// which will be used in getting object from share variable
	/// </summary>
	public static object getValueWithIndexFromList(System.Collections.IList list,int index){
		// Walks the list by enumeration rather than by indexer. An index that is negative or not
		// below the count returns null instead of throwing, and so does a null element.
		int tempIndex = 0;
		foreach(object obj in list){
			if(tempIndex == index){
				return obj;
			}
			tempIndex++;
		}
		return null;
	}

	/// <summary>
	/// get value from list
	/// which will be used in getting object from share variable
	/// </summary>
	public static object getValueWithIdFromList(this System.Collections.IList list,string idField,string id){
		// The property is looked up once, on the first element's runtime type, and reused for
		// every element, so the list must hold items of one type.
		PropertyInfo temp = null;
		foreach(object obj in list){
			if(temp==null){
				temp = obj.GetType().GetProperty(idField);
			}

			if(temp == null){
			Logger.e("getValueWithIdFromList : "+id+" but the PropertyInfo : "+idField+" is null.");
			}
			if(temp.GetGetMethod() == null){
			   Logger.e("getValueWithIdFromList : "+id+" but the GetGetMethod : "+idField+" is null.");
			}
			object idObj= temp.GetGetMethod().Invoke(obj,null);
			// The id is cast with as string and compared with Equals. The first matching element
			// is returned; an empty list or no match returns null.
			string tempId = idObj as string;
			if(tempId.Equals(id)){
				return obj;
			}
		}
		return null;
	}
	
	/// <summary>
	/// get value from array
	/// which will be used in getting object from share variable
	/// </summary>
	public static object getValueWithIndexFromArray(System.Array list,int index){
		// Array.GetValue throws when the index is out of range, unlike the list variant above,
		// which returns null.
		return list.GetValue(index);
	}
	
	/// <summary>
	/// 获取array参数
	/// </summary>
	public static object getValueWithIndexFromArray(System.Array list,int index0,int index1){
		return list.GetValue(index0,index1);
	}

	/// <summary>
	/// get relativly time string from thrift time
	/// </summary>
	public static string getTimeString(long finishedTime){
		// Both times are in milliseconds. Remaining time is clamped at zero, and hours are not
		// wrapped at 24. Example: 3,723,000 ms left gives "01:02:03".
		long time = finishedTime - FennoDexApplication.Instance.getGlobalTime();
		time = time<0?0:time;
		return string.Format("{0:00}:{1:00}:{2:00}",time/3600000,time%3600000/60000,time%3600000%60000/1000);
	}

	/// <summary>
	/// get relativly time string from thrift time
	/// 得到剩余时间，天-小时
	/// request[0]是天，request[1]是小时
	/// </summary>
	public static long[] getTimeDayToHourString(long finishedTime){
		long[] request = new long[2];

		long time = finishedTime - FennoDexApplication.Instance.getGlobalTime();
		time = time<0?0:time;

		// Fractional days, used only to find the first decimal digit below.
		float days = (float)time / (float)(24*3600*1000);//相差几天

		// Invariant culture guarantees '.' as the separator. A whole number has no '.', so its
		// fraction counts as 0.
		string[] dayParts = days.ToString(CultureInfo.InvariantCulture).Split('.');
		string pow = "0." + (dayParts.Length > 1 ? dayParts[1].Substring(0,1) : "0");
		request[0] = time/(24*3600*1000);
		// Hours come from the first decimal digit of days times 24, rounded up. Example: 1.5 days
		// gives "0.5"*24 = 12, so the result is [1, 12]; exactly 2 days gives [2, 0].
		request[1] = (long)Math.Ceiling(float.Parse(pow, CultureInfo.InvariantCulture)*24);
		return request;
	}
	
	/// <summary>
	/// 得到UITweener的TweenGroup值
	/// </summary>
	public static int getTweenGroup(UITweener tweener){
		return tweener.tweenGroup;
	}

	/// <summary>
	/// 取得字典的keys
	/// </summary>
	public static System.Collections.IList getKeysInDictionary(Dictionary<string,object> dic){
		// The keys are copied into a new list, so later changes to the dictionary do not change
		// the result.
		return new List<string>(dic.Keys);
	}

	/// <summary>
	/// set dictionary
	/// </summary>
	public static void setValueWithStringKeyToDictionary(this System.Collections.IDictionary dic,string key,object value){
		if(dic == null) return;
		// An insert-or-replace operation: an existing key is overwritten, a new one is added. A
		// null dictionary is ignored.
		if(dic.Contains(key)){
			dic[key] = value;
		}else{
			dic.Add(key,value);
		}
	}
	
	/// <summary>
	/// set dictionary
	/// </summary>
	public static void setValueWithKeyToDictionary<T>(this System.Collections.IDictionary dic,T key,object value){
		if(dic == null) return;
		// Same insert-or-replace as above for keys of any type; IDictionary boxes value-type keys.
		if(dic.Contains(key)){
			dic[key] = value;
		}else{
			dic.Add(key,value);
		}
	}

	//是否是编辑器
	public static bool isEditor(){
		// True only for the macOS and Windows editor platform values.
		return UnityEngine.Application.platform == RuntimePlatform.OSXEditor || RuntimePlatform.WindowsEditor == UnityEngine.Application.platform;
	}
	
	/// <summary>
	/// get touch count
	/// </summary>
	public static int getTouchCount(){
		return Input.touchCount;
	}
	
	/// <summary>
	/// 通过摄像机的rayCast获取一个点
	/// </summary>
	public static bool cameraRaycast(Camera uiCamera,out RaycastHit hit){
		// Casts a ray from the mouse position through the given camera into the 3D physics scene,
		// with default distance and layers.
		Ray mRay = uiCamera.ScreenPointToRay (Input.mousePosition);
		RaycastHit mHit;
		if (Physics.Raycast (mRay, out mHit)) {
			hit = mHit;
			return true;
		}
		// An out parameter must be assigned on every path, so a miss returns false with a default
		// RaycastHit.
		hit = mHit;
		return false;
	}

	/// <summary>
	/// 得到鼠标位置
	/// </summary>
	public static Vector3 getMousePosition(){
		return Input.mousePosition;
	}

	/// <summary>
	/// 构造一个返回矩阵
	/// </summary>
	public static Rect createRect(float l,float t,float w,float h){
		return new Rect(l,t,w,h);
	}
	
	/// <summary>
	/// 构造一个返回三维向量
	/// </summary>
	public static Vector3 createVector3(float x,float y,float z){
		return new Vector3(x,y,z);
	}
	
	/// <summary>
	/// 构造一个返回四元向量
	/// </summary>
	public static Quaternion createQuaternion(float x,float y,float z){
		// eulerAngles takes degrees, e.g. (0, 90, 0) is a 90-degree turn about Y.
		return new Quaternion(){
			eulerAngles = new Vector3(x,y,z)
		};
	}
	
	/// <summary>
	/// 计算两个点的位置
	/// </summary>
	public static float getSqrMagnitude(Vector3 a,Vector3 b){
		// Squared distance avoids a square root; compare it against squared thresholds.
		return (a-b).sqrMagnitude;
	}

	/// <summary>
	/// 计算两个点的位置的模
	/// </summary>
	public static Vector3 getNormalized(Vector3 orig,Vector3 target){
		// Unit direction from orig toward target. Unity returns a zero vector when the points
		// coincide.
		return (target - orig).normalized;
	}
	
	/// <summary>
	/// 构造一个颜色
	/// </summary>
	public static Color createColor(float r, float g, float b, float a){
		return new Color(r,g,b,a);
	}

	/// <summary>
	/// The table row whose id is this string, e.g. "level-3".getSpecItem&lt;ILevel&gt;().
	/// </summary>
	public static T getSpecItem<T>(this string id){
		// Extension form so a string id can be resolved in place, for example
		// "level-3".getSpecItem<ILevel>().
		return FennoDexApplication.getSpecItem<T>(id);
	}

	/// <summary>
	/// 将vec转化为thrift格式
	/// </summary>
	public static List<double> createThriftVector3(double x, double y, double z) {
		// Vectors are sent as a three-element double list in x, y, z order.
		return new List<double>(){x,y,z};
	}
	
	/// <summary>
	/// 将vec转化为thrift格式
	/// </summary>
	public static List<double> transferVector3ToList(Vector3 vec) {
		return new List<double>(){vec.x,vec.y,vec.z};
	}
	
	/// <summary>
	/// 初始化GameObject方法
	/// </summary>
	public static void initGameObject(this GameObject obj,Transform parent,string name = null){
		if(parent != null){
			// Reparenting is followed by a reset of the local transform, so the object ends up at
			// the parent's origin with no rotation and unit scale. It also takes the parent's
			// layer.
			obj.transform.parent = parent;
			obj.layer = parent.gameObject.layer;
		}
		obj.transform.localPosition = Vector3.zero;
		obj.transform.localRotation = Quaternion.identity;
		obj.transform.localScale = Vector3.one;
		if(name != null){
			obj.name = name;
		}

		// Under a parent whose name starts with "ae-" and that is turned about 180 degrees on Y,
		// the z of the object and all its descendants is mirrored through convertZ.
		if(parent != null &&parent.gameObject.name.StartsWith("ae-")){
			float rotY = parent.rotation.eulerAngles.y;
			if(Mathf.Approximately(rotY,180) || Mathf.Approximately(rotY,-180)){
				convertZ(obj);
			}
		}
	}

	//让GameObject及其所有子孙GameObject的z取反（改反）
	public static void convertZ(GameObject go){
		// Depth-first recursion: children are handled before their parent and each negates only
		// its own local z. Example: local (1, 2, 3) becomes (1, 2, -3).
		for(int i = go.transform.childCount;i>=1;i--){
			GameObject child = go.transform.GetChild(i-1).gameObject;
			convertZ(child);
		}
		Vector3 pos = go.transform.localPosition;
		go.transform.localPosition = new Vector3(pos.x,pos.y,-1f*pos.z);
	}

	/// <summary>
	/// 转换层数
	/// </summary>
	public static void exchangeLayer(this GameObject go,int mask){
		// GameObject.layer takes a layer index from 0 to 31, not a bit mask. Every descendant gets
		// the same index through recursion.
		go.layer = mask;
		for(int i = go.transform.childCount;i>=1;i--){
			exchangeLayer(go.transform.GetChild(i-1).gameObject,mask);
		}
	}
	
	/// <summary>
	/// 初始化GameObject方法
	/// </summary>
	public static void initGameObject(this GameObject obj,Transform parent,object name){
		// Calls with a string argument bind to the string overload above; this overload turns any
		// other name value into text first.
		initGameObject(obj,parent,name.ToString());
	}
	
	/// <summary>
	/// 通过反射获取制定的组建
	/// </summary>
	public static object[] getComponents(GameObject obj,string typeName){
		// The type name follows Type.GetType rules, so types outside the calling assembly need an
		// assembly-qualified name.
		Type type = Type.GetType(typeName);
		return obj.GetComponents(type);
	}
	
	/// <summary>
	/// 通过反射获取制定的组建
	/// </summary>
	public static object[] getComponentsInChildren(GameObject obj,string typeName){
		Type type = Type.GetType(typeName);
		return obj.GetComponentsInChildren(type);
	}

	/// <summary>
	/// 通过反射获取制定的组建
	/// </summary>
	public static object getComponentInChildren(GameObject obj,string typeName){
		Type type = Type.GetType(typeName);
		return obj.GetComponentInChildren(type);
	}

	/// <summary>
	/// 获取PlayerPrefs中保存的字符串
	/// </summary>
	public static string getPlayerPrefs(string key){
		// Unity returns an empty string when the key has never been saved.
		return PlayerPrefs.GetString(key);
	}
	/// <summary>
	/// 修改reate频率
	/// </summary>
	public static void changeAnimationRate(UnityEngine.Animation a, string name, float rate) {
		// The AnimationState for the named clip gets a playback speed multiplier; 1 is normal
		// speed.
		a[name].speed = rate;
	}

	/// <summary>
	/// 判断领取美食节奖励时间
	/// </summary>
	public static long[] judgeReceiveMeal(){
		// Returns [state, seconds]: 0 when the task spec is missing, 1 before start (seconds until
		// start), 2 while open (seconds until close), 3 after close (0).
		long[] result = new long[2];
		ITask gourmetTask = FennoDexApplication.getSpecItem<ITask>("task-8000001");
		
		if(gourmetTask==null){
			result[0] = 0;
			result[1] = 0;
			return result;
		}
		
		long globalTime = FennoDexApplication.Instance.getGlobalTime();
		// Start and close are parsed from "yyyyMMddHHmmss" text as local time, then converted to
		// UTC milliseconds since 1970 so they can be compared with the global time.
		DateTime dt = DateTime.ParseExact(gourmetTask.StartTime, "yyyyMMddHHmmss", CultureInfo.CurrentCulture);
		long realStartTime = (long)(dt.ToUniversalTime() - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc)).TotalMilliseconds;

		DateTime dtClose = DateTime.ParseExact(gourmetTask.CloseTime, "yyyyMMddHHmmss", CultureInfo.CurrentCulture);
		long realCloseTime = (long)(dtClose.ToUniversalTime() - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc)).TotalMilliseconds;

		if(globalTime < realStartTime){
			result[0] = 1;
			// The countdowns subtract from the global DateTime and use whole seconds, truncated by
			// the long cast.
			long time = (long)(dt-FennoDexApplication.Instance.getGlobalDateTime()).TotalSeconds;
			result[1] = time;
		}else if(globalTime < realCloseTime && globalTime >= realStartTime){
			result[0] = 2;
			long time = (long)(dtClose-FennoDexApplication.Instance.getGlobalDateTime()).TotalSeconds;
			result[1] = time;
		}else if(globalTime >= realCloseTime){
			result[0] = 3;
			result[1] = 0;
		}
		return result;
	}

	/// <summary>
	/// 得到英雄的战斗属性
	/// </summary>
	public static float[] getBattleAttribute(DHero heroData,string typeNum=""){
		IHero heroSpec = FennoDexApplication.getSpecItem<IHero>(heroData.RefId);
		
		int tempStar = heroData.Star;
		int tempQhLevel = heroData.QhLevel;
		int tempLevel = heroData.Level;
		
		// typeNum previews a change without applying it. "starUpX<n>" adds n stars, "LevelUpX<n>"
		// adds n levels, and "QhLvUpX<n>" adds n to QhLevel. Only the first matching pattern is
		// applied.
		if(typeNum.Contains("starUpX")){
			tempStar = tempStar + int.Parse(typeNum.Split('X')[1]);
		}else if (typeNum.Contains("QhLvUpX")){
			int tempFlag = int.Parse(typeNum.Split('X')[1]);
			tempQhLevel = tempQhLevel + int.Parse(typeNum.Split('X')[1]);
			// For a QH preview, n = 1 also resets the star to 1 and n = -1 sets it to 5, pairing
			// star and QH level for the star-up lookup.
			if(tempFlag==1){
				tempStar = 1;
			}
			if(tempFlag==-1){
				tempStar = 5;
			}
		}else if(typeNum.Contains("LevelUpX")){
			tempLevel = tempLevel + int.Parse(typeNum.Split('X')[1]);
		}
		
		// The star-up row key joins star and QH level, e.g. star 3 with QH level 1 reads
		// "star-3-1".
		IHeroStarUp starUp = FennoDexApplication.getSpecItem<IHeroStarUp>("star-"+tempStar.ToString()+"-"+tempQhLevel.ToString());
		
		float[] battleHeroInfo = heroSpec.BattleProperty;
		float[] battleSkillInfo = heroSpec.BattleIncrease;
		float[] battleSkillInfoby10 = heroSpec.BattleIncreaseby10;
		float[] battleHPAttack = new float[battleHeroInfo.Length];
		float[] result = new float[battleHeroInfo.Length];
		
		float[] battleFetter =  fetterBattlePreperty(heroData,heroSpec);
		float[] battleKingSuit = K0Util.getKingSuitHeroProperty(heroData,heroSpec);
		float[] titleProperty = getTitleHeroPreperty(heroData,"BattleProperty");
		
		// TotalUp minus EveryUp becomes a multiplier on the base stats in step four.
		float tempStarlvGrow = starUp.TotalUp-starUp.EveryUp;
		float buildingBuff = (float)heroData.BuildingBuff;
		// The number of finished 10-level bands: levels 1–10 give 0, 11–20 give 1, 21–30 give 2.
		int countsKey = (tempLevel-1)/10;

		for(int i = 0;i<battleHeroInfo.Length;i++){
			result[i]=0;
		}

		// Awaken passives add flat stats. passiveIndex is advanced before the null check so it
		// stays aligned with AwakenSkillOpenLv even for skipped slots.
		string[] passiveOpenList = getAwakenPassiveOpenList(heroData);
		int passiveIndex=-1;
		foreach(string passiveId in passiveOpenList){
			passiveIndex++;
			if(passiveId==null)
				continue;
			ISkill passiveSkillSpec =  FennoDexApplication.getSpecItem<ISkill>(passiveId);
			if(passiveSkillSpec.Target==0){
				IBuff buffSpec = FennoDexApplication.getSpecItem<IBuff>(passiveSkillSpec.BuffList[0]);
				//如果是持续的战斗属性
				if(buffSpec.EffectType==5 && buffSpec.Param1==1 && buffSpec.Duration==-1){
					result[(int)buffSpec.Param2-1]+=buffSpec.Param3+(heroData.AwakenSkillOpenLv[passiveIndex]-1)*buffSpec.ParaInc3;
				}
			}
		}
		float guardianTechResult = 0;
		float guardianTechHp = 0;
		if(FennoDexApplication.Instance.Variables.ContainsKey("GuardianTechLevel")){
			string guardianTechLv = (string)FennoDexApplication.Instance.Variables["GuardianTechLevel"];
			IGuardianTech guardianTech = FennoDexApplication.getSpecItem<IGuardianTech>(guardianTechLv);
			if(guardianTech!=null){
				// The guardian tech's HeroProperty bonus applies only when the hero's main element
				// matches. WarriorHp is read only for Job 1 and is added to slot 2 alone.
				if(heroSpec.ElementMain==guardianTech.Element){
					guardianTechResult = guardianTech.HeroProperty;
				}
				if(heroSpec.Job==1){
					guardianTechHp = guardianTech.WarriorHp;
				}
			}
		}

		for(int i = 0;i<battleHeroInfo.Length;i++){
			float stepOne = battleHeroInfo[i];
			float stepTwo = battleSkillInfo[i]*(tempLevel-1);
			// Extra growth per finished 10-level band. Example: level 25 has countsKey 2, so the
			// factor is 25×3 − 20 − 10 − 1 = 44. At level 10 it is 9, equal to level − 1.
			float stepThree = battleSkillInfoby10[i] * (tempLevel*(countsKey+1) - 5*countsKey*countsKey - 5* countsKey - 1);
			float stepFour = battleHeroInfo[i]*tempStarlvGrow;
			float stepFive = result[i];
			float stepSix = (float)heroData.BattleBuff[i];
			float stepSeven = buildingBuff;
			float stepGuardianTech = guardianTechResult;
			float stepFetter = battleFetter[i];
			float stepKingSuit = battleKingSuit[i];
			float titleResult = titleProperty[i];
			float addValue =0;
			float multValue =0;
			// A title value of at least 1 is a flat bonus added after the multiplier; a smaller
			// value is a fraction added to the multiplier. Example: 50 adds 50, while 0.1 raises
			// the multiplier by 0.1.
			if(titleResult>=1){
				addValue = titleResult;
			}else{
				multValue = titleResult;
			}
			// Slot 2 is the only one that also receives the guardian tech's warrior bonus.
			if (i == 2){
				battleHPAttack[i] = (stepOne+stepTwo+stepThree+stepFour+stepFive+stepSix)*(1+stepSeven+stepGuardianTech+stepFetter+stepKingSuit+guardianTechHp+multValue)+addValue;}
			else{
				battleHPAttack[i] = (stepOne+stepTwo+stepThree+stepFour+stepFive+stepSix)*(1+stepSeven+stepGuardianTech+stepFetter+stepKingSuit+multValue)+addValue;
			}

		}
		// Each slot is (base + level growth + band growth + star growth + awaken + hero buff) × (1
		// + building + guardian + fetter + king suit + title fraction) + title flat value.
		return battleHPAttack;
	}

	/// <summary>
	/// 得到英雄的基础战斗属性（不含羁绊、称号等加成）
	/// </summary>
	public static float[] getBattleAttributeWithKing(this DHero heroData,string typeNum=""){

		// Same preview parsing and base terms as getBattleAttribute. The multiplier is only 1 +
		// BuildingBuff, with no fetter, king suit, title or guardian tech, and
		// getKingSeasonBattleProperty relies on this reduced form.
		IHero heroSpec = FennoDexApplication.getSpecItem<IHero>(heroData.RefId);

		int tempStar = heroData.Star;
		int tempQhLevel = heroData.QhLevel;
		int tempLevel = heroData.Level;
		
		if(typeNum.Contains("starUpX")){
			tempStar = tempStar + int.Parse(typeNum.Split('X')[1]);
		}else if (typeNum.Contains("QhLvUpX")){
			int tempFlag = int.Parse(typeNum.Split('X')[1]);
			tempQhLevel = tempQhLevel + int.Parse(typeNum.Split('X')[1]);
			if(tempFlag==1){
				tempStar = 1;
			}
			if(tempFlag==-1){
				tempStar = 5;
			}
		}else if(typeNum.Contains("LevelUpX")){
			tempLevel = tempLevel + int.Parse(typeNum.Split('X')[1]);
		}
		
		IHeroStarUp starUp = FennoDexApplication.getSpecItem<IHeroStarUp>("star-"+tempStar.ToString()+"-"+tempQhLevel.ToString());
		
		float[] battleHeroInfo = heroSpec.BattleProperty;
		float[] battleSkillInfo = heroSpec.BattleIncrease;
		float[] battleSkillInfoby10 = heroSpec.BattleIncreaseby10;
		float[] battleHPAttack = new float[battleHeroInfo.Length];
		float[] result = new float[battleHeroInfo.Length];
		

		float tempStarlvGrow = starUp.TotalUp-starUp.EveryUp;
		float buildingBuff = (float)heroData.BuildingBuff;
		int countsKey = (tempLevel-1)/10;
		
		for(int i = 0;i<battleHeroInfo.Length;i++){
			result[i]=0;
		}
		
		string[] passiveOpenList = getAwakenPassiveOpenList(heroData);
		int passiveIndex=-1;
		foreach(string passiveId in passiveOpenList){
			passiveIndex++;
			if(passiveId==null)
				continue;
			ISkill passiveSkillSpec =  FennoDexApplication.getSpecItem<ISkill>(passiveId);
			if(passiveSkillSpec.Target==0){
				IBuff buffSpec = FennoDexApplication.getSpecItem<IBuff>(passiveSkillSpec.BuffList[0]);
				//如果是持续的战斗属性
				if(buffSpec.EffectType==5 && buffSpec.Param1==1 && buffSpec.Duration==-1){
					result[(int)buffSpec.Param2-1]+=buffSpec.Param3+(heroData.AwakenSkillOpenLv[passiveIndex]-1)*buffSpec.ParaInc3;
				}
			}
		}

		for(int i = 0;i<battleHeroInfo.Length;i++){
			float stepOne = battleHeroInfo[i];
			float stepTwo = battleSkillInfo[i]*(tempLevel-1);
			float stepThree = battleSkillInfoby10[i] * (tempLevel*(countsKey+1) - 5*countsKey*countsKey - 5* countsKey - 1);
			float stepFour = battleHeroInfo[i]*tempStarlvGrow;
			float stepFive = result[i];
			float stepSix = (float)heroData.BattleBuff[i];
			float stepSeven = buildingBuff;
			battleHPAttack[i] = (stepOne+stepTwo+stepThree+stepFour+stepFive+stepSix)*(1+stepSeven);
		}
		return battleHPAttack;

	}

	/// <summary>
	/// 得到英雄的元素属性
	/// </summary>
	public static float[] getElementAttribute(DHero dHero){
		IHero heroSpec = FennoDexApplication.getSpecItem<IHero>(dHero.RefId);
		
		float[] battleFetter =  fetterElementBattlePreperty(dHero,heroSpec);
		float[] titleProperty = getTitleHeroPreperty(dHero,"ElementProperty");
		// The spec's ElementProperty length sets the slot count, so ElementBuff, the fetter array
		// and the title array must be at least that long. The title fallback always has 7 slots.
		float[] result = new float[heroSpec.ElementProperty.Length];
		for(int i = 0;i<result.Length;i++){
			result[i] =(float)dHero.ElementBuff[i] + (float)heroSpec.ElementProperty[i] + battleFetter[i] + titleProperty[i];
		}
		return result;
	}

	/// <summary>
	/// 得到英雄的进阶属性
	/// </summary>
	public static float[] getExtendAttribute(DHero heroData,string typeNum = ""){
		IHero heroSpec = FennoDexApplication.getSpecItem<IHero>(heroData.RefId);
		int tempQhLevel = heroData.QhLevel;
		
		// Only the QH-level preview affects advanced stats here; star and level previews are
		// ignored.
		if (typeNum.Contains("QhLvUpX")){
			tempQhLevel = tempQhLevel + int.Parse(typeNum.Split('X')[1]);
		}
		
		float[] extendHero = heroSpec.ExtendProperty;
		float[] result = new float[extendHero.Length]; 
		float[] extendBuff = new float[extendHero.Length];
		
		float[] extendKingSuit = K0Util.getKingSuitHeroExtendProperty(heroData,heroSpec);
		float[] titleProperty = getTitleHeroPreperty(heroData,"ExtendProperty");
		if(tempQhLevel!=0){
			// The breakthrough row key joins quality, job, sub job and QH level, e.g. "4-2-1-3".
			// QH level 0 skips the lookup and uses zeros.
			string key = heroSpec.Quality.ToString()+"-"+heroSpec.Job.ToString()+"-"+heroSpec.JobSub.ToString()+"-"+tempQhLevel.ToString();
			IHeroBreakExProperty qhProperty = FennoDexApplication.getSpecItem<IHeroBreakExProperty>(key);
			extendBuff = qhProperty.TotalExtendProperty;
		}else{
			for(int i=0;i<extendBuff.Length;i++){
				extendBuff[i] = 0;
			}
		}
		
		for(int i = 0;i<extendHero.Length;i++){
			result[i] = (float)extendHero[i] + (float)extendKingSuit[i] + (float)heroData.ExtendBuff[i] + (float)extendBuff[i] + titleProperty[i];
		}
		
		string[] passiveOpenList = getAwakenPassiveOpenList(heroData);
		for(int i =0;i<passiveOpenList.Length;i++){
			string passiveId = passiveOpenList[i];
			if(passiveId==null)
				continue;
			ISkill passiveSkillSpec =  FennoDexApplication.getSpecItem<ISkill>(passiveId);
			if(passiveSkillSpec.Target==0){
				IBuff buffSpec = FennoDexApplication.getSpecItem<IBuff>(passiveSkillSpec.BuffList[0]);
				//如果是持续的进阶属性
				if(buffSpec.EffectType==5 && buffSpec.Param1==3 && buffSpec.Duration==-1){
					result[(int)buffSpec.Param2-1]+=buffSpec.Param3+(heroData.AwakenSkillOpenLv[i]-1)*buffSpec.ParaInc3;
				}
			}
		}
		return result;
	}

	//通过属性条件来找到并返回指定List
	public static List<T> FindAllFromList<T>(List<T> list,Predicate<T> filter){
		List<T> result = new List<T>();
		// A null list or filter yields an empty list, not null. The source list is never changed.
		if(list == null || filter == null){
			return result;
		}
		
		foreach(T item in list){
			if (filter(item)) {
				result.Add(item);
			}
		}
		return result;
	}
	
	/// <summary>
	/// Removes matches from the list in place and returns that same list. Unlike FindAllFromList, a
	/// null list or filter returns null.
	/// </summary>
	public static List<T> RemoveAllFromList<T>(List<T> list,Predicate<T> filter){
		if(list == null || filter == null){
			return null;
		}
		
		List<T> temp = FindAllFromList(list,filter);
		foreach(T item in temp){
			// Each matching occurrence was collected, so duplicates are all removed, one Remove
			// per copy.
			list.Remove(item);
		}
		return list;
	}

	/// <summary>
	/// 字符串是否有效
	/// </summary>
	public static bool isNameValid(string name){
		//是否为null
		if(name == null){
			return false;
		}
		//是否为空
		if(name.Equals(string.Empty)){
			return false;
		}
		//是否为空格
		if(name.Replace(" ",string.Empty).Equals(string.Empty)){
			return false;
		}

		return true;
	}
	
	/// <summary>
	/// 定时回调函数
	/// </summary>
	public static AbstractAction timingCallBack(ActionProcessor processor,Transform anchor,float delayTime,string fireKey,TimingCallBackAction.CallBack callBack){
		AbstractAction action = null;
		List<ActionCollectionItem> actionList = processor.ActionList.Param;
		bool hasActionT = false;
		// An action registered in the processor with the same fireKey is reused, so repeated calls
		// share one timer object.
		foreach(ActionCollectionItem item in actionList){
			if(item.Action.fireKey.Equals(fireKey)){
				hasActionT = true;
				action = item.Action;
				break;
			}
		}
		if(!hasActionT){
			// Otherwise a TimingCallBackAction prefab from the Global bundle is created under
			// anchor, named after fireKey and added to the processor's list before the event is
			// sent.
			UnityEngine.Object go = ResourceManager.Instance.loadFromBundle("Global","TimingCallBackAction");
			GameObject tempEve = (UnityEngine.Object.Instantiate(go)) as GameObject;	
			initGameObject(tempEve,anchor,fireKey);
			ActionCollectionItem item = new ActionCollectionItem();
			item.Action = tempEve.GetComponent<AbstractAction>();
			item.Action.fireKey = fireKey;
			actionList.Add(item);

			action = item.Action;
		}
			// The event carries the delay and the callback and is named fireKey, the same key the
			// action was registered under.
			GameEvent e = createGameEvent(fireKey);
			e.Param.Add("delay",delayTime);
			e.Param.Add("callBack",callBack);
		EventManager.Instance.pushEvent(e,processor.gameObject);
		return action;
	}
	/// <summary>
	/// 得到背包里面的东西
	/// </summary>
	public static long getItemNumInBag(string refId){
		//背包中的道具数目
		if(refId.StartsWith("prop")){
			// Each prefix selects one inventory list in Variables, and the first entry with the
			// same RefId gives the count. Unknown ids and items not held return 0.
			IList props = FennoDexApplication.Instance.Variables["PropList"] as IList;
			foreach(DProp prop in props){
				if(prop.RefId.Equals(refId)){
					return prop.PropNum;
				}
			}
		//背包中宝石的数目
		}else if(refId.StartsWith("gem")){	
			IList gems = FennoDexApplication.Instance.Variables["GemList"] as IList;
			foreach(DGem gem in gems){
				if(gem.RefId.Equals(refId)){
					return gem.GemNum;
				}
			}
		//背包中的药材数目
		}else if(refId.StartsWith("medica")){
			IList medicas = FennoDexApplication.Instance.Variables["MedicaList"] as IList;
			foreach(DMedica medica in medicas){
				if(medica.RefId.Equals(refId)){
					return medica.MedicaNum;
				}
			}
		//背包中的食物数目
		}else if(refId.StartsWith("food")){
			IList foods = FennoDexApplication.Instance.Variables["FoodList"] as IList;
			foreach(DFood food in foods){
				if(food.RefId.Equals(refId)){
					return food.FoodNum;
				}
			}
		//背包中的碎片数目
		}else if(refId.StartsWith("c-")){
			// For chip ids the text after the first dash decides hero or equipment chips, e.g.
			// "c-hero…" gives data[1] starting with "hero". Chip RefIds are compared with the full
			// id, "c-" included.
			string[] data = refId.Split('-');
			IList chips = null;
			//英雄碎片
			if (data[1].StartsWith("hero")) {
				chips = FennoDexApplication.Instance.Variables["HeroChipList"] as IList;
			}
			//装备碎片
			else if (data[1].StartsWith("equip")) {
				chips = FennoDexApplication.Instance.Variables["EquipChipList"] as IList;
			}

				foreach(DChip chip in chips){
					if(chip.RefId.Equals(refId)){
						return chip.ChipNum;
					}
				}
		//背包中的金币
		}else if(refId.StartsWith("r0")){
			DPlayerProfile player = FennoDexApplication.Instance.Variables["DPlayerProfile"] as DPlayerProfile;
			// Gold and diamonds are read from the player's resource array at indexes 0 and 1.
			return player.CurRes[0];
		//背包中的钻石
		}else if(refId.StartsWith("r1")){
			DPlayerProfile player = FennoDexApplication.Instance.Variables["DPlayerProfile"] as DPlayerProfile;
			return player.CurRes[1];
		}
		return 0;
	}
	
	public static string colorToString(UnityEngine.Color color){
		// Each 0–1 channel is scaled by 255, truncated and written as two-digit uppercase hex;
		// alpha is dropped. Example: (1, 0.5, 0) gives "FF7F00".
		string red = ((int)(color.r * 255)).ToString("X");
		if(red.Length == 1){
			red = "0" + red;
		}

		string green =((int)(color.g * 255)).ToString("X");
		if(green.Length==1){
			green = "0" + green;
		}
		
		string blue = ((int)(color.b * 255)).ToString("X");
		if(blue.Length==1){
			blue = "0" + blue;
		}
		
		return red + green + blue;
	}

	// 文字合法检测
	public static string stringtLegality(string content){
		// Every configured keyword is replaced by stars of the same length, e.g. "abc" becomes
		// "***". Later keywords are matched against the already masked text.
		string[] wordList = FennoDexApplication.Instance.Config["keyword"] as string[];
		foreach(string word in wordList){
			if(content.Contains(word)){
				int wordLength = word.Length;
				string stars = string.Empty;
				for(int i = 0;i < wordLength;i++){
					stars += "*";
				}
				content = content.Replace(word,stars);
			}
		}
		return content;
	}

	// 文字合法检测
	public static bool isStringtLegality(string content){
		// Returns true when the text contains any keyword, so true means the text is rejected. It
		// stops at the first hit and shows an error dialog; the masked text is not returned.
		bool result = false;
		string[] wordList = FennoDexApplication.Instance.Config["keyword"] as string[];
		foreach(string word in wordList){
			if(content.Contains(word)){
				int wordLength = word.Length;
				string stars = string.Empty;
				for(int i = 0;i < wordLength;i++){
					stars += "*";
				}
				content = content.Replace(word,stars);
				result = true;
				break;
			}
		}
		if(result){
			UIManager.Instance.popErrorDlg("ui.word.invalid");
		}
		return result;
	}
	
	public static void updateSortTable(){
		List<DHero> belowHero = new List<DHero>();
		List<DHero> allHeroBag = new List<DHero>();
		List<DHero> allHero = new List<DHero>();
		List<DChip> allHeroChip = new List<DChip>();
		
		// The method needs HeroList, the hero specs, HeroBagList and HeroChipList. If any is
		// missing it sets the retry flag and leaves earlier results untouched.
		List<DHero> heroList = FennoDexApplication.Instance.Variables["HeroList"] as List<DHero>;
		if(heroList == null){
			needUpdateSortTable = true;
			return;
		}

		ICollection<object> specList = FennoDexApplication.getAllSpecItem<IHero>();
		if(specList == null){
			needUpdateSortTable = true;
			return;
		}
		List<DHero> bagList = FennoDexApplication.Instance.Variables["HeroBagList"] as List<DHero>;
		if(bagList == null){
			needUpdateSortTable = true;
			return;
		}
		allHeroChip = FennoDexApplication.Instance.Variables["HeroChipList"] as List<DChip>;		
		if(allHeroChip == null){
			needUpdateSortTable = true;
			return;
		}
		allHeroBag.AddRange(heroList);
		allHeroBag.AddRange(bagList);
		// bagList is the same object held in Variables["HeroBagList"], so this sort by descending
		// quality reorders the shared list. The chip list is likewise sorted in place, in
		// ascending order.
		bagList.Sort((DHero l,DHero r)=>{
			IHero lHero = FennoDexApplication.getSpecItem<IHero>(l.RefId);
			IHero rHero = FennoDexApplication.getSpecItem<IHero>(r.RefId);
			
			return rHero.Quality.CompareTo(lHero.Quality);
		});
		allHeroBag.Sort((DHero l,DHero r)=>{
			IHero lHero = FennoDexApplication.getSpecItem<IHero>(l.RefId);
			IHero rHero = FennoDexApplication.getSpecItem<IHero>(r.RefId);
			
			return lHero.Quality.CompareTo(rHero.Quality);
		});
		allHeroChip.Sort((DChip l,DChip r)=>{
			// Chip RefIds are resolved directly as hero spec ids for the quality comparison.
			IHero lHero = FennoDexApplication.getSpecItem<IHero>(l.RefId);
			IHero rHero = FennoDexApplication.getSpecItem<IHero>(r.RefId);
			return lHero.Quality.CompareTo(rHero.Quality);
		});
		
		List<DDungeon> dungeonList = FennoDexApplication.Instance.Variables["DungeonList"] as List<DDungeon>;		
		foreach(DHero hero in allHeroBag){
			IHero heroSpec = FennoDexApplication.getSpecItem<IHero>(hero.RefId);
			DDungeon dungone = LuaUtil.getValueWithIdFromList(dungeonList,"Id_I",hero.DungeonId) as DDungeon;
		}

		//把正在布阵的英雄排除
		foreach(DHero hero in bagList){
			IHero heroSpec = FennoDexApplication.getSpecItem<IHero>(hero.RefId);
			DDungeon dungone = LuaUtil.getValueWithIdFromList(dungeonList,"Id_I",hero.DungeonId) as DDungeon;

			// Heroes with no dungeon, or whose dungeon has FightState 0, go into allHero; heroes
			// in any other fight state are left out.
			if(dungone == null){
				allHero.Add(hero);
			}else{
				if(dungone.FightState == 0){
					allHero.Add(hero);
				}
			}
				// belowHero also requires level 1 and quality 1 or 2, with the same dungeon rule.
				if(hero.Level == 1){
				if(heroSpec.Quality == 1 || heroSpec.Quality == 2){
					if(dungone == null){
						belowHero.Add(hero);
					}else{
						if(dungone.FightState == 0){
								belowHero.Add(hero);
						}
					}
				}
			}
		}

		// Results are upserted under three keys, and only after that is the retry flag cleared.
		setValueWithStringKeyToDictionary(FennoDexApplication.Instance.Variables,"HeroBlueAndPurpleListSortLimitLv",belowHero);
		setValueWithStringKeyToDictionary(FennoDexApplication.Instance.Variables,"HeroBlueAndPurpleListSort",allHero);
		setValueWithStringKeyToDictionary(FennoDexApplication.Instance.Variables,"HeroChipBlueAndPurpleListSort",allHeroChip);
		needUpdateSortTable = false;
	}

	/// <summary>
	/// 任务领取奖励面板
	/// </summary>
	public static void collectAward(string[] collectList,int type = 1){
		GameEvent tempGame = createGameEvent("Game.PopUI");
		// Type 1 opens the first award panel; any other value opens the "-2" variant.
		if(type==1){
			tempGame.Param.Add("uiName","UICommonHuoDe");
		}else{
			tempGame.Param.Add("uiName","UICommonHuoDe-2");
		}
		tempGame.Param.Add("bundleName","Global");
		Dictionary<string,object> param = new Dictionary<string, object>();
		param.Add("collectList",collectList);
		tempGame.Param.Add("param",param);
		EventManager.Instance.pushEvent(tempGame,FennoDexApplication.Instance.gameObject);
	}

	/// <summary>
	/// 获取一个毫秒格式下时间，时间戳
	/// </summary>
	public static DateTime GetTime(this long timeStamp)
	{
		// The new DateTime has Unspecified kind, which ToLocalTime treats as UTC, so the
		// millisecond timestamp is read as UTC and shown in local time.
		DateTime dt = new DateTime(1970, 1, 1).AddMilliseconds(timeStamp);
		
		return dt.ToLocalTime();
	}

	/// <summary>
	/// 得到装备背包里面的某种类型装备
	/// </summary>
	public static List<DEquip> getEquipBagSortList(List<DEquip> equipList,string sortType){
		List<DEquip> result = new  List<DEquip>();
		for (int i = 0; i < equipList.Count; i++){
			IEquip leftSpec  = FennoDexApplication.getSpecItem<IEquip>(equipList[i].RefId);
			if (leftSpec == null){
				continue;
			}
			// Equipment type is matched as text, e.g. Type 3 matches "3". Items without a spec are
			// skipped, and input order is kept.
			if (leftSpec.Type.ToString() == sortType){
				result.Add(equipList[i]);}
		}
		return result;
	}

	/// <summary>
	/// 得到怪物活动时间
	/// </summary>
	public static int monsterTimeLimit(IMonster monsterSpec){


		if(!FennoDexApplication.Instance.Variables.ContainsKey("DGuildMember"))
			return monsterSpec.TimeLimit;
		DGuildMember guildMembers = FennoDexApplication.Instance.Variables["DGuildMember"] as DGuildMember;
		// A null, empty or literal "null" guild id, or no loaded DGuild, counts as "no guild" and
		// returns the base limit.
		if(guildMembers.GuildId==null || guildMembers.GuildId==string.Empty || guildMembers.GuildId == "null" || !FennoDexApplication.Instance.Variables.ContainsKey("DGuild"))
		   return monsterSpec.TimeLimit;
		IGuild guildSpec = FennoDexApplication.getSpecItem<IGuild>("1");

		DGuild guilds = FennoDexApplication.Instance.Variables["DGuild"] as DGuild;
		// The tech row is (level − 1) / GuildTechnologhUpTimes + 1 with integer division. Example:
		// level 7 with UpTimes 3 reads row "3"; level 1 reads row "1".
		ITechnology techSpec = FennoDexApplication.getSpecItem<ITechnology>(((guilds.SkillLvList[0]-1)/guildSpec.GuildTechnologhUpTimes+1).ToString());
		//怪物的活动时间
		int result = monsterSpec.TimeLimit + int.Parse(techSpec.TechnologyList[0]);
		return result;
	}

	//公会升级科技得到富裕度
	public static float downUptechRes(){
		DGuildMember guildMembers = FennoDexApplication.Instance.Variables["DGuildMember"] as DGuildMember;
		
		if(guildMembers.GuildId==null || guildMembers.GuildId==string.Empty || guildMembers.GuildId == "null" || !FennoDexApplication.Instance.Variables.ContainsKey("DGuild"))
			return 0;
		IGuild guildSpec = FennoDexApplication.getSpecItem<IGuild>("1");
		
		DGuild guilds = FennoDexApplication.Instance.Variables["DGuild"] as DGuild;
		// Same row rule as above, using tech slot 5, parsed as a float with invariant culture; no
		// guild yields 0.
		ITechnology techSpec = FennoDexApplication.getSpecItem<ITechnology>(((guilds.SkillLvList[5]-1)/guildSpec.GuildTechnologhUpTimes+1).ToString());

		float result = float.Parse(techSpec.TechnologyList[5], CultureInfo.InvariantCulture);
		return result;
	}

	//公会允许最大公会人数
	public static int guildMaxMemberNum(DGuild guild){
		IGuild guildSpec = FennoDexApplication.getSpecItem<IGuild>("1");
		
		// Tech slot 3 raises the guild's member cap, using the same row rule.
		ITechnology guildTech = FennoDexApplication.getSpecItem<ITechnology>(((guild.SkillLvList[3]-1)/guildSpec.GuildTechnologhUpTimes+1).ToString());

		int result = guild.MaxMemberNum + int.Parse(guildTech.TechnologyList[3]);
		return result;
	}
	//获取当前位置的值
	public static int getFlag(int index,int value){
		// index is 1-based from the lowest bit. Example: value 6 (binary 110) gives 1 for index 2
		// and 0 for index 1.
		return (value >> (index-1)) & 1;
	}
	//获取当前位置的值
	public static int uiContrl(int index,List<int> value){
		if(value==null)
			return 0;
		// index is 1-based here too; a null list reads as 0.
		return value[index-1];
	}

	/// <summary>
	/// 创建一个英雄
	/// </summary>
	public static DHero createHero(string refId){
		
		DHero newHero = new DHero();
		newHero.Id_I 					= string.Empty;			//英雄实例编号
		newHero.OwnerId_K				= string.Empty;			//英雄所属的Kingdom编号
		newHero.CurExp					= 0;					//当前经验值
		newHero.DungeonId				= string.Empty;			//所属的副本
		newHero.Equip 					= new List<DEquip>();	//穿戴的装备数据
		newHero.Mark 					= 1;					//Mark
		newHero.RefId 					= refId;				//关联的实例编号
		
		newHero.Level 					= 1;					//英雄等级
		newHero.HomeId					= string.Empty;
		newHero.BuildingBuff			= 0;
		newHero.AwakenSkillOpenLv		= new List<int>();
		newHero.ActiveSkillLv			= 1;					//主动技能等级
		newHero.PassiveSkillLv			= 1;					//被动技能等级

		newHero.TiredState = false;
		newHero.Materials = new Dictionary<string,long>();
		newHero.RemainHpPercent = 1;//生命百分比
		newHero.RemainMpPercent = 1;//怒气百分比
		
		// Buff lists are sized from the spec and filled with zeros so that later stat code can
		// index them in step with the spec arrays.
		IHero heroInfo = FennoDexApplication.getSpecItem<IHero>(newHero.RefId);
		
		List<int> elementBuff = new List<int>();
		for(int i=0;i<heroInfo.ElementProperty.Length;i++){
			elementBuff.Add(0);
		}
		newHero.ElementBuff				= elementBuff;			//元素属性的Buff增量
		
		List<double> extendBuff = new List<double>();
		for(int i=0;i<heroInfo.ExtendProperty.Length;i++){
			extendBuff.Add(0);
		}
		newHero.ExtendBuff				= extendBuff;			//进阶属性的Buff增量
		
		string[] equipSpec = heroInfo.Equip;
		List<DEquip> tempEquipList	= new List<DEquip>();		//穿戴的装备数据
		List<double> battleBuff = new List<double>();
		//装备数据
		foreach(string equipId in equipSpec){
			// Spec equipment slots that are empty or hold the text "null" are skipped. Each
			// equipped item gets Id_I "1", level 0, quality 0 and star 0.
			if(!equipId.Equals(string.Empty)&&!equipId.Equals("null")){
				DEquip newEquip 	= new DEquip();
				
				newEquip.Id_I		= "1";					//装备编号
				newEquip.Level		= 0;					//装备等级
				newEquip.RefId		= equipId;				//关联spec编号
				
				newEquip.OwnerId_K	= string.Empty;			//角色装备的战术角色编号
				newEquip.HeroId		= string.Empty; 	    //装备的所属英雄
				
				IEquip equipInfo =  FennoDexApplication.getSpecItem<IEquip>(equipId);
				
				newEquip.EquipType 	= equipInfo.EquipType;	//装备类型
				
				newEquip.Quality 	= 0;					//装备品质
				newEquip.Star		= 0;					//装备星级
				
				newEquip.HeroId		= string.Empty;			//角色装备的战术角色编号
				tempEquipList.Add(newEquip);
			}
		}
		
		//战斗属性Buff
		for(int i=0;i<heroInfo.BattleProperty.Length;i++){
			battleBuff.Add(0);
		}
		newHero.BattleBuff				= battleBuff;	
		
		newHero.Equip 					= tempEquipList;		//穿戴的装备数据
		newHero.Star					= heroInfo.Star;		//英雄星级
		
		//战力计算
		int fightForce = fightingCapacity(newHero);
		
		newHero.FightForce 				= fightForce;			//英雄战斗力
		
		newHero.StarUpStep				= 0;					//英雄星级升级的阶段
		newHero.StoneSetted 		= false;				//英雄宝石的默认开放
		return newHero;
	}

	//战力计算
	public static int fightingCapacity(DHero hero){
		DGlobalProfile dGlobalProfile = FennoDexApplication.Instance.Variables["DGlobalProfile"] as DGlobalProfile;
		IHero heroInfo = FennoDexApplication.getSpecItem<IHero>(hero.RefId);
		
		double warriorParam,ningjuParam,zhuanshuParam;
		warriorParam = 1.35;
		ningjuParam = 1.5;
		zhuanshuParam = 1.15;
		double jobParam;
		// Job 1 uses 1.35, job 2 uses 1.5, and every other job uses 1.15.
		if(heroInfo.Job == 1){
			jobParam = warriorParam;
		}else if(heroInfo.Job == 2){
			jobParam = ningjuParam;
		}else{
			jobParam = zhuanshuParam;
		}
		
		int equipNum = hero.Equip.Count;
		double equipNumRatio = 1 + equipNum * 0.05;
		
		double quality = Math.Pow(1.4,heroInfo.Quality);
		double level = 1 + hero.Level * 0.05;
		double star = 1 + 0.08 * (hero.QhLevel*5 + hero.Star);
		double skillLv = 1 + (hero.ActiveSkillLv + hero.PassiveSkillLv) * 0.01;
		
		// Hero power is 70 × job × (1 + 0.05·equips) × 1.4^quality × (1 + 0.05·level) × (1 +
		// 0.08·(5·QhLevel + Star)) × (1 + 0.01·skill levels). Example: job 1, no equips, quality
		// 2, level 1, star 3, skills 1+1 gives about 245.98.
		double heroZhanli = 70f * jobParam * equipNumRatio * quality * level * star * skillLv;
		
		double equipZhanli = 0f;
		foreach(DEquip equip in hero.Equip){
			double equipQuality = Math.Pow(2f,equip.Quality);
			// Each item adds 50 × 2^quality × (1 + 0.05·((quality − 1)·EquipQualityLimit + level))
			// × 1.2^star. A Suit value of 1 then raises the equipment total by 20 percent.
			double equipLv = 1+((equip.Quality-1) * dGlobalProfile.EquipQualityLimit + equip.Level) * 0.05;
			double equipStar = Math.Pow(1.2,equip.Star);
			equipZhanli = 50 * equipQuality * equipLv * equipStar + equipZhanli;
		}
		if(hero.Suit == 1){
			equipZhanli = equipZhanli * 1.2;
		}
		// The int cast truncates, so the 245.98 example above reports 245.
		return (int)(equipZhanli+heroZhanli);
	}

	/// <summary>
	/// 计算get守护神当前的整体属性
	/// </summary>
	public static int[] guardianProperty(DGuardian dGuardian,DGuild gd){
		// The level row key joins evolution level and level with an underscore, e.g. "2_15".
		IGuardianExp guardianExp = FennoDexApplication.getSpecItem<IGuardianExp>(dGuardian.EvoLevel + "_" + dGuardian.Level);
		int[] tempLevelProperty = guardianExp.BaseProperty;
		List<double> tempCommonProperty = dGuardian.CommonCultivateProperty;
		List<double> tempDiamondProperty = dGuardian.DiamondCultivateProperty;
		int[] result = new int[dGuardian.CommonCultivateProperty.Count];
		for(int i = 0;i<tempLevelProperty.Length;i++){
			// Base, common cultivation and diamond cultivation are summed and then scaled by 1 +
			// the guild tech gain in slot 6. The int cast truncates each slot.
			float singleResult = (float)(tempLevelProperty[i]+tempCommonProperty[i]+tempDiamondProperty[i])*(1+Gain(6,gd));
			result[i] = (int)singleResult;
		}
		return result;
	}

	/// <summary>
	/// 计算get守护神当前的整体属性
	/// </summary>
	public static float[] guardianPropertyFlot(DGuardian dGuardian,DGuild gd){
		IGuardianExp guardianExp = FennoDexApplication.getSpecItem<IGuardianExp>(dGuardian.EvoLevel + "_" + dGuardian.Level);
		int[] tempLevelProperty = guardianExp.BaseProperty;
		List<double> tempCommonProperty = dGuardian.CommonCultivateProperty;
		List<double> tempDiamondProperty = dGuardian.DiamondCultivateProperty;
		float[] result = new float[dGuardian.CommonCultivateProperty.Count];
		for(int i = 0;i<tempLevelProperty.Length;i++){
			// Same sum as guardianProperty, kept as float without truncation.
			float singleResult = (float)(tempLevelProperty[i]+tempCommonProperty[i]+tempDiamondProperty[i])*(1+Gain(6,gd));
			result[i] = singleResult;
		}
		return result;
	}
	//得到公会科技含义
	public static float Gain(int type,DGuild gd){
		DGuildMember guildMembers = FennoDexApplication.Instance.Variables["DGuildMember"] as DGuildMember;
		IGuild guildSpec = FennoDexApplication.getSpecItem<IGuild>("1");
		//如果没有公会
		if(guildMembers.GuildId.Equals(string.Empty) || (gd.SkillLvList[type]-1)/guildSpec.GuildTechnologhUpTimes == 0 ){
			return 0;
		}
		ITechnology techSpec = FennoDexApplication.getSpecItem<ITechnology>(((gd.SkillLvList[type]-1)/guildSpec.GuildTechnologhUpTimes+1).ToString());
		return float.Parse(techSpec.TechnologyList[type], CultureInfo.InvariantCulture);
	}

	/// <summary>
	/// 得到当前野蛮部落的等级
	/// </summary>
	public static IFoodWildLevel getNowFoodWildLevel(){
		DFoodCity dFoodCity = FennoDexApplication.Instance.Variables["DFoodCity"] as DFoodCity;
		IFoodWildLevel wildLevel = FennoDexApplication.getSpecItem<IFoodWildLevel>(dFoodCity.WildLevel);
		return wildLevel;
	}

	/// <summary>
	/// 根据名字查找Iconstant
	/// </summary>
	public static float getIconstValue(string name){
		float value = 0;
		// Constants are keyed "constant-" + name; a missing row gives 0.
		IConstant constantSpec = FennoDexApplication.getSpecItem<IConstant>("constant-"+name);
		if(constantSpec!=null){
			value = constantSpec.Value;
		}
		return value;
	}

	/// <summary>
	/// 羁绊属性加成
	/// </summary>
	public static float[] fetterBattlePreperty(DHero hero,IHero heroInfo){
		// Fetter bonuses come from the kingdom currently viewed. A hero owned by another kingdom
		// is resolved through EnemyKingList, and if it cannot be found a zero array sized to
		// BattleProperty is returned.
		bool isFriendHome = (bool)FennoDexApplication.Instance.Variables["isFriendHome"];
		DKingdom fromKing = HomeController.getKingdom(isFriendHome);
		if(hero.OwnerId_K != fromKing.Id_I){
			if(FennoDexApplication.Instance.Variables.ContainsKey("EnemyKingList")){
				List<DKingdom> enemyKingList = FennoDexApplication.Instance.Variables["EnemyKingList"] as List<DKingdom>;
				fromKing = LuaUtil.getValueWithIdFromList(enemyKingList,"Id_I",hero.OwnerId_K) as DKingdom;
				if(fromKing == null){
					return new float[heroInfo.BattleProperty.Length];
				}
			}else{
				return new float[heroInfo.BattleProperty.Length];
			}
		}
		
		float[] resultFetterAdd = new float[heroInfo.BattleProperty.Length];
		for(int i = 0;i<heroInfo.Fetters.Length;i++){
			IHeroFetter tempFetter = FennoDexApplication.getSpecItem<IHeroFetter>(heroInfo.Fetters[i]);
			if(tempFetter == null || fromKing.FetterHave == null){
				continue;
			}
			// A fetter counts only when the kingdom's comma-separated FetterHave entry has exactly
			// as many heroes as the fetter requires. Its per-slot HeroPropertyAdd values are then
			// summed.
			if(fromKing.FetterHave.ContainsKey(tempFetter.Id) && fromKing.FetterHave[tempFetter.Id].Split(',').Length == UIHeroController.getFetterHeroNum(tempFetter)){
				for(int j = 0;j<tempFetter.HeroPropertyAdd.Length;j++){
					resultFetterAdd[j] += tempFetter.HeroPropertyAdd[j];
				}
			}	
		}
		return resultFetterAdd;
	}

	/// <summary>
	/// 羁绊属性加成
	/// </summary>
	public static float[] fetterElementBattlePreperty(DHero hero,IHero heroInfo){
		// Same kingdom resolution as fetterBattlePreperty, but sized to ElementProperty and
		// summing HeroAttributeAdd.
		bool isFriendHome = (bool)FennoDexApplication.Instance.Variables["isFriendHome"];
		DKingdom fromKing = HomeController.getKingdom(isFriendHome);
		if(hero.OwnerId_K != fromKing.Id_I){
			if(FennoDexApplication.Instance.Variables.ContainsKey("EnemyKingList")){
				List<DKingdom> enemyKingList = FennoDexApplication.Instance.Variables["EnemyKingList"] as List<DKingdom>;
				fromKing = LuaUtil.getValueWithIdFromList(enemyKingList,"Id_I",hero.OwnerId_K) as DKingdom;
				if(fromKing == null){
					return new float[heroInfo.ElementProperty.Length];
				}
			}else{
				return new float[heroInfo.ElementProperty.Length];
			}
		}
		
		float[] resultFetterAdd = new float[heroInfo.ElementProperty.Length];
		for(int i = 0;i<heroInfo.Fetters.Length;i++){
			IHeroFetter tempFetter = FennoDexApplication.getSpecItem<IHeroFetter>(heroInfo.Fetters[i]);
			if(tempFetter == null || fromKing.FetterHave == null){
				continue;
			}
			if(fromKing.FetterHave.ContainsKey(tempFetter.Id) && fromKing.FetterHave[tempFetter.Id].Split(',').Length == UIHeroController.getFetterHeroNum(tempFetter)){
				for(int j = 0;j<tempFetter.HeroAttributeAdd.Length;j++){
					resultFetterAdd[j] += tempFetter.HeroAttributeAdd[j];
				}
			}	
		}
		return resultFetterAdd;
	}

	/// <summary>
	/// 战力的变化比
	/// </summary>
	/// 
	public static int changeProperty(float property){
		// Rounds down to a display step after truncating: below 10 unchanged, 10–999 to tens, 1000
		// and above to hundreds. Example: 7.5 → 7, 57.9 → 50, 1234.7 → 1200.
		int propertyKeep = (int)property;
		if(property < 1000){
			if(property< 10){
				propertyKeep = propertyKeep;
			}else{
				propertyKeep = propertyKeep / 10 * 10;
			}
		}else{
			propertyKeep = propertyKeep/100*100;
		}
		return propertyKeep;
	}

	/// <summary>
	///  得到称号对英雄的加成
	/// </summary>
	public static float[] getTitleHeroPreperty(DHero hero,string type){
		// The title is taken from the viewed kingdom, or from EnemyKingList for heroes it does not
		// own.
		bool isFriendHome = (bool)FennoDexApplication.Instance.Variables["isFriendHome"];
		DKingdom king = HomeController.getKingdom(isFriendHome);
		if(hero.OwnerId_K != king.Id_I){
			if(FennoDexApplication.Instance.Variables.ContainsKey("EnemyKingList")){
				List<DKingdom> enemyKingList = FennoDexApplication.Instance.Variables["EnemyKingList"] as List<DKingdom>;
				king = LuaUtil.getValueWithIdFromList(enemyKingList,"Id_I",hero.OwnerId_K) as DKingdom;
				if(king == null){
					return new float[7];
				}
			}else{
				return new float[7];
			}
		}
		
		// type selects which title array is returned. An unresolved kingdom, a missing title or an
		// unknown type yields seven zeros.
		if(king.CurTitle != null && king.CurTitle!=string.Empty){
			IKingTitle titleSpec =  FennoDexApplication.getSpecItem<IKingTitle>(king.CurTitle);
			if(type == "BattleProperty"){
				return titleSpec.GiftProperty;
			}else if(type == "ElementProperty"){
				return titleSpec.ElementProperty;
			}else if(type == "ExtendProperty"){
				return titleSpec.GiftExtend;
			}
		}
		return new float[7];
	}

	/// <summary>
	/// 获取赛季国王整体战斗力
	/// </summary>
	public static float[] getKingSeasonBattleProperty(DKingdom dk){
		// Six slots: slots 0 and 1 take the team's best value scaled by a season coefficient, slot
		// 2 sums the whole team's values, and the kingdom's buffs are added to each slot
		// afterwards.
		float[] result = new float[6];
		List<float[]> team = new List<float[]>();

		IKingdomSeason kingdomSeasonSpec =  FennoDexApplication.getSpecItem<IKingdomSeason>("1");
		float[] kingSeason = kingdomSeasonSpec.KingPropertyCoefficient;
		float[] kingTitle = K0Util.getTitleKingProperty(dk);
		float[] kingSkill = K0Util.getKingSuitKingProperty(dk);
		//每个英雄属性
		if(dk.SeasonTeamList!=null){
			foreach(DHero season in dk.SeasonTeamList){
				//英雄战斗属性
				float[] battleProperty = getBattleAttributeWithKing(season,"");
				//记录英雄属性
				team.Add(battleProperty);
				//获得血量
				result[2] += battleProperty[2]*kingSeason[2];
			}
		}

		// With no season heroes only the kingdom buffs are scaled and returned, again by 1 + king
		// suit + title.
		if(team.Count==0){
			for(int i = 0;i<dk.BuffList.Count;i++){
				result[i] = (result[i]+(float)dk.BuffList[i])*(1+kingSkill[i]+kingTitle[i]);
			}
			return result;
		}
		// Sorting in descending order puts the highest slot-0 value first. Example: heroes with
		// 100 and 150 give 150 × coefficient[0].
		team.Sort((left,right)=>{
			float leftValue = left[0];
			float rightValue = right[0];
			return rightValue.CompareTo(leftValue);
		});
		//第一个物攻最高
		result[0] = team[0][0]*kingSeason[0];
		team.Sort((left,right)=>{
			float leftValue = left[1];
			float rightValue = right[1];
			return rightValue.CompareTo(leftValue);
		});

		result[1] = team[0][1]*kingSeason[1];
		
		if(dk!=null&&dk.BuffList!=null){
			// Each buff slot is added to the hero-derived value, then scaled by 1 + king suit +
			// title for that slot.
			for(int i = 0;i<dk.BuffList.Count;i++){
				result[i] = (result[i]+(float)dk.BuffList[i])*(1+kingSkill[i]+kingTitle[i]);
			}
		}	
		return result;
	}
}
}
