/*
 * Sends repeated "use experience potion" requests for a hero while a potion button is held, and
 * applies each server reply to the hero screen. onPress records which button is pressed and zeroes
 * the per-slot error counters; Update, run every frame, posts the first request on the first
 * pressed frame and then one each time more than half a second has built up. The button's
 * GameObject name picks the potion slot by the digit 1–4 it contains. handleMessage stores the
 * returned hero and potion, refreshes the controller, and can clear isPressed, which stops the
 * repeats that Update would otherwise send.
 */
using UnityEngine;

using FennoDex.Delegate;
using FennoDex.Event;
using FennoDex.Application;
using FennoDex.UI;
using FennoDex.Util;
using FennoDex.Resource;
using FennoDex.Network.Http;
using FennoDex.Network.Http.Request;

using com.model.thrift.game;
using com.message.thrift.battle;
using com.message.thrift.city;
using com.model.bean.game.spec;
using System;

public class UseExpMedicaDelegate : UIDelegate
{
    /// <summary>
    /// Hero screen controller. It supplies the four potion count labels exp1–exp4, the propTable
    /// entries sent as ResProp, and the hero data that each reply replaces.
    /// </summary>
    public UIHeroInfoController ctrl;
    private bool isPressed;
    private float pressedTime;
    private GameObject obj;
    /// <summary>
    /// Counts frames since the press began. It equals 1 only on the first pressed frame, which
    /// forces an immediate send, and it is cleared once isPressed is false.
    /// </summary>
    private int sum;

    private DPlayerProfile player;
    private DBag bag;

    /// <summary>
    /// Per-slot counters that let the "not enough" error appear only on the first empty-slot frame
    /// of a press. onPress zeroes them.
    /// </summary>
    private int count1, count2, count3, count4;
    public UseExpMedicaDelegate ()
    {
    }

    /// <summary>
    /// Runs both on press and on release. A release passes false, which makes Update stop sending.
    /// The player and bag are fetched again here, so Update and handleMessage use the current
    /// shared values.
    /// </summary>
    public void onPress (GameObject obj, bool isPressed)
    {
        this.isPressed = isPressed;
        count1 = 0;
        count2 = 0;
        count3 = 0;
        count4 = 0;
        this.obj = obj;
        player = FennoDexApplication.Instance.Variables ["DPlayerProfile"] as DPlayerProfile;
        bag = FennoDexApplication.Instance.Variables ["DBag"] as DBag;
    }
	
    // Update is called once per frame
    void Update ()
    {
        if (isPressed) {
            sum++;
            pressedTime += Time.deltaTime;

            // pressedTime is not cleared on release, so the sum == 1 test ensures a new press
            // still sends at once. Example: a request goes out on frame 1 and pressedTime resets
            // to 0. The next request goes out on the first frame where it passes 0.5 s, which is
            // about two requests per second while the button is held.
            if (pressedTime > 0.5f || sum == 1) {
                HttpRequest request = HttpRequest.createInstance (typeof(MPropOperation));
                request.HandleMessage = handleMessage;

                MPropOperation m = request.RequestData as MPropOperation;

                // A label of "0" means the slot is empty. Update then returns before posting and
                // without resetting pressedTime, so the check runs again on every later frame
                // while the button stays pressed.
                if (obj.name.Contains ("1")) {
                    if (ctrl.exp1.text.Equals ("0")) {
                        if (count1 == 0) {
                            UIManager.Instance.popErrorDlg ("ui.hero.ExpPotionIsNotEnough");
                        }
                        count1++;
                        return;
                    }
						
                    m.ResProp = ctrl.propTable [0];
                } 
                if (obj.name.Contains ("2")) {
                    if (ctrl.exp2.text.Equals ("0")) {
                        if (count2 == 0) {
                            UIManager.Instance.popErrorDlg ("ui.hero.ExpPotionIsNotEnough");
                        }
                        count2++;
                        return;
                    }
                    m.ResProp = ctrl.propTable [1];
                } 
                if (obj.name.Contains ("3")) {
                    if (ctrl.exp3.text.Equals ("0")) {
                        if (count3 == 0) {
                            UIManager.Instance.popErrorDlg ("ui.hero.ExpPotionIsNotEnough");
                        }
                        count3++;
                        return; 
                    }
                    m.ResProp = ctrl.propTable [2];
                } 
                if (obj.name.Contains ("4")) {
                    if (ctrl.exp4.text.Equals ("0")) {
                        if (count4 == 0) {
                            UIManager.Instance.popErrorDlg ("ui.hero.ExpPotionIsNotEnough");
                        }
                        count4++;
                        return; 
                    }
                    m.ResProp = ctrl.propTable [3];
                } 

                m.HeroId = ctrl.HeroData.Id_I;
                m.OpType = MPropOperationConstants.USE_EXP_MEDICA;
                m.BagId = bag.Id_I;
                pressedTime = 0;
                HttpTransport.Instance.post (request);  
					
                // Once the hero's level equals the player's Level_K, the held press ends after
                // this request.
                if (ctrl.heroData.Level == player.Level_K) {
                    isPressed = false;
                    return;
                }
					
                // A label of "1" for the selected slot means this request uses the last potion
                // shown, so the held press stops.
                if ((obj.name.Contains ("1") && ctrl.exp1.text.Equals ("1")) || (obj.name.Contains ("2") && ctrl.exp2.text.Equals ("1")) || (obj.name.Contains ("3") && ctrl.exp3.text.Equals ("1")) || (obj.name.Contains ("4") && ctrl.exp4.text.Equals ("1"))) {
                    isPressed = false;
                    return;
                }
					
            }
        } else {
            sum = 0;
        }
    }

    private void handleMessage (IRequest req)
    {
        MPropOperation m = MessageUtil.getResponseData (req) as MPropOperation;
        K0Util.instance.updatePlayerData ("HeroList", m.ResHero);

        // A potion whose returned PropNum is zero or less is removed from PropList instead of
        // being updated.
        if (m.ResProp.PropNum <= 0) {
            K0Util.instance.removePlayerData ("PropList", m.ResProp);
        } else {
            K0Util.instance.updatePlayerData ("PropList", m.ResProp);  
        }

        TELROLIX.Native.GameDataStatistics.onUse (m.ResProp.RefId, 1);

        ctrl.isShengji = true;
        // The old heroData is passed here before being overwritten on the next lines. oldHero
        // keeps it so the level comparison below can decide whether refreshAttribute is needed.
        ctrl.initHeroLevelAndExp (m.ResHero, ctrl.heroData);
        DHero oldHero = ctrl.heroData;
        ctrl.heroData = m.ResHero;
        ctrl.tempData = m.ResHero;
        if (m.ResHero.Level == player.Level_K) {
            isPressed = false;
        } 
        ctrl.isLerp = true;
        ctrl.isClickLeftAndRight = false;
        ctrl.expMedicaNum (); 

        if (m.ResHero.Level > oldHero.Level) {
            ctrl.refreshAttribute ();
        }

        ctrl.updateEquip ();
            
        K0Util.instance.checkMessageExtension(m);

        // The same "1" check is repeated after the reply, so a press still active once the
        // controller has updated its counts stops at the last potion.
        if ((obj.name.Contains ("1") && ctrl.exp1.text.Equals ("1")) || (obj.name.Contains ("2") && ctrl.exp2.text.Equals ("1")) || (obj.name.Contains ("3") && ctrl.exp3.text.Equals ("1")) || (obj.name.Contains ("4") && ctrl.exp4.text.Equals ("1"))) {
            isPressed = false;
            return;
        }
    }
}
