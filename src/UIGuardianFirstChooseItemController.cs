/*
 * Drives one entry of the first-choice grid. InitItem shows an idle model of the guardian at
 * evolution level 1 and the guardian's element icon, then wires the toggle to onChange. When the
 * toggle turns on, onChange writes the guardian id into the root controller's choosenGuardian. It
 * also builds a numbered list of the guardian's level-0 bonuses into the root's guardianTech
 * label.
 */
using com.model.thrift.game;
using FennoDex.Util;
using FennoDex.Application;
using UnityEngine;
using LitJson;
using com.model.bean.game.spec;

public class UIGuardianFirstChooseItemController : UIItemController
{
    public UnityEngine.Transform avatorTrans;

    public UISprite elementIcon;

    public GameObject guardianPrefab;

    public UIToggle toggle;

    public Transform cameraTrans { get; set; }

    public UIGuardianFirstChooseController uiRootCtrl { get; set; }

    public IGuardian guardianSpec { get; private set; }

    private JsonData str;

    /// <summary>
    /// onChange returns early until InitItem has finished, so toggle events raised during setup do
    /// nothing.
    /// </summary>
    private bool isInited = false;

    public override void InitItem(object param)
    {
        guardianSpec = param as IGuardian;
        str = FennoDexApplication.Instance.Config["string"] as JsonData;

        DGuardian guardianData = new DGuardian();
        guardianData.RefId = guardianSpec.Id;
        // This is a display-only record: only the spec id and evolution level 1 are set before the
        // model is given it.
        guardianData.EvoLevel = 1;

        GameObject guardianObj = Instantiate(guardianPrefab) as GameObject;
        LuaUtil.initGameObject(guardianObj, avatorTrans, guardianSpec.Id);
        UIGuardianController guardianCtrl = guardianObj.GetComponent<UIGuardianController>();
        guardianCtrl.setData(guardianData);
        guardianCtrl.refCameraTrans = cameraTrans;
        guardianCtrl.setBaseAnimation("idle");
        // The element number picks the sprite; for example, Element 2 gives "ui-icon-buff-2".
        elementIcon.spriteName = "ui-icon-buff-" + guardianSpec.Element;
        toggle.onChange.Add(new EventDelegate(onChange));
        // The entry with id "guardian-1" starts out selected.
        if (guardianSpec.Id.Equals("guardian-1"))
        {
            toggle.value = true;
        }
		isInited = true;
    }

    public void onChange()
    {
        if (!isInited)
        {
            return;
        }
        if (toggle.value)
        {
            this.uiRootCtrl.choosenGuardian = guardianSpec.Id;

            // The tech spec key is "0_" plus the element, so element 3 reads "0_3". Each non-zero
            // bonus adds a numbered line, and count advances only for lines that are added. If
            // only HeroProperty and MonsterHp are set, the text is "1.…\n2.…".
            IGuardianTech techSpec = FennoDexApplication.getSpecItem<IGuardianTech>("0_" + guardianSpec.Element);
            string str = string.Empty;
            int count = 0;
            string elementDesc = JsonUtil.getString("ui.element." + guardianSpec.Element);
            if (techSpec.HeroProperty != 0)
            {
                str += (++count) + "." + JsonUtil.getString("ui.guild.guardiantech2", elementDesc) + "\n";
            }
            if (techSpec.BuildingUpTime != 0)
            {
				str += (++count) + "." + JsonUtil.getString("ui.guild.guardiantech4", elementDesc) + "\n";
            }
            if (techSpec.MonsterHp != 0)
            {
				str += (++count) + "." + JsonUtil.getString("ui.guild.guardiantech1") + "\n";
            }
            if (techSpec.MonsterPower != 0)
            {
				str += (++count) + "." + JsonUtil.getString("ui.guild.guardiantech5") + "\n";
            }
            if (techSpec.WarriorHp != 0)
            {
				str += (++count) + "." + JsonUtil.getString("ui.guild.guardiantech6") + "\n";
            }
            if (techSpec.MonsterDefend != 0)
            {
				str += (++count) + "." + JsonUtil.getString("ui.guild.guardiantech7") + "\n";
			}
            if (techSpec.PriestCure != 0)
            {
				str += (++count) + "." + JsonUtil.getString("ui.guild.guardiantech8") + "\n";
			}
            // TrimEnd drops the trailing newline of the last line; when no bonus is set, the label
            // becomes empty.
            this.uiRootCtrl.guardianTech.text = str.TrimEnd('\n');
        }
    }
}
