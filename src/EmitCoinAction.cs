/*
 * Adds nothing of its own; all behaviour comes from TimingAction.
 */
using UnityEngine;
using FennoDex.Action;

public class EmitCoinAction : TimingAction {
}
