/*
 * Shows the hero collection pages, which are the children named 1 to 5 of scene2D. Each child
 * named hero-... gets a hero sprite that is lit if the bag's HeroIllustratedList has that name and
 * dimmed if not. initHeroSprite counts owned and total heroes for a page into shared fields and
 * lights the toggle badge when a chest can be opened. initboxStateAndName then uses those counts
 * for the three chests and the progress bar, so it must follow initHeroSprite for the same page.
 */
using System;
using UnityEngine;
using com.model.thrift.game;
using System.Collections.Generic;
using FennoDex.Application;
using FennoDex.Resource;
using FennoDex.Util;
using LitJson;
public class UIBigHeroPreviewController : UIController
{
	public GameObject scene2D;
	public GameObject boxPrefab;
	public GameObject heroSpritePrefab;
	public Transform boxTrans;
	public UILabel nameLabel;
	public tk2dUIProgressBar pro;
	
	/// <summary>
	/// The last page passed to initHeroSprite. Zero means no page has been built yet, and OnEnable
	/// then skips its refresh.
	/// </summary>
	private int num;
	private int heroSum;
	private int heroNum;
	
	private List<string> preHeroList = new List<string>();
	
	void Start ()
	{
		// Hides pages 1 to 5, then shows page 1 only.
		for (int i = 1; i < 6; i++)
		{
			scene2D.transform.FindChild(i.ToString()).gameObject.SetActive(false);
		}
		scene2D.transform.FindChild("1").gameObject.SetActive(true);
		initHeroSprite(2);
		initHeroSprite(3);
		initHeroSprite(4);
		
		initHeroSprite(5);
		// Page 1 is processed last so the shared counts belong to page 1 when
		// initboxStateAndName(1) reads them.
		initHeroSprite(1);
		initboxStateAndName(1);
		
	}
	
	
	void Update ()
	{
		
	}
	
	public void initHeroSprite(int m)
	{
		// The counts are reset per page, so they only ever describe the page in m.
		heroSum = 0;
		heroNum = 0;
		
		num = m;
		DBag bag = FennoDexApplication.Instance.Variables["DBag"] as DBag;
		preHeroList = bag.HeroIllustratedList;
		for (int i = 0; i < scene2D.transform.FindChild(m.ToString()).childCount; i++)
		{
			
			Transform heroTrans = scene2D.transform.FindChild(m.ToString()).GetChild(i);
			
			if (heroTrans.name.StartsWith("hero-"))
			{
				heroSum++;
				GameObject heroObj;
				tk2dSprite tempSprite;
				// An existing sprite child is reused, so repeated calls from OnEnable don't stack
				// duplicate sprites.
				if (heroTrans.childCount == 0)
				{
					heroObj = Instantiate(heroSpritePrefab) as GameObject;
					LuaUtil.initGameObject(heroObj, heroTrans, heroTrans.name);
					tempSprite = heroObj.transform.FindChild("hero1").GetComponent<tk2dSprite>();
					tempSprite.SetSprite(heroTrans.name);
				}
				else
				{
					heroObj = heroTrans.GetChild(0).gameObject;
					tempSprite = heroObj.transform.FindChild("hero1").GetComponent<tk2dSprite>();					
				}
				if (preHeroList.Contains(heroTrans.name))
				{
					heroNum++;
					tempSprite.color = new Color32(255, 255, 255, 255);
				}
				else
				{
					tempSprite.color = new Color32(75, 75, 75, 255);
				}
			}
		}
		JsonData infoLib = FennoDexApplication.Instance.Config["string"] as JsonData;
		nameLabel.text = JsonUtil.getString("ui.heropreview.name"+m.ToString());
		// Particles turn on once every hero on the page is owned.
		if (heroNum >= heroSum)
		{
			scene2D.transform.FindChild(m.ToString()).FindChild("Particle System").gameObject.SetActive(true);
		}
		// Clears the page badge first. setRedIcon below may switch it back on if any chest can be
		// opened.
		transform.FindChild("Toggle0" + m.ToString()).FindChild("Sprite").gameObject.SetActive(false);
		for (int i = 1; i < 4; i++)
		{

			// The state of chest i is read through LuaUtil.getFlag(i, ...) from the page's entry
			// in HeroIllustratedBoxState.
			int boxState = LuaUtil.getFlag(i, bag.HeroIllustratedBoxState[m]);
			
			GameObject boxObj;
			if (boxTrans.FindChild(i.ToString()).childCount == 0)
			{
				boxObj = Instantiate(boxPrefab) as GameObject;
				LuaUtil.initGameObject(boxObj, boxTrans.FindChild(i.ToString()), "box" + i.ToString());
			}
			else
			{
				boxObj = boxTrans.FindChild(i.ToString()).GetChild(0).gameObject;
			}

			UIBigBoxController bigBoxCtrl = boxObj.GetComponent<UIBigBoxController>();
			bigBoxCtrl.setRedIcon(i, heroNum, heroSum,m,boxState);
		}

		
	}
	
	public void initboxStateAndName(int m)
	{
		
		JsonData infoLib = FennoDexApplication.Instance.Config["string"] as JsonData;
		nameLabel.text = JsonUtil.getString("ui.heropreview.name"+m.ToString());
		DBag bag = FennoDexApplication.Instance.Variables["DBag"] as DBag;
		
		
		for (int i = 1; i < 4; i++)
		{

			
			
			int boxState = LuaUtil.getFlag(i, bag.HeroIllustratedBoxState[m]);
			
			GameObject boxObj;
			if (boxTrans.FindChild(i.ToString()).childCount == 0)
			{
				boxObj = Instantiate(boxPrefab) as GameObject;
				LuaUtil.initGameObject(boxObj, boxTrans.FindChild(i.ToString()), "box" + i.ToString());
			}
			else
			{
				boxObj = boxTrans.FindChild(i.ToString()).GetChild(0).gameObject;
			}

			UIBigBoxController bigBoxCtrl = boxObj.GetComponent<UIBigBoxController>();
			bigBoxCtrl.setData(i, heroNum, heroSum, m, boxState);
		}
		// Example: 6 owned out of 12 sets the bar to 0.5.
		pro.Value = (float)heroNum / (float)heroSum;
		
	}
	
	/// <summary>
	/// On re-enable, rebuilds the last page shown with fresh bag data.
	/// </summary>
	void OnEnable ()
	{
		if(num != 0)
		{
			initHeroSprite(num);
			initboxStateAndName(num);
		}
	}
}
