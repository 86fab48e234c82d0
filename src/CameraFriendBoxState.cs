using System.Collections.Generic;
using FennoDex.Application;
using FennoDex.Util;
using UnityEngine;

/// <summary>
/// State of the home camera pushed by FriendBoxDungeonDelegate at a friend's home: glides the
/// camera up or down to a dungeon layer holding a box to open. The layers with boxes are the
/// visit's "haveBoxDungeonLayer"; each push takes the one after the layer shown last
/// ("friendBoxLayer", dropped when the visit ends), back to the first after the last. The camera
/// stays where it is when there is no such layer.
/// </summary>
public class CameraFriendBoxState : CameraMoveState
{
	public CameraFriendBoxState()
	{
		name = "CAMERA_FRIEND_BOX";
	}

	protected override bool isVertical
	{
		get { return true; }
	}

	/// <summary>
	/// Picks the next layer with a box and keeps it as "friendBoxLayer".
	/// </summary>
	protected override Vector3 getTargetPosition()
	{
		var variables = FennoDexApplication.Instance.Variables;
		List<int> boxLayers = null;
		if (variables.ContainsKey("haveBoxDungeonLayer"))
		{
			boxLayers = variables["haveBoxDungeonLayer"] as List<int>;
		}
		if (boxLayers == null || boxLayers.Count == 0)
		{
			return homeCtrl.cameraTrans.position;
		}
		int next = 0;
		if (variables.ContainsKey("friendBoxLayer"))
		{
			// A layer no longer in the list gives -1, so the first layer comes next.
			next = boxLayers.IndexOf((int)variables["friendBoxLayer"]) + 1;
			if (next >= boxLayers.Count)
			{
				next = 0;
			}
		}
		int layer = boxLayers[next];
		LuaUtil.setValueWithStringKeyToDictionary(variables, "friendBoxLayer", layer);
		DungeonController ctrl;
		if (homeCtrl.underTable.TryGetValue(layer, out ctrl) && ctrl != null)
		{
			return ctrl.getCameraPosition();
		}
		return homeCtrl.cameraTrans.position;
	}
}
