/*
 * Drives one battle skill button for a hero. init takes the hero controller, looks up the hero's
 * active skill spec, and fills in the cost digits, the icon and the head texture. setSkillItem and
 * showHalo mark the skill as ready: they enlarge the icon, play a sound and attach a prepare
 * effect, coloured by the hero's job, to the hero avatar. removeHalo and disableItem undo that and
 * play the splash. The cooldown flag lives on the hero controller, so the item and the hero share
 * it. The UIBattleSkillController in skillCtrl supplies the skill point count and is asked to
 * refresh after state changes.
 */
using UnityEngine;

using FennoDex.Application;
using FennoDex.Util;

public class UIBattleSkillItemController : UIController
{
    public UINumerController num1;
    public UINumerController num2;
    public UISprite icon;
    public UISprite haloKuang1;
    public UISprite haloKuang2;
    public UISprite haloKuang3;
    public UISlider bar;
    public GameObject halo;
    public SkillSplashController splash;
    public UITexture headTex;
    public Transform skillIcon;

    public com.model.thrift.game.DHero heroData { get; private set; }
    public com.model.bean.game.spec.IHero heroSpec { get; private set; }
    public com.model.bean.game.spec.ISkill skillSpec { get; private set; }
    public BattleHeroController heroCtrl { get; private set; }
    private Transform myTrans;

    /// <summary>
    /// Set by showHalo and cleared by removeHalo, so the prepare effect is created at most once
    /// until it is removed.
    /// </summary>
    private bool isPrepared;

    /// <summary>
    /// Reads and writes the flag on heroCtrl, so using it before init has set heroCtrl dereferences
    /// null.
    /// </summary>
    public bool isCD
    {
        get { return heroCtrl.isCD; }
        set { heroCtrl.isCD = value; }
    }

    public UIBattleSkillController skillCtrl { get; set; }

    /// <summary>
    /// param must be a BattleHeroController. If the active skill has no spec, init returns early.
    /// The item is then not registered on the hero, not subscribed to the death event, and myTrans
    /// and headTex stay unset.
    /// </summary>
    public override void init (object param)
    {
        heroCtrl = param as BattleHeroController;
        heroData = heroCtrl.data;
        heroSpec = heroCtrl.spec;
        string skillId = heroSpec.ActiveSkill;
        skillSpec = FennoDexApplication.getSpecItem<com.model.bean.game.spec.ISkill>(skillId);
        if (skillSpec == null) return;
        
        heroCtrl.skillItemCtrl = this;
        isCD = false;
        bar.value = 0.0f;
        heroCtrl.beKilledEvent += disableItem;
        // The cost is split into ones and tens digits. ExpendBubble 23 gives num1 = 3 and num2 =
        // 2, while 123 would pass 12 to num2.
        num1.setNumber(skillSpec.ExpendBubble % 10);
        num2.setNumber(skillSpec.ExpendBubble / 10);
        icon.spriteName = skillSpec.Icon;
        
        // Every button state uses the skill icon, so the button sprite is the same in normal,
        // hover, pressed and disabled states.
        gameObject.GetComponent<UIButton>().normalSprite = skillSpec.Icon;
        gameObject.GetComponent<UIButton>().hoverSprite = skillSpec.Icon;
        gameObject.GetComponent<UIButton>().pressedSprite = skillSpec.Icon;
        gameObject.GetComponent<UIButton>().disabledSprite = skillSpec.Icon;
        
        myTrans = transform;
        
        headTex.mainTexture = heroCtrl.headTex;
    }

    /// <summary>
    /// Returns false while cooling down or when skillCtrl holds zero or fewer points. skillCtrl
    /// must be set before this is called.
    /// </summary>
    public bool canFireSkill ()
    {
        if (isCD)
        {
            return false;
        }
        else if (skillCtrl.curSKillPt <= 0)
        {
            return false;
        }
        
        return true;
    }

    /// <summary>
    /// Runs when the hero is killed. It disables the button, clears the shared cooldown flag, fills
    /// the bar, drops any prepare effect and asks skillCtrl to refresh the row.
    /// </summary>
    private void disableItem ()
    {
        UIButton btn = GetComponent<UIButton>();
        btn.isEnabled = false;
        isCD = false;
        bar.value = 1.0f;
        removeHalo();
        skillCtrl.updateSkillItem();
    }

    public void setSkillItem ()
    {
        // Only bubble battles require a positive point count here. In any other battle type the
        // halo is shown even with zero points.
        if (heroCtrl.ctrlRoot is BattleWithSkillBubbleController && skillCtrl.curSKillPt <= 0)
        {
            return;
        }
        
        showHalo();

        skillCtrl.updateSkillItem();
    }

    public void showHalo ()
    {
        if (isPrepared) return;
        isPrepared = true;

        // 副本小伙伴图标放大
        skillIcon.localScale = new Vector3(1f, 1f, 1f);

        GameObject battleRoot = FennoDexApplication.Instance.Variables["BattleRoot"] as GameObject;

        AudioManager.instance.playUiSound("skill_full", gameObject, false);

        Transform aeTrans = null;
        // Without an avatar, only the icon scale and the sound change. The halo stays hidden and
        // its sprites keep their names.
        if (heroCtrl.avatorCtrl != null)
        {
        	aeTrans = heroCtrl.avatorCtrl.getComponent("ae-3").transform;
            GameObject obj = Instantiate(heroCtrl.roleEffects) as GameObject;
            // The effect is named skillPrepare under the ae-3 node, which is how removeHalo finds
            // it again.
            LuaUtil.initGameObject(obj, aeTrans, "skillPrepare");

            tk2dSprite zhuangshikuang = obj.transform.FindChild("xiaoguo1").FindChild("guang1").GetComponent<tk2dSprite>();
            ParticleSystem lizi = obj.transform.FindChild("xiaoguo1").FindChild("lizi1").GetComponent<ParticleSystem>();

            // Job 1 and job 2 get their own sprite set. Every other job value falls through to the
            // third set.
            if (heroSpec.Job == 1)
            {
                zhuangshikuang.SetSprite("ZS2");
                haloKuang1.spriteName = "ZS-tishi1";
                haloKuang2.spriteName = "ZS-tishi2";
                haloKuang3.spriteName = "ZS-tishi2";
                lizi.startColor = new Color(255f, 129f, 0f);
            }
            else if (heroSpec.Job == 2)
            {
                zhuangshikuang.SetSprite("FS1");
                haloKuang1.spriteName = "FS-tishi1";
                haloKuang2.spriteName = "FS-tishi2";
                haloKuang3.spriteName = "FS-tishi2";
                lizi.startColor = new Color(255f, 255f, 0f);
            }
            else
            {
                zhuangshikuang.SetSprite("MS3");
                haloKuang1.spriteName = "MS-tishi1";
                haloKuang2.spriteName = "MS-tishi2";
                haloKuang3.spriteName = "MS-tishi2";
                lizi.startColor = new Color(0f, 255f, 255f);
            }

            halo.SetActive(true);
        }
    }

    /// <summary>
    /// Runs even when no halo is shown, as it is from disableItem. In that case it still resets the
    /// scale, hides the halo and plays the splash.
    /// </summary>
    public void removeHalo ()
    {
        Transform aeTrans = null;
        if (heroCtrl.avatorCtrl != null)
        	aeTrans = heroCtrl.avatorCtrl.getComponent("ae-3").transform;
        if (aeTrans != null)
        {
            Transform skillPrepare = aeTrans.FindChild("skillPrepare");
            if (skillPrepare != null)
            {
                Destroy(skillPrepare.gameObject);
            }
        }
    
        isPrepared = false;

        // 恢复大小
        skillIcon.localScale = new Vector3(0.85f, 0.85f, 1f);

        halo.gameObject.SetActive(false);

        splash.anim.Play();
    }
}
