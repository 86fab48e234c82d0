/*
 * Fills the king panel on the combat-prepare screen: six battle-property labels, the player level
 * and a king model rendered for the prepare screen's camera. setData reads the kingdom data from
 * the shared Variables store and passes the prepare controller's temporary hero list to the static
 * getKingSeasonBattleProperty. That method derives the six values from hero battle attributes,
 * per-index season coefficients, the kingdom buff list and suit and title bonuses.
 */
using System;
using System.Collections.Generic;
using System.Collections.Generic;

using FennoDex.Action;
using FennoDex.Application;
using FennoDex.UI;
using com.model.thrift.game;
using com.model.bean.game.spec;
using FennoDex.Util;

using UnityEngine;


public class UICombatPrepareKingItemController : UIItemController 
{
	public UILabel lv;
	public UILabel[] property;
	public UnityEngine.Object kingRoot;
	public Transform kingTrans;
    private GameObject avator;


    public UICombatPrepareController uiRoot
    {
        get; set;
    }
    public DKingdom dk
    {
        get; set;
    }

    /// <summary>
    /// Calling this again replaces the previous king model, because the old avator is destroyed
    /// before a new one is created.
    /// </summary>
    public void setData( UICombatPrepareController ctrl )
    {
        uiRoot = ctrl;
        dk = FennoDexApplication.Instance.Variables["DKingdom"] as DKingdom;

        // Each entry of property is filled from the same index of the six-value result, so the
        // property array must hold at most six labels; "F0" shows each value with no decimals.
        float[] output = getKingSeasonBattleProperty( dk, ctrl.tempHeroList );

        for( int i=0; i<property.Length; ++i )
        {
            property[i].text = output[i].ToString( "F0" );
        }

        lv.text = HomeController.getPlayerProfile().Level_K.ToString();

        // DestroyImmediate removes the old model in the same frame, so it is gone before the new
        // instance is parented under kingTrans.
        if( avator != null)
            GameObject.DestroyImmediate( avator );

        avator = GameObject.Instantiate( kingRoot ) as GameObject;
        
		avator.initGameObject(kingTrans, "king");
        
        UIKingdomController kingCtrl = avator.GetComponent<UIKingdomController>();
        // The model is given the prepare screen's camera transform before setData, so it is set up
        // against the camera that draws this screen.
        kingCtrl.refCameraTrans = ctrl.viewCamera.transform;

        kingCtrl.setData(dk);

        kingCtrl.setBaseAnimation("idle", 1);
        kingCtrl.turnRight();
    }
	
	/// <summary>
	/// Builds six king properties. Index 2 is the sum over all heroes of attribute 2 times its
	/// coefficient. Indices 0 and 1 take only the single highest hero value times its coefficient.
	/// Every index then gets its buff added and is scaled by one plus the suit and title bonuses.
	/// Example: hero attribute 0 values 100 and 80, coefficient 0.5, buff 10, suit 0.1, title 0.2
	/// gives (50 + 10) * 1.3 = 78. Indices 3 to 5 come only from buffs.
	/// </summary>
	public static float[] getKingSeasonBattleProperty( DKingdom dk, List<DHero> herolist )
    {
        float[] output = new float[6];

        List<float[]> herolist2 = new List<float[]>();

        // The season spec is always looked up by the fixed id "1".
        IKingdomSeason kingSeasonSpec = FennoDexApplication.getSpecItem<IKingdomSeason>( "1");
        

        float[] kingPropertyCoefficient = kingSeasonSpec.KingPropertyCoefficient;

        float[] titleAddition = K0Util.getTitleKingProperty(dk);

        float[] kingSuitAddition = K0Util.getKingSuitKingProperty(dk);
        foreach( DHero hero in herolist )
        {
            float[] battleAttr = hero.getBattleAttributeWithKing(string.Empty);
            herolist2.Add( battleAttr );

            // Only attribute 2 is summed across the team; attributes 0 and 1 are handled after the
            // loop by taking the best hero.
            output[2] += battleAttr[2] * kingPropertyCoefficient[2]; 
        }
       
       
        // With no heroes there is nothing to sort, so only buffs and bonuses are applied and the
        // method returns early.
        if( herolist2.Count == 0)
        {
            for (int i = 0; i < dk.BuffList.Count; ++i)
            {
                output[i] = (output[i] + dk.BuffList[i])*(1 + kingSuitAddition[i] + titleAddition[i]);
            }

            return output;
        }

        // Sorting descending by attribute 0 puts the highest value at position 0. It reorders only
        // the local list of attribute arrays, not the caller's hero list.
        herolist2.Sort((left, right) =>
        {
            float leftPower = left[0];
            float rightPower = right[0];
            return rightPower.CompareTo(leftPower);
        });

        output[0] = herolist2[0][0] * kingPropertyCoefficient[0];

        // The list is sorted again, this time by attribute 1, so position 0 now holds the best
        // hero for that attribute.
        herolist2.Sort((left, right) =>
        {
            float leftPower = left[1];
            float rightPower = right[1];
            return rightPower.CompareTo(leftPower);
        });

        output[1] = herolist2[0][1] * kingPropertyCoefficient[1];

        // The buff step here runs only when dk and its BuffList exist; otherwise indices 0 to 2
        // are returned without bonuses.
        if( dk != null && dk.BuffList != null)
       {
            for( int i=0; i<dk.BuffList.Count; ++i)
			{
                output[i] = (output[i] + dk.BuffList[i]) * (1 + kingSuitAddition[i] + titleAddition[i]); 
			}
        }

        return output;
    }

   
}
