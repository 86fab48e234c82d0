/*
 * Drives the right arrow of the hero info panel, stepping to the next hero in the panel's show
 * list. Start binds to the UIHeroInfoController on uiRoot and hides the arrow when the current
 * hero is the last entry or the panel is read-only. Each click destroys the current avatar and
 * advances the index by one. It swaps in a fresher stored copy of the hero when that copy's Mark
 * is higher, then calls switchHeroPrepare and init with the new parameters.
 */
using com.model.thrift.game;
using FennoDex.Application;
using FennoDex.Delegate;
using FennoDex.Util;
using System;
using System.Collections.Generic;
using UnityEngine;
public class HeroInfoRightDelegate : UIDelegate
{
    public GameObject uiRoot;
    public GameObject rightButton;
    public GameObject leftButton;
    private UIHeroInfoController ctrlRoot;
    private int index;
    private string reason;
    /// <summary>
    /// After Start, this refers to the controller's showList itself, so entry swaps made on click
    /// are visible to the controller.
    /// </summary>
    private List<DHero> tempHeroList = new List<DHero>();
    private void Start()
    {
        this.ctrlRoot = this.uiRoot.GetComponent<UIHeroInfoController>();
        this.index = this.ctrlRoot.heroIndex;
        this.reason = this.ctrlRoot.reason;
        this.tempHeroList = this.ctrlRoot.showList;
        if (this.tempHeroList.Count != 0)
        {
            DHero dHero = this.tempHeroList[this.tempHeroList.Count - 1];
            DHero heroData = this.ctrlRoot.heroData;
            // Matching is by Id_I, so the arrow is hidden when the shown hero is the last one in
            // the list.
            if (dHero.Id_I.Equals(heroData.Id_I))
            {
                this.rightButton.SetActive(false);
            }
            else
            {
                this.rightButton.SetActive(true);
            }
        }
        // noOperation overrides the list check and always hides the arrow.
        if (this.ctrlRoot.noOperation)
        {
            this.rightButton.SetActive(false);
        }
    }
    public void onClick(GameObject obj)
    {
        if (this.tempHeroList.Count != 0)
        {
            // Taken from the controller on every click, not from the value cached in Start.
            this.index = this.ctrlRoot.heroIndex;
            UnityEngine.Object.Destroy(this.ctrlRoot.avatorRoot.FindChild("hero").gameObject);
            this.index++;
            // Example: with 3 heroes and heroIndex 1, a click moves to 2, which equals Count - 1,
            // so the arrow is hidden.
            if (this.index == this.tempHeroList.Count - 1)
            {
                this.rightButton.SetActive(false);
            }
            else
            {
                this.rightButton.SetActive(true);
            }
            this.leftButton.SetActive(true);
            DHero newHero = this.tempHeroList[this.index];
            List<DHero> list = new List<DHero>();
            DHero dHero = null;
            // In a friend's home only F-HeroList is searched; at home HeroList is tried first and
            // HeroBagList second.
            bool flag = (bool)FennoDexApplication.Instance.Variables["isFriendHome"];
            if (flag)
            {
                list = (FennoDexApplication.Instance.Variables["F-HeroList"] as List<DHero>);
                dHero = (LuaUtil.getValueWithIdFromList(list, "Id_I", newHero.Id_I) as DHero);
            }
            else
            {
                list = (FennoDexApplication.Instance.Variables["HeroList"] as List<DHero>);
                dHero = (LuaUtil.getValueWithIdFromList(list, "Id_I", newHero.Id_I) as DHero);
            }
            if (dHero == null && !flag)
            {
                list = (FennoDexApplication.Instance.Variables["HeroBagList"] as List<DHero>);
                dHero = (LuaUtil.getValueWithIdFromList(list, "Id_I", newHero.Id_I) as DHero);
            }
            // A stored copy with a higher Mark replaces the list entry at its position and is
            // shown instead.
            if (newHero.Mark < dHero.Mark)
            {
                for (int i = 0; i < this.tempHeroList.Count; i++)
                {
                    if (this.tempHeroList[i].Id_I.Equals(dHero.Id_I))
                    {
                        this.tempHeroList.Remove(this.tempHeroList[i]);
                        this.tempHeroList.Insert(i, dHero);
                        newHero = dHero;
                        break;
                    }
                }
            }
            List<DHero> value = this.tempHeroList;
            Dictionary<string, object> dictionary = new Dictionary<string, object>();
            dictionary.Add("heroData", newHero);
            dictionary.Add("reason", this.reason);
            dictionary.Add("showList", value);
            dictionary.Add("index", this.index);
            // Must come before init, which loads the new hero, reason, list and index into the
            // panel.
            this.ctrlRoot.switchHeroPrepare();
            this.ctrlRoot.init(dictionary);
        }
    }
}
