/*
 * Base for buildings that can show an action button. The static pair tracks the building whose
 * button is currently shown and the one queued to show next. Subclasses fill in setData,
 * showButton and hideButton.
 */
using UnityEngine;
using FennoDex.Controller;
using com.model.bean.game.spec;
using FennoDex.Application;
using FennoDex.Util;

public class BaseBuildingController : ReloadableController,IInteractional
{
    static private BaseBuildingController _curShowButtonBuilding = null;
    static public BaseBuildingController curShowButtonBuilding{
        get{
            return _curShowButtonBuilding;
        }set{
            _curShowButtonBuilding = value;
        }
    }
    static private BaseBuildingController _willShowButtonBuilding;
    static public BaseBuildingController willShowButtonBuilding{
        get{
            return _willShowButtonBuilding;
        }set{
            // Null clears the queue. Any other value is stored only if its pos is zero or more and
            // its GameObject name differs from the shown building's; otherwise the previous queued
            // value stays.
            if(value == null){
                _willShowButtonBuilding = null;
            }else if(value.pos >= 0 && (curShowButtonBuilding == null || value.name != curShowButtonBuilding.name)) {
                _willShowButtonBuilding = value;
            }
        }
    }

    public int pos = 0;
    public BuildButtonController buildedButtonCtrl;
    public BuildButtonController buildingButtonCtrl;

    public virtual void setData(object data) {

    }

    public virtual void showButton() {

    }

    public virtual void hideButton() {
        
    }
}
