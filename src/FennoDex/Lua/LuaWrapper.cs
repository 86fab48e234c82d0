/*
 * Unity component that holds a name plus object and string collections, and cancels its own
 * pending Invoke calls when destroyed.
 */
using UnityEngine;

namespace FennoDex.Lua
{
	public class LuaWrapper : MonoBehaviour
	{
		public string
			luaName;

		public FennoDex.Util.GameObjectCollection
			gameObjectParam;

		public FennoDex.Util.StringCollection
			stringParam;

		protected void OnDestroy()
		{
			CancelInvoke();
		}
	}
}
