/*
 * Shows a hero head in a compact skill slot and fills its cooldown mask each frame from the hero
 * controller's cdValue. The mask is forced full while the hero is in the DIE state or its
 * curBattle[2] is zero or less, and the killed event also fills it and shows the dead flag.
 */
using UnityEngine;

using com.model.thrift;

public class UIBattleSkillItemKingController : UIItemController
{
    public UITexture heroHeadTex;
    public GameObject deadFlag;

    public UISprite cdMark;

    private BattleHeroController heroCtrl;

    public override void InitItem (object param)
    {
        heroCtrl = param as BattleHeroController;
        deadFlag.SetActive(false);
        heroCtrl.beKilledEvent += disableItem;
        heroHeadTex.mainTexture = heroCtrl.headTex;

        // The hero starts in cooldown as soon as this slot is set up.
        heroCtrl.isCD = true;
    }

    private void disableItem ()
    {
        deadFlag.SetActive(true);
        cdMark.fillAmount = 1.0f;
    }

    /// <summary>
    /// Reads heroCtrl, so it relies on InitItem having run before the first frame.
    /// </summary>
    private void Update ()
    {
        if (heroCtrl.getCurStateName().Equals("DIE") || heroCtrl.curBattle[2] <= 0)
        {
            cdMark.fillAmount = 1.0f;
            return;
        }
        cdMark.fillAmount = heroCtrl.cdValue;
    }
}
