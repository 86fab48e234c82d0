/*
 * Builds the hero preview list for the summon screen. init receives a dictionary with the hero id
 * list and the name of the opening UI. For "UIPubHeroHunXia" it hides the four quality toggles and
 * shows every listed hero in one bar; otherwise it splits the heroes into four quality lists and
 * shows the quality-4 bar. setAnchorChild replaces the bar with the list for a chosen tab. Each
 * bar is a hengTiaoObj copy whose UIPubHeroSummonPreviewItemBarController receives the hero list,
 * a quality number and the click type.
 */
using System;
using System.Collections.Generic;

using FennoDex.Util;
using FennoDex.Scene;
using FennoDex.Application;
using LitJson;
using com.model.bean.game.spec;
using com.model.thrift.game;

public class UIPubHeroSummonPreviewController : UIController
{
    public List<String> heroList
    {
        get;
        set;
    }
    public UnityEngine.Transform anchor;
    public UnityEngine.Transform viewCamera;
    public UILabel odds;
    public UnityEngine.Object itemPrefab;
    public UnityEngine.GameObject hengTiaoObj;
    /// <summary>
    /// Holds the list currently shown by setAnchorChild. It refers to one of the four quality
    /// lists, not a copy.
    /// </summary>
    private List<IHero> qureHeroList = new List<IHero>();
    private List<IHero> orgList = new List<IHero>();
    private List<IHero> purList = new List<IHero>();
    private List<IHero> blueList = new List<IHero>();
    private List<IHero> greenList = new List<IHero>();
    private List<IHero> soulList = new List<IHero>();
    /// <summary>
    /// The "uiRootName" value from init, passed on to every bar.
    /// </summary>
    private string clickType;
    private int qualityHero = -1;
    public UnityEngine.Transform anchor1;
    public UnityEngine.Transform anchor2;
    public UnityEngine.Transform anchor3;
    public UnityEngine.GameObject toggle1;
    public UnityEngine.GameObject toggle2;
    public UnityEngine.GameObject toggle3;
    public UnityEngine.GameObject toggle4;
    /// <summary>
    /// Found in Start, so setAnchorChild relies on Start having run.
    /// </summary>
    private UIPanel scrollView;
    void Start()
    {
        scrollView = this.transform.FindChild("ScrollView").GetComponent<UIPanel>(); 
        initBackground();
    }
    public override void init(object param)
    {
        var pa = param as Dictionary<string, System.Object>;
        heroList = pa["previewList"] as List<string>;
        clickType = pa["uiRootName"] as string;
        // clickType must not be null here, so the dictionary needs a string "uiRootName".
        if (clickType.Equals("UIPubHeroHunXia"))
        {
            toggle1.gameObject.SetActive(false);
            toggle2.gameObject.SetActive(false);
            toggle3.gameObject.SetActive(false);
            toggle4.gameObject.SetActive(false);
            foreach (var p in heroList)
            {
                IHero hero = FennoDexApplication.getSpecItem<IHero>(p);
                // Each id goes through getSpecItem in list order, and soulList is appended to, not
                // cleared.
                soulList.Add(hero);
            }
            Dictionary<string, System.Object> map = new Dictionary<string, object>();
            UnityEngine.GameObject go1 = UnityEngine.Object.Instantiate(hengTiaoObj) as UnityEngine.GameObject;
            go1.initGameObject(anchor, "1");
            var contorller1 = go1.GetComponent<UIPubHeroSummonPreviewItemBarController>();
            contorller1.viewCamera = viewCamera;
            map.Add("clickType", clickType);
            map.Add("tempHeroList", soulList);
            // Quality 0 makes the bar look up the title key "ui.preview.quality.0".
            map.Add("quality", 0);
            contorller1.InitItem(map);
        }
        else {
            toggle1.gameObject.SetActive(true);
            toggle2.gameObject.SetActive(true);
            toggle3.gameObject.SetActive(true);
            toggle4.gameObject.SetActive(true);
            List<IHero> tempHeroList = new List<IHero>();
            Object datafile;
            Object datafile1;
            Object datafile2;
            Object datafile3;
            bool exist =FennoDexApplication.Instance.Variables.TryGetValue("HeroSpecOrgList",out datafile);
            bool exist1 = FennoDexApplication.Instance.Variables.TryGetValue("HeroSpecPurList", out datafile1);
            bool exist2 = FennoDexApplication.Instance.Variables.TryGetValue("HeroSpecBlueList", out datafile2);
            bool exist3 = FennoDexApplication.Instance.Variables.TryGetValue("HeroSpecGreenList", out datafile3);
            // The four lists are cached in the shared Variables, and all four keys must exist to
            // reuse them. A later init therefore keeps the first sorting even if previewList
            // differs.
            if (exist && exist1 && exist2 && exist3)
            {
                orgList = datafile as List<IHero>;
                purList = datafile1 as List<IHero>;
                blueList = datafile2 as List<IHero>;
                greenList = datafile3 as List<IHero>;
            }
            else
            {
                foreach (var p in heroList)
                {
                    IHero hero = FennoDexApplication.getSpecItem<IHero>(p);
                    // Quality 4 goes to orgList and so on down to quality 1 in greenList. Heroes
                    // of any other quality appear in no tab.
                    if (hero.Quality == 4)
                    {
                        orgList.Add(hero);
                    }
                    else if (hero.Quality == 3)
                    {
                        purList.Add(hero);
                    }
                    else if (hero.Quality == 2)
                    {
                        blueList.Add(hero);
                    }
                    else if (hero.Quality == 1)
                    {
                        greenList.Add(hero);
                    }
                }
                // The instance lists themselves are stored, so the cache and this controller share
                // the same list objects.
                LuaUtil.setValueWithStringKeyToDictionary(FennoDexApplication.Instance.Variables, "HeroSpecOrgList", orgList);
                LuaUtil.setValueWithStringKeyToDictionary(FennoDexApplication.Instance.Variables, "HeroSpecPurList", purList);
                LuaUtil.setValueWithStringKeyToDictionary(FennoDexApplication.Instance.Variables, "HeroSpecBlueList", blueList);
                LuaUtil.setValueWithStringKeyToDictionary(FennoDexApplication.Instance.Variables, "HeroSpecGreenList", greenList);
            }
            Dictionary<string, System.Object> map2 = new Dictionary<string, object>();
            UnityEngine.GameObject go = UnityEngine.Object.Instantiate(hengTiaoObj) as UnityEngine.GameObject;
            // The first bar is named "0", matching the tab index that setAnchorChild uses for
            // quality 4.
            go.initGameObject(anchor, "0");
            map2.Add("tempHeroList", orgList);
            map2.Add("quality", 4);
            var contorller = go.GetComponent<UIPubHeroSummonPreviewItemBarController>();
            contorller.viewCamera = viewCamera;
            map2.Add("clickType", clickType);
            contorller.InitItem(map2);
        }

    }
    public void setAnchorChild(int m)
    {
        // DestroyImmediate removes the child at once, so childCount falls on each pass. A deferred
        // Destroy would leave the count unchanged inside this loop.
        while (anchor.childCount != 0)
        {
            UnityEngine.Object.DestroyImmediate(anchor.GetChild(0).gameObject);
        }
        // Tab m maps 0 to quality 4, 1 to 3, 2 to 2 and 3 to 1. Any other m keeps the previous
        // list and quality.
        if (m == 0)
        {
            qureHeroList = orgList;
            qualityHero = 4;
        }
        else if (m == 1)
        {
            qureHeroList = purList;
            qualityHero = 3;
        }
        else if (m == 2)
        {
            qureHeroList = blueList;
            qualityHero = 2;
        }
        else if (m == 3)
        {
            qureHeroList = greenList;
            qualityHero = 1;
        }
        // Resets the scroll panel to its top before the new bar is added.
        scrollView.clipOffset = new UnityEngine.Vector2(0, -67);
        scrollView.transform.localPosition = UnityEngine.Vector3.zero;
        Dictionary<string, System.Object> map = new Dictionary<string, object>();
        UnityEngine.GameObject go = UnityEngine.Object.Instantiate(hengTiaoObj) as UnityEngine.GameObject;
        go.initGameObject(anchor,m.ToString());
        map.Add("tempHeroList", qureHeroList);
        map.Add("quality", qualityHero);
        var contorller = go.GetComponent<UIPubHeroSummonPreviewItemBarController>();
        contorller.viewCamera = viewCamera;
        map.Add("clickType", clickType);
        contorller.InitItem(map);
        // The bar was just named m.ToString(), so this finds and activates it.
        anchor.FindChild(m.ToString()).gameObject.SetActive(true);
    }
}
