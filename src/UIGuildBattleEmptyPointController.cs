/*
 * Keeps the strong point handed to init in dpoint; a param of any other type, or null, leaves
 * dpoint null.
 */
using UnityEngine;
using com.model.thrift.game;
using com.model.bean.game.spec;
using FennoDex.Application;
using FennoDex.UI;
using LitJson;

public class UIGuildBattleEmptyPointController : UIController {
    public DGuildBattleStrongPoint dpoint;

    // Use this for initialization
    void Start() {

    }

    public override void init(object param) {
        dpoint = param as DGuildBattleStrongPoint;
    }
}
