/*
 * Shows one team hero on the victory screen with an experience bar that fills from the hero's
 * state before the battle to its state after it. initItem creates the hero model and works out a
 * start fraction and a target value. The target is levels gained plus the new fraction. Update
 * moves the bar between the two and shows only the fractional part. Each wrap past a whole level
 * plays a level-up animation, effect and sound for jumpTime seconds.
 */
using FennoDex.Action;


using com.model.thrift.game;
using com.model.bean.game.spec;
using FennoDex.Util;
using FennoDex.Application;
using FennoDex.UI;


using UnityEngine;

public class UICombatSuccessHeroItemController : UIController
{
    public GameObject heroLevelUpEffect;
    public GameObject avatorPrefab;
    public Transform avatorAnchor;
    public UILabel heroLevel;
    public UISlider heroExpBar;
    public float lerpSpeed = 1;
    public float jumpTime = 0.85f;


    /// <summary>
    /// Start point of the fill, the bar fraction before the battle.
    /// </summary>
    private float tempValue;

    /// <summary>
    /// End point of the fill, measured in levels from the start level; for example, 1.2 means one
    /// level gained plus 20% of the next.
    /// </summary>
    private float targetValue;

    /// <summary>
    /// Bar value from the previous frame; a drop below it marks a level wrap.
    /// </summary>
    private float preValue;

    private UIHeroController heroCtrl;

    private string animName;
    private bool isJump = false;
    private float timer;

    /// <summary>
    /// Progress from 0 to 1 through the fill; reaching 1 stops the Update fill.
    /// </summary>
    private float lerpValue;
    private GameObject effect;

    public void initItem( DHero heroData, DHero preHeroData, Transform viewCameraTrans )
    {
        LitJson.JsonData srtJson = FennoDexApplication.Instance.Config["string"] as LitJson.JsonData;
			
		GameObject heroObj = GameObject.Instantiate( avatorPrefab ) as GameObject;
		
		heroObj.initGameObject(avatorAnchor, null );
		
		heroCtrl = heroObj.GetComponent<UIHeroController>();
        
		heroCtrl.refCameraTrans = viewCameraTrans;
		
		heroCtrl.setData(heroData);

        heroCtrl.setBaseAnimation("idle", 1);
		
		animName = "idle";
		
        initHeroLevelAndExp(heroData, preHeroData);
    }

    private void initHeroLevelAndExp( DHero heroData, DHero preHeroData )
    {
        int heroLevel1 = heroData.Level;

        double exp1 = heroData.CurExp;

        float precent1 = calculateSliderPrecent(heroLevel1, exp1);

        int heroLevel2 = preHeroData.Level;

        double exp2 = preHeroData.CurExp;

        float precent2 = calculateSliderPrecent(heroLevel2, exp2);

        // Example: before the battle level 3 at 0.6, after it level 4 at 0.2, gives a target of 1
        // + 0.2 = 1.2, with the bar starting at 0.6.
        targetValue = heroLevel1 - heroLevel2 + precent1;

        heroExpBar.value = precent2;

        tempValue = precent2;

        this.heroLevel.text = heroLevel1.ToString();
    }

    /// <summary>
    /// Turns total experience into a fraction of the current level. It subtracts the previous
    /// level's Exp2, or 0 at level 1, and divides by this level's Exp1. Example: exp 1500, previous
    /// Exp2 1000 and Exp1 400 give 500 / 400 = 1.25, which the check below reduces to 0.25.
    /// </summary>
    private float calculateSliderPrecent( int level, double exp )
    {
        float preExpMax = 0;
		
		IHeroExp slotExp;
		
        if (level > 1)
        {
			
			slotExp = FennoDexApplication.getSpecItem<IHeroExp>((level - 1).ToString());
			
			preExpMax = slotExp.Exp2;
        }

        float currentSliderMax = 0;
		
		slotExp = FennoDexApplication.getSpecItem<IHeroExp>(level.ToString());
		
        currentSliderMax = slotExp.Exp1;

        float sliderPrecent = (float)(exp - preExpMax) / currentSliderMax;

        // Only one whole level is removed, so a ratio of 2 or more still returns a value of at
        // least 1.
        if (sliderPrecent >= 1)
        {
            sliderPrecent--;
        }
        
        return sliderPrecent;

    }
	
	void Update()
	{
		
		if( lerpValue < 1 )
		{
		float v = 0;
			
            
			// The step is lerpSpeed divided by the span, so the whole fill takes about span /
			// lerpSpeed seconds; a 0.6 span at speed 1 takes 0.6 seconds.
			lerpValue +=  lerpSpeed/(targetValue - tempValue) * Time.deltaTime;
			
			v = Mathf.Lerp(tempValue, targetValue, lerpValue);
			
			// Within 0.01 of the target the value snaps to it and the fill ends, so it does not
			// creep toward the end forever.
			if( Mathf.Abs( targetValue - v ) <=0.01f )
			{
                v = targetValue;
				lerpValue = 1;
			}

            int value1 = (int)v;

            // Only the fractional part is shown; going from 0.99 to 1.02 turns the bar from 0.99
            // to 0.02.
            heroExpBar.value = v - value1;

            // A lower value than the last frame means the bar wrapped past a full level, which
            // starts the victory animation and level-up effect.
            if( heroExpBar.value < preValue )
            {
                heroCtrl.setBaseAnimation("shengli", 1);

                isJump = true;

                effect = GameObject.Instantiate(heroLevelUpEffect) as GameObject;

                effect.initGameObject(avatorAnchor, null);
                
                AudioManager.instance.playUiSound("heroUp-1", gameObject, false);
            }
            
            preValue = heroExpBar.value;
		}

        // After jumpTime seconds the hero goes back to idle and the effect is hidden, not
        // destroyed.
        if (isJump)
        {
            timer += Time.deltaTime;

            if (timer >= jumpTime)
            {
                timer = 0;
                isJump = false;

                heroCtrl.setBaseAnimation("idle", 1);

                effect.SetActive(false);
            }

        }
		

	}
}
