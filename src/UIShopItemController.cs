/*
 * Renders one shop reward cell as a resource, equipment, hero, medicine, gem or prop through the
 * matching init hook. Each hook hides the panels of the other kinds, takes refId from itemName,
 * looks up the spec, and sets the icon, count text, stars and quality frames. For equipment and
 * heroes, a name starting with "c" is a chip: the prefix is cut off, isChip is set and the chip
 * marker shows. Hero head textures are generated once per refId and kept in cacheTextrueList,
 * which OnDestroy frees together with the texture on headTex. InitItem only records the shop item
 * id and shop type from its parameter map.
 */
using System;
using System.Collections.Generic;
using FennoDex.Application;
using FennoDex.Util;
using LitJson;
using com.model.bean.game.spec;
using com.model.thrift.game;
using UnityEngine;

/// <summary>
/// 商店物品的显示
/// </summary>
public class UIShopItemController : UIGameItemController
{
    public GameObject resItem;

    public UISprite resIconSprite;
    public UILabel resItemNum;
    public StringCollection textureNames;



    public UISprite propIconSprite;
    public UILabel price;


    public UISprite gemIconSprite;

    public UISprite medicaIconSprite;

    public UISprite resIcon;

    public GameObject heroAndEquipItem;
    public GameObject clipSprite;
    public GameObject slotOut;
    public GameObject kingEquip;

    public UISprite equipIconSprite;
    public UILabel ItemNum;
    public Transform starsTrans;
    public UISprite qualityFrame;
    public UISprite qualityBK;
    public UITexture headTex;

    /// <summary>
    /// Hero head textures keyed by hero refId. initHero fills it and OnDestroy empties it, so a
    /// texture made for an earlier init is reused when the same hero is shown again.
    /// </summary>
    public Dictionary<string, Texture> cacheTextrueList = new Dictionary<string, Texture>();

    /// <summary>
    /// Spec id of the shown reward, with any chip prefix removed.
    /// </summary>
    public string refId
    {
        get;
        set;
    }

    public bool isChip
    {
        get;
        set;
    }

    public string shopItemId
    {
        get;
        private set;
    }

    public string shopType
    {
        get;
        private set;
    }

    /// <summary>
    /// param must be a Dictionary&lt;string, object&gt;. The base class receives it first, and
    /// missing keys leave the previous shopItemId or shopType in place.
    /// </summary>
    override public void InitItem(object param)
    {
        base.InitItem(param);

        Dictionary<string, object> datas = param as Dictionary<string, object>;

        if (datas.ContainsKey("shopItemId"))
        {
            shopItemId = datas["shopItemId"] as string;
        }

        if (datas.ContainsKey("shopType"))
        {
            shopType = datas["shopType"] as string;
        }
    }

    /// <summary>
    /// Head textures made in initHero, all kept in cacheTextrueList, are owned by this item and
    /// are destroyed with it.
    /// </summary>
    protected void OnDestroy()
    {
        foreach (Texture cachedTex in cacheTextrueList.Values)
        {
            // The texture currently on headTex is skipped here, so it is destroyed only once,
            // below, even when it is also in the cache.
            if (cachedTex != null && cachedTex != headTex.mainTexture)
            {
                Destroy(cachedTex);
            }
        }
        cacheTextrueList.Clear();

        // Setting mainTexture to null after Destroy leaves headTex with no reference to the
        // destroyed texture.
        if (headTex.mainTexture != null)
        {
            Destroy(headTex.mainTexture);
            headTex.mainTexture = null;
        }

        base.OnDestroy();
    }

    //显示资源数目、壳币
    protected override void initResItem()
    {


        resItem.SetActive(true);
        heroAndEquipItem.SetActive(false);

        this.headTex.gameObject.SetActive(false);
        this.starsTrans.gameObject.SetActive(false);
        kingEquip.SetActive(false);

        // textureNames maps the resource name to a sprite name. An empty result leaves the icon
        // and count as they were.
        string name = textureNames.getValue(itemName);
        if (!name.Equals(string.Empty))
        {
            resIconSprite.spriteName = name;
            // Counts show as "X" followed by the number, e.g. 5 gives "X5"; every kind's count
            // text uses this form.
            resItemNum.text = "X" + itemNum;
        }
    }

    protected override void initEquip()
    {
        resItem.SetActive(false);
        heroAndEquipItem.SetActive(true);
        clipSprite.gameObject.SetActive(false);
        equipIconSprite.gameObject.SetActive(true);
        this.propIconSprite.gameObject.SetActive(false);
        this.gemIconSprite.gameObject.SetActive(false);
        this.medicaIconSprite.gameObject.SetActive(false);
        this.starsTrans.gameObject.SetActive(false);
        this.headTex.gameObject.SetActive(false);

        kingEquip.SetActive(true);

        isChip = false;
        refId = itemName;

        // A chip name loses its first two characters: "c_e01" becomes "e01", and the item is
        // marked as a chip.
        if (refId.StartsWith("c"))
        {
            clipSprite.gameObject.SetActive(true);
            refId = refId.Substring(2);
            isChip = true;
        }
        else
        {
            clipSprite.gameObject.SetActive(false);
        }


        // Linear scan of every equip spec key. A name with no matching spec leaves the stars
        // hidden and the icon sprite unchanged.
        var allEquipRefIds = FennoDex.Application.FennoDexApplication.getSpecKeys<IEquip>();
        bool isEquip = false;
        foreach (string k in allEquipRefIds)
        {
            if (k.Equals(refId))
            {
                isEquip = true;
                break;
            }
        }

        this.starsTrans.gameObject.SetActive(false);
        if (isEquip)
        {
            this.starsTrans.gameObject.SetActive(true);
            IEquip obj = FennoDexApplication.getSpecItem<IEquip>(refId);
            equipIconSprite.spriteName = obj.Icon;
            ItemNum.text = "X" + itemNum;
            // Stars are children named "1" to "5", and those up to Star are shown. For example,
            // Star 2 shows "1" and "2" and hides the rest.
            for (int i = 1; i <= 5; i++)
            {
                if (i <= obj.Star)
                {
                    starsTrans.FindChild(i.ToString()).gameObject.SetActive(true);
                }
                else
                {
                    starsTrans.FindChild(i.ToString()).gameObject.SetActive(false);
                }
            }

            // 设定
            this.qualityFrame.gameObject.SetActive(false);
            this.qualityBK.gameObject.SetActive(false);
        }
    }

    protected override void initHero()
    {
        resItem.SetActive(false);
        heroAndEquipItem.SetActive(true);

        // Hero cells show the head texture instead of any icon sprite.
        equipIconSprite.gameObject.SetActive(false);
        this.equipIconSprite.gameObject.SetActive(false);
        this.propIconSprite.gameObject.SetActive(false);
        this.gemIconSprite.gameObject.SetActive(false);
        this.medicaIconSprite.gameObject.SetActive(false);
        kingEquip.SetActive(false);

        refId = itemName;
        isChip = false;
        if (refId.StartsWith("c"))
        {
            clipSprite.gameObject.SetActive(true);
            refId = refId.Substring(2);
            isChip = true;
        }
        else
        {
            clipSprite.gameObject.SetActive(false);
        }
        var allHeroRefIds = FennoDex.Application.FennoDexApplication.getSpecKeys<IHero>();
        bool isEquip = false;
        foreach (string k in allHeroRefIds)
        {
            if (k.Equals(refId))
            {
                isEquip = true;
                break;
            }
        }
        headTex.gameObject.SetActive(false);
        starsTrans.gameObject.SetActive(false);
        if (isEquip)
        {
            this.starsTrans.gameObject.SetActive(true);
            equipIconSprite.gameObject.SetActive(false);
            headTex.gameObject.SetActive(true);
            qualityFrame.gameObject.SetActive(true);
            qualityBK.gameObject.SetActive(true);
            IHero obj = FennoDexApplication.getSpecItem<IHero>(refId);

            // A hero this cell has shown before reuses its cached texture. Otherwise a new texture
            // is generated and stored, and OnDestroy later destroys it.
            if (cacheTextrueList.ContainsKey(refId))
            {
                headTex.mainTexture = cacheTextrueList[refId];
            }
            else
            {
                headTex.mainTexture = UIHeroController.generateHeroHeadTexture(obj, true, UIRoleController.CS_HERO_HEAD);
                cacheTextrueList.Add(refId, headTex.mainTexture);
            }


            ItemNum.text = "X" + itemNum;
            for (int i = 1; i <= 5; i++)
            {
                if (i <= obj.Star)
                {
                    starsTrans.FindChild(i.ToString()).gameObject.SetActive(true);
                }
                else
                {
                    starsTrans.FindChild(i.ToString()).gameObject.SetActive(false);
                }
            }


            // Quality picks the frame and background sprites by suffix: Quality 3 gives "pinzhik3"
            // and "pinzhidi3".
            qualityFrame.spriteName = "pinzhik" + obj.Quality;
            qualityBK.spriteName = "pinzhidi" + obj.Quality;

        }

    }

    //显示药剂
    protected override void initMedica()
    {
        refId = itemName;
        isChip = false;
        // Medicine cells never show the chip marker, stars or head texture; they use the fixed
        // frame sprite and the spec's icon.
        IMedica medicaInfo = FennoDexApplication.getSpecItem<IMedica>(refId);
        int type = medicaInfo.Type;
        List<DMedica> medicaDataList = FennoDexApplication.Instance.Variables["MedicaList"] as List<DMedica>;
        resItem.SetActive(false);
        heroAndEquipItem.SetActive(true);
        JsonData stringConfig = FennoDexApplication.Instance.Config["string"] as JsonData;
        clipSprite.gameObject.SetActive(false);
        equipIconSprite.gameObject.SetActive(false);
        this.propIconSprite.gameObject.SetActive(false);
        this.gemIconSprite.gameObject.SetActive(false);
        this.medicaIconSprite.gameObject.SetActive(true);
        this.starsTrans.gameObject.SetActive(false);
        kingEquip.SetActive(false);
        ItemNum.text = "X" + itemNum;
        // Medicines, gems and props all use this same fixed quality frame sprite.
        qualityFrame.spriteName = "guowangzhuangbeikuang";

        this.headTex.gameObject.SetActive(false);

        medicaIconSprite.spriteName = medicaInfo.Icon;
    }

    //显示精魄
    protected override void initGem()
    {

        refId = itemName;

        IGem gemInfo = FennoDexApplication.getSpecItem<IGem>(refId);

        // A gem name with no spec returns before any panel is touched, so the cell keeps the state
        // of its previous init.
        if (gemInfo == null)
        {
            return;
        }

        isChip = false;
        int type = gemInfo.Type;
        List<DGem> gemDataList = FennoDexApplication.Instance.Variables["GemList"] as List<DGem>;
        resItem.SetActive(false);
        heroAndEquipItem.SetActive(true);
        ItemNum.text = "X" + itemNum;
        JsonData stringConfig = FennoDexApplication.Instance.Config["string"] as JsonData;
        equipIconSprite.gameObject.SetActive(false);
        this.propIconSprite.gameObject.SetActive(false);
        this.medicaIconSprite.gameObject.SetActive(false);
        this.starsTrans.gameObject.SetActive(false);
        this.gemIconSprite.gameObject.SetActive(true);

        qualityFrame.spriteName = "guowangzhuangbeikuang";

        this.headTex.gameObject.SetActive(false);
        clipSprite.gameObject.SetActive(false);
        kingEquip.SetActive(false);

        gemIconSprite.spriteName = gemInfo.Icon;
    }

    //显示道具
    protected override void initProp()
    {
        resItem.SetActive(false);
        heroAndEquipItem.SetActive(true);
        clipSprite.gameObject.SetActive(false);
        equipIconSprite.gameObject.SetActive(false);
        this.gemIconSprite.gameObject.SetActive(false);
        this.medicaIconSprite.gameObject.SetActive(false);
        this.propIconSprite.gameObject.SetActive(true);
        this.starsTrans.gameObject.SetActive(false);
        kingEquip.SetActive(false);


        isChip = false;
        ItemNum.text = "X" + itemNum;
        qualityFrame.spriteName = "guowangzhuangbeikuang";
        this.headTex.gameObject.SetActive(false);
        // Props take itemName unchanged as refId; only equipment and heroes strip a chip prefix.
        refId = itemName;

        IProp propInfo = FennoDexApplication.getSpecItem<IProp>(refId);
        int type = propInfo.Type;
        List<DProp> propDataList = FennoDexApplication.Instance.Variables["PropList"] as List<DProp>;
        JsonData stringConfig = FennoDexApplication.Instance.Config["string"] as JsonData;
        clipSprite.gameObject.SetActive(false);

        propIconSprite.spriteName = propInfo.Icon;
    }
}
