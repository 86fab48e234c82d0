/*
 * Shows the result of an equipment upgrade. Start clears the icon, and Update sets it to a fixed
 * sprite half a second later. Detail shows the equipment spec's star count and the upgraded level.
 */
using FennoDex.Action;
using FennoDex.Application;

using FennoDex.UI;
using FennoDex.Util;

using LitJson;



using com.model.thrift.game;
using com.model.bean.game.spec;

using UnityEngine;

public class UICompeletEquipUpController : UIController
{

    public UISprite equipIcon;

    public UILabel level;

    public Transform starRoot;

    public UIEquipUpController equipUpCtrl
    {
        get;
        set;
    }

    public DEquip equipData
    {
        get;
        set;
    }
    float timer=0;
    /// <summary>
    /// Set once the icon has been shown, so the timer stops counting afterward.
    /// </summary>
    bool isTime=false;

    void Start()
    {
        initBackground();
        equipIcon.spriteName = string.Empty; 
    }

    void Update()
    {
        if (!isTime)
        {
            timer += Time.deltaTime;
            // After more than 0.5 seconds the icon gets the fixed sprite "RWE-31", whatever
            // equipment is shown.
            if (timer > 0.5f)
            {
                equipIcon.spriteName = "RWE-31";
                isTime = true;
            }
        }
    }
    /// <summary>
    /// 详细信息
    /// </summary>
    /// <param name="equipData">Equip data.</param>
    public void Detail(DEquip equipData)
    {
        string refid = equipData.RefId;
        IEquip iEquip = FennoDexApplication.getSpecItem<IEquip>(refid);
        string equipId = iEquip.SuitId;
        LitJson.JsonData stringConfig = FennoDexApplication.Instance.Config["string"] as LitJson.JsonData;
        // Stars 1 to 5 are each set on or off, so a previous display leaves nothing behind. For
        // example, Star 3 shows children "1" to "3" and hides "4" and "5".
        for (int i = 1; i <= 5; ++i)
        {
            if (i <= iEquip.Star)
            {
                starRoot.FindChild(i.ToString()).gameObject.SetActive(true);
            }
            else
            {
                starRoot.FindChild(i.ToString()).gameObject.SetActive(false);
            }
        }

        // The level is shown with a leading plus, for example "+7".
        level.text = "+" + equipData.Level;
    }
}
