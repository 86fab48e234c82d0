/*
 * Shows a read-only detail panel for one dish next to one hero's cooking quality. init must run
 * before Unity calls Start, because Start reads the dish ref id and the hero that init takes from
 * the parameter dictionary. Start looks up the food spec and fills the icon, name, formatted
 * cooking time, description and up to four buff lines. It then calls initHero, which fills the
 * quality frame, the quality background, the time-reduction text and a generated head texture.
 * OnDestroy releases that texture.
 */
using System.Collections.Generic;
using UnityEngine;
using LitJson;
using com.model.bean.game.spec;
using com.model.thrift.game;
using FennoDex.Application;
using FennoDex.Util;

public class UIFoodFriendShowController : UIController
{
    public UISprite qualityBox;
    public UISprite qualityBackground;
    public UITexture headTex;
    public UILabel cutTime;
    public UISprite DishIcon;
    public UILabel DishName;
    public UILabel DishTime;
    public UILabel lab1;
    public UILabel lab2;
    public UILabel lab3;
    public UILabel lab4;
    public UILabel DishDescription;

    private string foodItemIdObj;
    private Dictionary<string, object> paramDic;
    private IHero heroInfo;

    /// <summary>
    /// param must be a Dictionary with a string under "foodRefId" and an IHero under "heroInfo". A
    /// null or non-dictionary param leaves paramDic null, and the indexer then throws. A non-string
    /// id makes the cast throw. A wrong hero type turns into null through "as" and fails later in
    /// initHero.
    /// </summary>
    public override void init(object param)
    {
        paramDic = param as Dictionary<string, object>;
        foodItemIdObj=(string)paramDic["foodRefId"];  //菜谱详情ref
        heroInfo = paramDic["heroInfo"] as IHero;
    }

    private void Start()
    {
        IFood foodInfo = FennoDexApplication.getSpecItem<IFood>(this.foodItemIdObj);
        DishIcon.spriteName = foodInfo.Icon;

        JsonData jsonConfig = FennoDexApplication.Instance.Config["string"] as JsonData;
        DishName.text = JsonUtil.getString("ui.food.name."+this.foodItemIdObj);                // 菜肴名称
        // MakeTime is turned into milliseconds and split into zero-padded hours, minutes and
        // seconds. For example, 3725 gives 3725000 ms and shows 01:02:05. Hours do not wrap at 24,
        // so 90000 shows 25:00:00.
        int time = foodInfo.MakeTime*1000;
        string showTime = string.Format("{0:00}:{1:00}:{2:00}", time / (1000 * 60 * 60), time / (1000 * 60) % 60, time / 1000 % 60);
        DishTime.text = JsonUtil.getString("ui.food.time")+" " + showTime;                     // 菜肴时间	
        DishDescription.text = JsonUtil.getString("ui.food.description."+this.foodItemIdObj);  // 菜肴描述

        // 菜肴buff
        string skill1 = foodInfo.HeroBuff[0];
        if (string.IsNullOrEmpty(skill1)) {
            lab1.text = string.Empty;
        }else{
			lab1.text=UITipsController.getSkillDiscription(skill1,1);
		}
		// lab2 is shown only when there are exactly two hero buffs. Any other length, including
		// three, hides it.
		if (foodInfo.HeroBuff.Length==2) {
			lab2.gameObject.SetActive(true);
			string skill2 = foodInfo.HeroBuff[1];
			lab2.text=UITipsController.getSkillDiscription(skill2,1);
		}else{
			lab2.gameObject.SetActive(false);
		}

        // 菜肴情报触发
        if (foodInfo.TeamBuff != 0) {
            // TeamBuff is a fraction shown as a percentage, so 0.05 becomes "+5%".
            lab3.text = JsonUtil.getString("ui.food.buff.teambuff")+ "+" + (foodInfo.TeamBuff*100).ToString() + "%";
            if (!string.IsNullOrEmpty(foodInfo.MonsterBuff)) {
				string skill3 = foodInfo.MonsterBuff;
				lab4.text=UITipsController.getSkillDiscription(skill3,1);
            }else if (foodInfo.GuardianSatiation != 0) {
                lab4.text = JsonUtil.getString("ui.food.buff.guardian") + "+" + foodInfo.GuardianSatiation.ToString();
            }else{
				lab4.gameObject.SetActive(false);
			}
        }else if (!string.IsNullOrEmpty(foodInfo.MonsterBuff)) {
			string skill3 = foodInfo.MonsterBuff;
			lab3.text=UITipsController.getSkillDiscription(skill3,1);
            if (foodInfo.GuardianSatiation != 0) {
                lab4.text = JsonUtil.getString("ui.food.buff.guardian") + "+" + foodInfo.GuardianSatiation.ToString();
            }else{
				lab4.gameObject.SetActive(false);
			}
        }else{
            // This is the fallback when both team buff and monster buff are absent. Guardian
            // satiation is shown even when it is 0, giving "+0".
            lab3.text =  JsonUtil.getString("ui.food.buff.guardian") + "+" + foodInfo.GuardianSatiation.ToString();
			lab4.gameObject.SetActive(false);
		}

		this.initHero();
    }
	
	/// <summary>
	/// The hero's quality number N selects the spec "quality-N" and the sprites "pinzhikN" and
	/// "pinzhidiN". For example, quality 3 uses "quality-3", "pinzhik3" and "pinzhidi3".
	/// </summary>
	public void initHero(){
		int qualityValue=this.heroInfo.Quality;         // 品质值
        string qualitySpec="quality-" + qualityValue.ToString();
        IFoodQulity qualityInfo=FennoDexApplication.getSpecItem<IFoodQulity>(qualitySpec);
		// ReduceMakeFoodTime is a fraction, so 0.1 displays as "-10%".
		cutTime.text = "-" + (qualityInfo.ReduceMakeFoodTime*100).ToString() + "%";

        qualityBox.spriteName = "pinzhik" + this.heroInfo.Quality.ToString();
        qualityBackground.spriteName="pinzhidi" + this.heroInfo.Quality.ToString();
        headTex.mainTexture=UIHeroController.generateHeroHeadTexture(this.heroInfo,true,UIRoleController.CS_HERO_HEAD);
	}

    /// <summary>
    /// The head texture was generated just for this panel, so it is destroyed here before the base
    /// cleanup runs.
    /// </summary>
    protected void OnDestroy(){
        if (this.headTex.mainTexture != null) {
            Destroy(this.headTex.mainTexture);
            this.headTex.mainTexture = null;
        }
        base.OnDestroy();
    }
}
