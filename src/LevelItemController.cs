using UnityEngine;

/// <summary>
/// One level icon placed on a level map (the world, the skyland). The scene gives it its level
/// record and the scene camera through initLevelItem, and calls onClick when the icon is tapped.
/// A subclass builds what the icon shows in onReload while it is in view of the camera.
/// </summary>
public class LevelItemController : ReloadableController
{
	/// <summary>
	/// Prefab of the monster standing on a boss level.
	/// </summary>
	public GameObject monsterPrefab;

	/// <summary>
	/// Where the monster is placed.
	/// </summary>
	public Transform monsterAnchor;

	/// <summary>
	/// Gives the icon its level record (a Thrift struct such as DLevel) and the camera that decides
	/// whether it is in view.
	/// </summary>
	public virtual void initLevelItem(Thrift.Protocol.TBase levelData, Transform cameraTrans)
	{
		refCameraTrans = cameraTrans;
	}

	/// <summary>
	/// The icon was tapped. A plain level icon does nothing.
	/// </summary>
	public virtual void onClick()
	{
	}
}
