/*
 * Fills one hero slot of an extraction result. setData looks up the hero's spec by RefId, then
 * sets the quality frame, the star row, the enhancement label, the name and the job icon, and
 * spawns a fresh copy of heroObj under anchor. The spawned object's UIHeroController gets the
 * camera transform and the hero data, then is turned right and set to idle. Start only draws the
 * background.
 */
using System;

using LitJson;

using com.model.thrift.game;
using com.model.bean.game.spec;

using FennoDex.Util;
using FennoDex.Application;

public class UIPubHeroExtractionItemController : UIController
{
    public UnityEngine.Transform starRoot;
    public UnityEngine.Transform effectAnchor;
    public DHero heroData
    {
        get;
        set;
    }
    public UILabel qhLv;
    public UISprite quilatyKuang;
    public UISprite jobSprite;
    public UnityEngine.Object heroObj;
    public UnityEngine.Transform anchor;
    public UnityEngine.GameObject kuang;
    public UILabel name;

    //初始化数据
    public void setData(DHero param, UnityEngine.Transform camera)
    {
        heroData = param;
        // heroData is still overwritten with null, but every widget keeps what the previous call
        // set.
        if (heroData == null) return;
        IHero heroSpecData = FennoDexApplication.getSpecItem<IHero>(heroData.RefId);
        if (heroSpecData != null)
        {
            int pinzhiLevel = heroSpecData.Quality;
            // Quality 3, for example, selects the sprite "pinzhik3-1".
            quilatyKuang.spriteName = "pinzhik" + pinzhiLevel.ToString() + "-1";
            if (anchor.childCount != 0)
            {
                UnityEngine.Object.Destroy(anchor.GetChild(0).gameObject);
            }
            UnityEngine.GameObject go = UnityEngine.Object.Instantiate(heroObj) as UnityEngine.GameObject;
            go.initGameObject(anchor);
            // starRoot needs at least five children. A Star of 3 turns on the first three and
            // turns off the last two.
            for (int i = 1; i <= 5; i++)
            {
                if (i <= heroSpecData.Star)
                    starRoot.GetChild(i - 1).gameObject.SetActive(true);
                else
                    starRoot.GetChild(i - 1).gameObject.SetActive(false);
            }
            // An enhancement level of 0 shows no text, and 2 shows "+2".
            if (heroData.QhLevel != 0)
            {
                qhLv.text = "+" + heroData.QhLevel.ToString();
            }
            else
                qhLv.text = string.Empty;
            JsonData uiString = FennoDexApplication.Instance.Config["string"] as JsonData;
            name.text = JsonUtil.getString("ui.hero.name." + heroSpecData.Id);
            // A Job outside 1 to 3 leaves the icon set by an earlier call.
            if (heroSpecData.Job == 1)
            {
                jobSprite.spriteName = "zhanshi1";
            }
            else if (heroSpecData.Job == 2)
            {
                jobSprite.spriteName = "fashi1";
            }
            else if (heroSpecData.Job == 3)
            {
                jobSprite.spriteName = "mushi1";
            }

            UIHeroController uiHero = go.GetComponent<UIHeroController>();
            uiHero.refCameraTrans = camera;
            uiHero.setData(heroData);
            uiHero.turnRight();
            uiHero.setBaseAnimation("idle");
        }
    }

    void Start()
    {
        initBackground();
    }
}
