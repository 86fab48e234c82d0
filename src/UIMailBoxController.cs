/*
 * Mail box screen. init stores the MailBoxController, then getMailList posts an MMail
 * GET_MAIL_LIST request for the current player, shows the waiting indicator and hides this object.
 * handleMessage receives the response, stores the list, shows the object again and calls
 * showMailList to rebuild both grids. Mails of Type 2 go to gridTrans2 and turn on redPoint; all
 * others go to gridTrans1, and a grid that receives no items shows its empty label. When this
 * object is destroyed, the current list is handed back to the MailBoxController.
 */
using System;
using System.Collections.Generic;
using com.message.thrift.city;
using com.model.thrift.game;
using FennoDex.Application;
using FennoDex.Network.Http;
using FennoDex.Network.Http.Request;
using FennoDex.UI;
using FennoDex.Util;
using LitJson;
using UnityEngine;

public class UIMailBoxController : UIController {
    public List<DMail> mailList {
        get;
        set;
    }

    public GameObject mailItem;
    public Transform gridTrans1;
    public Transform gridTrans2;

    public GameObject emptyLabel1;
    public GameObject emptyLabel2;

    public GameObject redPoint;

    /// <summary>
    /// Set once the first response has been shown; OnEnable only checks it.
    /// </summary>
    bool isInited;

    MailBoxController mailBoxCtrl;


    public override void init(object param) {
        this.mailBoxCtrl = param as MailBoxController;

        this.getMailList();
    }

    public void getMailList() {
        DPlayerProfile player = FennoDexApplication.Instance.Variables["DPlayerProfile"] as DPlayerProfile;
        HttpRequest http = HttpRequest.createInstance(typeof (MMail));
        http.HandleMessage = handleMessage;
        MMail request = http.RequestData as MMail;
        request.OpType = MMailConstants.GET_MAIL_LIST;
        request.PlayerId = player.Id_I;
        HttpTransport.Instance.post(http);
        UIManager.waiting.show();
        // The object stays hidden until handleMessage activates it again.
        this.gameObject.SetActive(false);
    }

    private void handleMessage(IRequest req) {
        MMail httpData = MessageUtil.getResponseData(req) as MMail;
        // MailList may be null; showMailList then leaves both grids empty.
        mailList = httpData.MailList;
        this.gameObject.SetActive(true);
        this.showMailList();
        isInited = true;
        UIManager.waiting.hide();
    }

    public void showMailList() {
        // DestroyImmediate lets childCount shrink on each pass, so both loops end.
        while (gridTrans1.childCount != 0) {
            GameObject.DestroyImmediate(gridTrans1.GetChild(0).gameObject);
        }

        while (gridTrans2.childCount != 0) {
            GameObject.DestroyImmediate(gridTrans2.GetChild(0).gameObject);
        }

        // num and num2 count the items placed in each grid and also name them by position.
        int num = 0;
        int num2 = 0;
        bool b = false;

        if (mailList != null) {
            //先排序
            this.sortByTime();

            for (int i = 0, n = mailList.Count; i < n; i++) {
                DMail mail = mailList[i];

                if (mail.Type == 2) {
                    GameObject obj;
                    obj = Instantiate(this.mailItem) as GameObject;
                    LuaUtil.initGameObject(obj, this.gridTrans2, num2.ToString());

                    UIMailItemController mailItemCtrl = obj.GetComponent<UIMailItemController>();
                    mailItemCtrl.InitItem(mail);
                    mailItemCtrl.uiMailCtrl = this;
                    num2 += 1;
                    b = true;
                }
                else {
                    GameObject obj;
                    obj = Instantiate(this.mailItem) as GameObject;
                    LuaUtil.initGameObject(obj, this.gridTrans1, num.ToString());

                    UIMailItemController mailItemCtrl = obj.GetComponent<UIMailItemController>();
                    mailItemCtrl.InitItem(mail);
                    mailItemCtrl.uiMailCtrl = this;
                    num += 1;
                }
            }

            // redPoint is only updated when a list exists; with a null list it keeps its previous
            // state.
            if (b) {
                redPoint.SetActive(true);
            }
            else {
                redPoint.SetActive(false);
            }
        }

        gridTrans1.GetComponent<UIGrid>().enabled = true;
        gridTrans1.GetComponent<UIGrid>().Reposition();

        gridTrans2.GetComponent<UIGrid>().Reposition();
        gridTrans2.GetComponent<UIGrid>().enabled = true;

        if (num > 0) {
            emptyLabel1.SetActive(false);
        }
        else {
            emptyLabel1.SetActive(true);
        }

        if (num2 > 0) {
            emptyLabel2.SetActive(false);
        }
        else {
            emptyLabel2.SetActive(true);
        }
    }

    private void sortByTime() {
        mailList.Sort(sortTime);
    }

    /// <summary>
    /// Unread mails (HaveRead false) sort before read ones. Within the same read state, Time is
    /// compared after removing '-', ' ' and ':' and parsing the rest as a long, so "1-2 3:4"
    /// becomes 1234. Any other non-digit character makes long.Parse throw FormatException.
    /// </summary>
    private int sortTime(DMail left, DMail right) {
        string strLeftTime = left.Time.Replace("-", string.Empty);
        strLeftTime = strLeftTime.Replace(" ", string.Empty);
        strLeftTime = strLeftTime.Replace(":", string.Empty);
        string strRightTime = right.Time.Replace("-", string.Empty);
        strRightTime = strRightTime.Replace(" ", string.Empty);
        strRightTime = strRightTime.Replace(":", string.Empty);

        int leftRead = 0;
        int rightRead = 0;

        if (left.HaveRead) {
            leftRead = 1;
        }

        if (right.HaveRead) {
            rightRead = 1;
        }

        if (leftRead > rightRead) {
            return 1;
        }

        if (leftRead < rightRead) {
            return -1;
        }

        if (long.Parse(strLeftTime) > long.Parse(strRightTime)) {
            return 1;
        }

        if (long.Parse(strLeftTime) < long.Parse(strRightTime)) {
            return -1;
        }

        return 0;
    }

    void OnEnable() {
        if (isInited == false) {
            return;
        }
    }

    void OnDestroy() {
        // mailBoxCtrl is only assigned by init and receives the list as showMailList last sorted
        // it.
        mailBoxCtrl.setMailBoxState(this.mailList);
    }
}
