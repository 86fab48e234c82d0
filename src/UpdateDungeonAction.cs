/*
 * An empty Unity component: it declares no fields or methods, so attaching it adds no behaviour.
 */
using UnityEngine;
using FennoDex.Action;
using FennoDex.Event;
using FennoDex.Util;

public class UpdateDungeonAction : MonoBehaviour {

}
