/*
 * Shows the composition screen for the DChip passed in transData, all within Start. The equipment
 * spec is looked up through the chip's RefId. The screen shows the name, owned count, required
 * count, cost, three identical star rows, and three icons with quality frames. It then shows
 * either the "can compose" or the "cannot compose" group, based on the chip count and the player's
 * first currency.
 */
using UnityEngine;
using LitJson;
using FennoDex;
using com.model.thrift.game;
using com.model.bean.game.spec;
using FennoDex.UI;
using FennoDex.Event;
using FennoDex.Util;
using FennoDex.Application;


public class UIEquipChipSyntheticController : UIController {
    public UILabel equipChipName;
    public UILabel equipName;
    public UILabel equipNum;
    public UILabel hasChipNum;
    public UILabel needChipNum;
    public UILabel costMoney;

    public Transform starTrans1;
    public Transform starTrans2;
    public Transform starTrans3;
    public Transform canNotCompase;
    public Transform canCompase;
    
    public UISprite equipIcon1;
    public UISprite equipIcon2;
    public UISprite equipIcon3;
    public UISprite quality1;
    public UISprite quality2;
    public UISprite diBackground1;
    public UISprite diBackground2;

	

    public DChip chipData { get; set; }


    private void Start()
    {
        initBackground();

        // transData must be a DChip. Otherwise chipData is null and the first RefId read throws.
        chipData = transData as DChip;

        JsonData stringConfig = FennoDexApplication.Instance.Config["string"] as JsonData;
        DPlayerProfile playerProfile = FennoDexApplication.Instance.Variables["DPlayerProfile"] as DPlayerProfile;

        // Both name labels use the same key, built from the chip's RefId.
        equipChipName.text = JsonUtil.getString("ui.equip.name." + chipData.RefId);
        equipName.text = JsonUtil.getString("ui.equip.name." + chipData.RefId);
        equipNum.text = chipData.ChipNum.ToString();

        hasChipNum.text = chipData.ChipNum.ToString();
        IEquip iEquip = FennoDexApplication.getSpecItem<IEquip>(chipData.RefId);
        needChipNum.text = iEquip.NeedNum.ToString();
        // Only the first ComposePrice entry is shown, and the check below uses the same entry.
        costMoney.text = iEquip.ComposePrice[0].ToString();

        // Each of the three star rows has children named "1" to "5". The first Star of them are
        // turned on and the rest off.
        for (int i = 1; i <= 5; i++)
        {
            if (i <= iEquip.Star)
            {
                starTrans1.FindChild(i.ToString()).gameObject.SetActive(true);
                starTrans2.FindChild(i.ToString()).gameObject.SetActive(true);
                starTrans3.FindChild(i.ToString()).gameObject.SetActive(true);
            }
            else
            {
                starTrans1.FindChild(i.ToString()).gameObject.SetActive(false);
                starTrans2.FindChild(i.ToString()).gameObject.SetActive(false);
                starTrans3.FindChild(i.ToString()).gameObject.SetActive(false);
            }
        }

        // Composing needs both ChipNum ≥ NeedNum and CurRes[0] ≥ ComposePrice[0]. For example, 8
        // chips against 10 needed fails, and 10 chips with price 500 but CurRes[0] 400 also fails.
        if (chipData.ChipNum < iEquip.NeedNum || playerProfile.CurRes[0] < iEquip.ComposePrice[0])
        {
            canNotCompase.gameObject.SetActive(true);
            canCompase.gameObject.SetActive(false);
        }
        else
        {
            canNotCompase.gameObject.SetActive(false);
            canCompase.gameObject.SetActive(true);
        }

        equipIcon1.spriteName = iEquip.Icon;
        equipIcon2.spriteName = iEquip.Icon;
        equipIcon3.spriteName = iEquip.Icon;
        // Sprite names append the raw Quality number. For example, Quality 2 gives "suipian2" and
        // "pinzhidi2", so every quality value needs a matching sprite.
        quality1.spriteName = "suipian" +iEquip.Quality.ToString();
        quality2.spriteName = "suipian" +iEquip.Quality.ToString();
        diBackground1.spriteName = "pinzhidi" + iEquip.Quality.ToString();
        diBackground2.spriteName = "pinzhidi" + iEquip.Quality.ToString();

    }
}
