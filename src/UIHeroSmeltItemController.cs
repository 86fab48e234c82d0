/*
 * Shows a hero or hero chip slot, built on the per-type init hooks of UIGameItemController; of
 * these hooks only initHero does any work here. initHero strips a chip prefix from the item name
 * and, when the resulting id is among the hero spec keys, draws a generated head texture and a
 * quality frame. setNoneState switches the slot back to the resource placeholder, and OnDestroy
 * releases the head texture.
 */
using System.Collections.Generic;
using UnityEngine;
using ICSharpCode.SharpZipLib.Zip;

using com.model.thrift.game;
using com.model.bean.game.spec;

using FennoDex.Util;
using FennoDex.Application;


public class UIHeroSmeltItemController : UIGameItemController
{
    public GameObject resItem;

	public StringCollection textureNames;

    public GameObject heroItem;
    public GameObject heroChipItem;
    public UILabel ItemNum;
    public UISprite qualityFrame;
    public UITexture headTex;

    public string refId { get; set; }
    public bool isChip { get; set; }
    public UIRebrithHeroController rootCtrl { get; set; }

    /// <summary>
    /// Hides the head, hero and chip visuals and shows only resItem.
    /// </summary>
    public void setNoneState()
    {
        headTex.gameObject.SetActive(false);
        heroItem.SetActive(false);
        heroChipItem.SetActive(false);
        resItem.SetActive(true);
    }

    public override void InitItem(object param)
    {
        base.InitItem(param);
        Dictionary<string, object> dictionary = param as Dictionary<string, object>; 
    }

    /// <summary>
    /// Destroys the head texture along with the item and clears the reference before the base
    /// cleanup runs.
    /// </summary>
    protected void OnDestroy()
    {
        if (headTex.mainTexture != null)
        {
            Destroy(headTex.mainTexture);
            headTex.mainTexture = null;
        }
        base.OnDestroy();
    }

	protected override void initResItem()
	{
	}

	protected override void initEquip()
	{
	}
	
	protected override void initHero()
	{
        resItem.SetActive(false);
        heroItem.SetActive(true);
        headTex.gameObject.SetActive(true);

        refId = itemName;

        // Names starting with "c" are chips: the first two characters are dropped to get the hero
        // id, so "c_abc" becomes "abc". Chips clear the count label, while whole heroes hide it.
        if (refId.StartsWith("c"))
        {
            refId = refId.Substring(2);
            isChip = true;
            heroChipItem.SetActive(true);
            ItemNum.text = string.Empty;
        }
        else
        {
            isChip = false;
            heroChipItem.SetActive(false);
            ItemNum.gameObject.SetActive(false);
        }

		Dictionary<string, object>.KeyCollection specData = FennoDexApplication.getSpecKeys<IHero>();
		
		bool specContains = false;
		// Scans the spec keys one by one. If the id is not in the spec, the head texture is not
		// set and the frame keeps its sprite.
		foreach (string refHeroId in specData)
		{
			if (refHeroId.Equals(refId))
			{
				specContains = true;
				break;
			}
		}
        if (specContains)
        {
            IHero specHero = FennoDexApplication.getSpecItem<IHero>(refId);

            headTex.mainTexture = UIHeroController.generateHeroHeadTexture(specHero, true, UIRoleController.CS_HERO_HEAD);

            qualityFrame.spriteName = "pinzhik" + specHero.Quality.ToString();
        }
	}
	
	protected override void initMedica()
	{
	}
	
	protected override void initGem()
	{
	}
	
	protected override void initProp()
	{
	}
}
