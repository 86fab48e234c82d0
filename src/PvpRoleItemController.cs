using UnityEngine;
using com.model.thrift.game;

/// <summary>
/// One enemy slot of the arena scene (an entry of PvpController.itemArray). It holds the enemy the
/// slot shows, which OpenPvpPrepareController hands to the enemy prepare screen when the slot's
/// figure is tapped.
/// </summary>
public class PvpRoleItemController : MonoBehaviour
{
	/// <summary>
	/// Arena record of the enemy shown in the slot, or null while the slot has no enemy.
	/// </summary>
	public DArena arenaData { get; set; }
}
