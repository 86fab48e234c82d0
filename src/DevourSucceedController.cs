/*
 * Fills the devour-success screen from two hero records passed in transData. The "heroData1"
 * record drives the 3D avatar, and the "resHeroData1" record drives the level, the experience bar
 * and the attribute labels. Start instantiates the avatar from avatorPrefab under avatorAnchor and
 * points it at viewCamera. It then takes the experience fraction from the IHeroExp spec row for
 * the hero's level, and the attribute differences from LuaUtil.getBattleAttribute run on both
 * records.
 */
using FennoDex.Controller;
using UnityEngine;
using System.Collections.Generic;
using FennoDex.UI;
using FennoDex.Application;
using FennoDex.Util;

//------------------------------------------------------------
// 吞噬成功界面
//------------------------------------------------------------
public class DevourSucceedController : UIController
{

    //------------------------------------------------------------------
    // UI对象相关定义
    //------------------------------------------------------------------

    public Transform avatorAnchor;
    public GameObject avatorPrefab;
    public GameObject viewCamera;
    public UISlider expBar;
    public UILabel dengji;
    public UILabel expPresent;
    public UILabel liliang;
    public UILabel fangyu;
    public UILabel shengming;
    public UILabel moli;
    public UILabel uliliang;
    public UILabel ufangyu;
    public UILabel ushengming;
    public UILabel umoli;
    private GameObject avatorRole;
    public com.model.thrift.game.DHero heroData{get;set;}

    //------------------------------------------------------------------
    // 生命周期
    //------------------------------------------------------------------
    // Use this for initialization
    void Start()
    {
        initBackground();
        Dictionary<string, object> arr = new Dictionary<string, object>();
        // transData must be a Dictionary<string, object>; if it is not, the as cast gives null and
        // the TryGetValue calls below throw.
        arr = transData as Dictionary<string, object>;
        object obj;
        object obj2;
        arr.TryGetValue("heroData1", out obj);
        arr.TryGetValue("resHeroData1", out obj2);
        // A missing key leaves obj or obj2 null and the cast yields null, so firstData.Level or
        // heroCtrl.setData would then fail on null.
        com.model.thrift.game.DHero thirdData = obj as com.model.thrift.game.DHero;
        com.model.thrift.game.DHero firstData = obj2 as com.model.thrift.game.DHero;

        // The experience spec row is looked up by the hero level written as a string, e.g. level 5
        // gives key "5".
        com.model.bean.game.spec.IHeroExp IHeroExpStart = FennoDexApplication.getSpecItem<com.model.bean.game.spec.IHeroExp>(firstData.Level.ToString());
        avatorRole = Object.Instantiate(avatorPrefab) as GameObject;
        LuaUtil.initGameObject(avatorRole, avatorAnchor);
        UIHeroController heroCtrl = avatorRole.GetComponent<UIHeroController>();
        heroCtrl.refCameraTrans = viewCamera.transform;
        // The avatar shows the heroData1 record, while every label below is filled from
        // resHeroData1.
        heroCtrl.setData(thirdData);
        heroCtrl.setBaseAnimation("idle", 1.0F);
        heroCtrl.turnRight();
        dengji.text = firstData.Level.ToString();
        float firstExp = firstData.CurExp - IHeroExpStart.Exp2;
        // Example: CurExp 150, Exp2 200, Exp1 100 gives firstExp -50 and a bar value of 1 - 50/100
        // = 0.5.
        expBar.value = 1 - (Mathf.Abs(firstExp) / IHeroExpStart.Exp1);
        // The cast to int truncates, so a bar value of 0.999 shows "99%", not "100%".
        expPresent.text = ((int)(expBar.value * 100)).ToString()+"%";

        //对英雄属性加成的问题
        //黑洞吞噬前的属性
        com.model.bean.game.spec.IHero thirdHero = FennoDexApplication.getSpecItem<com.model.bean.game.spec.IHero>(firstData.RefId);
        List<double> heroBuffLiveThird = firstData.BattleBuff;

        float[] nowProperty = new float[thirdHero.BattleProperty.Length];
        // Indexes 0 to 3 of the returned array map in order to the liliang, fangyu, shengming and
        // moli labels.
        nowProperty = LuaUtil.getBattleAttribute(firstData);

        //吞噬之后的属性
        float[] newProperty = new float[thirdHero.BattleProperty.Length];
        newProperty = LuaUtil.getBattleAttribute(thirdData);

        //黑洞吞噬带来的增幅
        float liliang2 = nowProperty[0] - newProperty[0];
        float fangyu2 = nowProperty[1] - newProperty[1];
        float shengming2 = nowProperty[2] - newProperty[2];
        float moli2 = nowProperty[3] - newProperty[3];

        // The first four BattleBuff entries are added to the shown values, so that list needs at
        // least four items.
        liliang.text = (nowProperty[0] + heroBuffLiveThird[0]).ToString();
        fangyu.text = (nowProperty[1] + heroBuffLiveThird[1]).ToString();
        shengming.text = (nowProperty[2] + heroBuffLiveThird[2]).ToString();
        moli.text = (nowProperty[3] + heroBuffLiveThird[3]).ToString();

        // Each difference label ends with a closing parenthesis.
        uliliang.text = liliang2.ToString() + ")";
        ufangyu.text = fangyu2.ToString() + ")";
        ushengming.text = shengming2.ToString() + ")";
        umoli.text = moli2.ToString() + ")";
    }

}
