/*
 * Fills one row in the king title list. setData stores the parent detail controller, the bag, the
 * row state and the IKingTitle spec looked up by name. It then fills the name, condition, time and
 * description text and shows the button for the current state. A row whose state is 2 registers
 * itself with the parent as the current title item.
 */
using com.model.bean.game.spec;
using com.model.thrift.game;
using FennoDex.Application;
using FennoDex.Util;
using System;
using UnityEngine;
public class UIKingTitleItemController : UIController
{
    public UILabel kingTitleName;
    public UILabel acquisitionConditions;
    public UILabel time;
    public UILabel titleContent;
    public UIButton[] stateButton;
    public UIKingDetailController rootCtrl { get; set; }
    private IKingTitle kingTitleInfo;
    /// <summary>
    /// Index into stateButton: the button at this index is shown and the rest are hidden, so a
    /// state outside the array hides them all.
    /// </summary>
    private int state;
    private LitJson.JsonData str;
    private DBag bag;


    public void setData(UIKingDetailController ctrl, DBag bag, String name, int state)
    {
        str = FennoDexApplication.Instance.Config["string"] as LitJson.JsonData;
        rootCtrl = ctrl;
        this.state = state;
        this.bag = bag;
        kingTitleInfo = FennoDexApplication.getSpecItem<IKingTitle>(name);
        initInfo();
    }


    private void initInfo()
    {
        kingTitleName.text = JsonUtil.getString("ui.king.titleName." + kingTitleInfo.Id);
        acquisitionConditions.text = JsonUtil.getString("ui.king.title.condition." + kingTitleInfo.Id);
        // A Day of -1 shows the permanent text. Otherwise, an owned title (state above 0) shows
        // the days left until its expiry in the bag, and an unowned one shows the spec's Day.
        if (kingTitleInfo.Day == -1)
        {
            time.text = JsonUtil.getString("ui.king.title.time.forever");
        }
        else if (state > 0)
        {
            // Expiry minus global time in milliseconds, divided by one day and rounded up, so 36
            // hours left shows 2; the bag's HaveTitleList must hold this title's Id.
            int TempDay = (int)Math.Ceiling((bag.HaveTitleList[kingTitleInfo.Id] - FennoDexApplication.Instance.getGlobalTime()) / (1000.0 * 60 * 60 * 24));
            time.text = JsonUtil.getString("ui.king.title.time.limit", TempDay);
        }
        else
        {
            time.text = JsonUtil.getString("ui.king.title.time.limit", kingTitleInfo.Day);
        }
        getTitleDiscription();
        initButton();
        if (state == 2)
        {
            rootCtrl.changeCurTitleItemCtrl(this);
        }
    }

    public IKingTitle getTitleInfo()
    {
        return kingTitleInfo;
    }

    public void changeState(int state)
    {
        this.state = state;
        initButton();
    }

    private void initButton()
    {
        for (int i = 0; i < stateButton.Length; i++)
        {
            if (i == state)
            {
                stateButton[i].gameObject.SetActive(true);
            }
            else
            {
                stateButton[i].gameObject.SetActive(false);
            }
        }
    }

    private void getTitleDiscription()
    {




        // The four arrays are flattened in order (gift, gift extend, element, king) into one
        // format argument array; lengths 2, 1, 0 and 1 give four arguments, with the king property
        // last.
        int temp = kingTitleInfo.GiftProperty.Length + kingTitleInfo.GiftExtend.Length + kingTitleInfo.ElementProperty.Length + kingTitleInfo.KingProperty.Length;
        object[] parObj = new object[temp];
        int j = 0;
        for (int i = 0; i < kingTitleInfo.GiftProperty.Length; i++)
        {
            parObj[j] = kingTitleInfo.GiftProperty[i];
            j = j + 1;
        }
        for (int i = 0; i < kingTitleInfo.GiftExtend.Length; i++)
        {
            parObj[j] = kingTitleInfo.GiftExtend[i];
            j = j + 1;
        }
        for (int i = 0; i < kingTitleInfo.ElementProperty.Length; i++)
        {
            parObj[j] = kingTitleInfo.ElementProperty[i];
            j = j + 1;
        }
        for (int i = 0; i < kingTitleInfo.KingProperty.Length; i++)
        {
            parObj[j] = kingTitleInfo.KingProperty[i];
            j = j + 1;
        }
        titleContent.text = JsonUtil.getString("ui.king.title.discription." + kingTitleInfo.Id, parObj);
    }


    void OnEnable()
    {
    }

    void OnDisable()
    {
    }
}
