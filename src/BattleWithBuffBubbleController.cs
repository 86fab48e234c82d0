/*
 * Adds nothing to BattleController and inherits its behaviour unchanged.
 */
using UnityEngine;
using com.model.bean.game.spec;
using FennoDex.Application;
using FennoDex.Util;
using FennoDex.StateMachine;

public class BattleWithBuffBubbleController : BattleController
{
}
