using FennoDex.Cache;
using FennoDex.Resource;
using FennoDex.Util;
using FennoDex.UI;
using FennoDex.Application;

using com.model.thrift.game;
using com.model.bean.game.spec;

/// <summary>
/// Skill slot icon; setInfo replaces the sprite with the given skill's icon.
/// </summary>
public class UIKingSkillIconController : UIController
{

    public UISprite uiSkillIcon;

    public ISkill skillInfo{get; set;}

    public UnityEngine.GameObject indexObj {get; set;}

    public void setInfo(ISkill skill) {
        skillInfo = skill;
        uiSkillIcon.spriteName = skillInfo.Icon;
    }

     //Change the layer of the GameObject "go" and his childs.  
    //Change whithout condition.  
    private void exchangeLayer(UnityEngine.GameObject go, int mask)  
    {  
        //Set the new layer to the GameObject "go"  
        go.layer = mask;  
  
        //Do the same for each childs of the GameObject.  
        for(int i=go.transform.childCount ; i>=1 ;i--){  
            // Walking children from last to first covers every child, and the recursion reaches
            // the whole hierarchy.
            exchangeLayer(go.transform.GetChild(i-1).gameObject, mask);  
        }  
    }  
}
