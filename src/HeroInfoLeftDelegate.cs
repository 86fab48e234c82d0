/*
 * Drives the left arrow of the hero info panel, stepping to the previous hero in the panel's show
 * list. Start takes the controller, reason and list from uiRoot and hides the arrow when the
 * current hero is the first entry or the panel is read-only. Each click destroys the current
 * avatar and moves the index down by one. It swaps in a fresher stored copy of the hero when that
 * copy has a higher Mark, then calls switchHeroPrepare before init with the new parameters.
 */
using com.model.thrift.game;
using FennoDex.Application;
using FennoDex.Delegate;
using FennoDex.Util;
using System;
using System.Collections.Generic;
using UnityEngine;
public class HeroInfoLeftDelegate : UIDelegate
{
    public GameObject uiRoot;
    public GameObject leftButton;
    public GameObject rightButton;
    private UIHeroInfoController ctrlRoot;
    private int index;
    private string reason;
    /// <summary>
    /// After Start, this is the controller's own showList object, so replacing an entry here also
    /// changes the controller's list.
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
            DHero dHero = this.tempHeroList[0];
            DHero heroData = this.ctrlRoot.heroData;
            // Compares by Id_I, not by reference, so a refreshed copy of the first hero still
            // counts as first.
            if (dHero.Id_I.Equals(heroData.Id_I))
            {
                this.leftButton.SetActive(false);
            }
            else
            {
                this.leftButton.SetActive(true);
            }
        }
        // A read-only panel (noOperation) never shows the arrow, whatever the list position.
        if (this.ctrlRoot.noOperation)
        {
            this.leftButton.SetActive(false);
        }
    }
    public void onClick(GameObject obj)
    {
        if (this.tempHeroList.Count != 0)
        {
            // The index is re-read from the controller on each click instead of using the value
            // cached in Start.
            this.index = this.ctrlRoot.heroIndex;
            UnityEngine.Object.Destroy(this.ctrlRoot.avatorRoot.FindChild("hero").gameObject);
            this.index--;
            // Example: with heroIndex 2, a click moves to 1 and keeps the arrow, and the next
            // click moves to 0 and hides it.
            if (this.index <= 0)
            {
                this.leftButton.SetActive(false);
            }
            else
            {
                this.leftButton.SetActive(true);
            }
            this.rightButton.SetActive(true);
            DHero newHero = this.tempHeroList[this.index];
            List<DHero> list = new List<DHero>();
            DHero dHero = null;
            // Visiting a friend's home looks the hero up in F-HeroList; otherwise it uses HeroList
            // and then HeroBagList.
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
            // When the stored copy has a higher Mark, it replaces the list entry at the same
            // position and becomes the hero shown.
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
            // Runs before init, so the panel is prepared for the switch before it is filled with
            // the new hero, reason, list and index.
            this.ctrlRoot.switchHeroPrepare();
            this.ctrlRoot.init(dictionary);
        }
    }
}
