/*
 * A dropped bubble that is collected only once, either by a click or, in auto battle,
 * automatically after it lands. In a skill-bubble battle it flies to the current skill hero of its
 * colour type and bursts in that hero's job colour. If there is no such hero, it is cleared and
 * bursts in its own colour.
 */
using UnityEngine;

public class BubbleController : DropObjectController
{
    public int colorType { get; set; }

    BattleController bc;
    protected void Update()
    {
        base.Update();
        // In auto battle a grounded bubble collects itself, and hasCollected keeps this to a
        // single onClick.
        if (battleCtrl != null && battleCtrl.isAuto)
        {
            if (hasTouchGround)
            {
                if (!hasCollected)
                {
                    onClick();
                }
            }
        }
    }

    public override void onClick()
    {
       
        // The flag is set before any work, so a second click or a later auto-collect frame returns
        // at once.
        if (hasCollected) return;
        hasCollected = true;
        if (bc == null)
        {
            // The battle controller is looked up once from the shared "BattleRoot" variable and
            // cached in bc for later clicks.
            GameObject ga = FennoDex.Application.FennoDexApplication.Instance.Variables["BattleRoot"] as GameObject;
            bc = ga.GetComponent<BattleController>();
        }

        if (bc is BattleWithSkillBubbleController)
        {
            skillBubbleOnClick();
        }
        else
        {
            buffBubbleOnClick();
        }
    }

    void skillBubbleOnClick()
    {
        BattleWithSkillBubbleController skillCtrl = bc as BattleWithSkillBubbleController;
        HeroController hero = skillCtrl.getCurSkillHero(colorType);
        if (hero != null)
        {
            bool r = initLinear(hero.transform.position);
            if (r)
            {
                skillCtrl.bubbleReached(hero);
                // Job 1 to 3 each pick an RGBA burst colour, with every channel given as a 0-255
                // value divided by 256. Any other job gives no burst.
                if (hero.spec.Job == 1)
                {
                    boom(251 / 256f, 126 / 256f, 30 / 256f, 1);
                }
                else if (hero.spec.Job == 2)
                {
                    boom(225 / 256f, 251 / 256f, 34 / 256f, 1);
                }
                else if (hero.spec.Job == 3)
                {
                    boom(68 / 256f, 225 / 256f, 218 / 256f, 1);
                }

            }
        }
        else
        {
            bool r = setNull();
            if (r)
            {
                if (colorType == 1)
                {
                    boom(251 / 256f, 126 / 256f, 30 / 256f, 1);
                }
                else if (colorType == 2)
                {
                    boom(225 / 256f, 251 / 256f, 34 / 256f, 1);
                }
                else if (colorType == 3)
                {
                    boom(68 / 256f, 225 / 256f, 218 / 256f, 1);
                }
            }
        }
        AudioManager.instance.playSound("col-bub", this.gameObject, false, 1f);
    }

    void buffBubbleOnClick()
    {

    }
}
