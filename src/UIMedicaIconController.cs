/*
 * Fills a medica icon cell with the item's localized name, owned count and sprite.
 */
using FennoDex.Application;
using FennoDex.UI;
using FennoDex.Util;
using LitJson;
using System.Collections.Generic;
using UnityEngine;
using com.model.thrift.game;
using com.model.bean.game.spec;

public class UIMedicaIconController : UIController
{
    public UISprite medicaIcon;
    public UILabel medicaName;
    public UILabel medicaNum;
    public Transform starRoot;

    public DMedica medicaData { get; set; }
    public IMedica medicaSpec { get; set; }
    public string name { get; set; }

    void Start()
    {
        initBackground();
    }

    /// <summary>
    /// setInfo keeps the three arguments on the cell and then fills the labels. medicaData must not
    /// be null, because its MedicaNum gives the count label.
    /// </summary>
    public void setInfo(DMedica medicaData, IMedica medicaSpec, string name)
    {
        this.name = name;
        this.medicaData = medicaData;
        this.medicaSpec = medicaSpec;
        int curType = medicaSpec.Type;
        List<DMedica> medica = FennoDexApplication.Instance.Variables["MedicaList"] as List<DMedica>;
        JsonData strings = FennoDexApplication.Instance.Config["string"] as JsonData;
        medicaName.text = JsonUtil.getString("ui.medica.name." + medicaSpec.Id);
        medicaNum.text = medicaData.MedicaNum.ToString();
        medicaIcon.spriteName = medicaSpec.Icon;
    }
}
