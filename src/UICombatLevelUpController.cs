/*
 * Fills a king level-up panel. init takes the previous level as a boxed int, reads the current
 * level from the shared DPlayerProfile and loads the IPlayer spec for each level, writing before
 * and after values into the labels before it plays the level-up sound. The hero level limit labels
 * show the two king levels themselves, and PowerUp comes only from the new level's spec.
 */
using FennoDex.Application;
using FennoDex.UI;
using com.model.bean.game.spec;
using com.model.thrift.game;
using UnityEngine;

public class UICombatLevelUpController : UIController {

	public Transform textsTrans;
	public UILabel preKingLevel;
	public UILabel curKingLevel;
	public UILabel powerUpValue;
	public UILabel prePowerLimit;
	public UILabel curPowerLimit;
	public UILabel preHeroLvLimit;
	public UILabel curHeroLvLimit;
	
	public Color textColor = Color.green;
	
	public override void init(object param){
		this.transData = param;
		int preLevel = (int)param;
		DPlayerProfile playerInfo = FennoDexApplication.Instance.Variables["DPlayerProfile"] as DPlayerProfile;
		int curLevel = playerInfo.Level_K;
		IPlayer preSpec = FennoDexApplication.getSpecItem<IPlayer>(preLevel.ToString());
		IPlayer curSpec = FennoDexApplication.getSpecItem<IPlayer>(curLevel.ToString());
		
		this.preKingLevel.text = preLevel.ToString();
		this.curKingLevel.text = curLevel.ToString();

		this.powerUpValue.text = curSpec.PowerUp.ToString();
		this.prePowerLimit.text = preSpec.Power.ToString();
		this.curPowerLimit.text = curSpec.Power.ToString();
		this.preHeroLvLimit.text = preLevel.ToString();
		this.curHeroLvLimit.text = curLevel.ToString();
		
		AudioManager.instance.playUiSound("lvUp-1",this.gameObject);
	}
}
