/*
 * Fills one skill entry with its icon, name and description, and holds the spec plus the choice
 * controller that created the entry.
 */
using FennoDex.Cache;
using FennoDex.Resource;
using FennoDex.Util;
using FennoDex.UI;
using FennoDex.Application;

using com.model.thrift.game;
using com.model.bean.game.spec;

public class UIKingSkillItemController : UIController
{
    public UISprite uiSkillIcon;
    public UILabel uiSkillName;
    public UILabel uiSkillDescription;

    public UIKingSkillChoiceController choiceCtrl {get; set;}

    public ISkill skillSpec { get; set; }


    public void setInfo(ISkill iSkill){
        LitJson.JsonData stringconfig = FennoDexApplication.Instance.Config["string"] as LitJson.JsonData;
        skillSpec = iSkill;
        uiSkillIcon.spriteName = iSkill.Icon;
        // The name and the description both come from string keys built on the skill's Id.
        uiSkillName.text = FennoDex.Util.JsonUtil.getString("ui.skill.name." + skillSpec.Id);
        uiSkillDescription.text = FennoDex.Util.JsonUtil.getString("ui.skill.discription." + skillSpec.Id);

    }

}
