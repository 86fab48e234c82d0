/*
 * A FrameAction subclass that only declares fields for a time object, a monster controller, a text
 * mesh, a public dungeon object and a dungeon controller, with no methods that use them.
 */
using com.message.thrift.city;

using UnityEngine;
using FennoDex.Action;
using FennoDex.Application;
using FennoDex.Network.Http;
using FennoDex.Network.Http.Request;
using FennoDex.Event;
using FennoDex.UI;
using FennoDex.Util;

public class UpdateDungeonTimingAction : FrameAction {
    GameObject timeObj;
    HomeMonsterController monsterCtrl;
    TextMesh mText;
    public GameObject dungeonObject;
    DungeonController dungeonCtrl;
}
