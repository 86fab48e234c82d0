/*
 * Shows one summon option. init takes a 1-based key that chooses the texture from textureList, and
 * only the texture named "jiuguan5" shows a count of 10 minus the player's DiamondHero.
 */
using UnityEngine;
using System.Collections.Generic;
using FennoDex.Util;
using FennoDex.Application;
using LitJson;
using com.model.bean.game.spec;
using com.model.thrift.game;

public class UIPubHeroSummonItemController : UIController
{
    public UITexture texture;
    public List<Texture> textureList = new List<Texture>();
    public UILabel num;
    public override void init(object param)
    {
       
        DPlayerProfile playerProfile = FennoDexApplication.Instance.Variables["DPlayerProfile"] as DPlayerProfile;
        int key = (int)param;
        texture.mainTexture = null;
        // Key 5 reads textureList[4], so the list needs at least key entries.
        if (textureList[key - 1].name == "jiuguan5")
        {
            num.gameObject.SetActive(true);
            num.text = (10 - playerProfile.DiamondHero).ToString();
        }
        else
        {
            num.gameObject.SetActive(false);
        }
        texture.mainTexture = textureList[key - 1];
    }
}
