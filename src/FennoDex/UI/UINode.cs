using FennoDex.Resource;
using FennoDex.Util;
using UnityEngine;

namespace FennoDex.UI
{
    /// <summary>
    /// Makes UI objects from bundle prefabs. uiCamera is the camera object the UI is drawn with.
    /// </summary>
    public class UINode
    {
        public static Camera uiCamera;

        /// <summary>
        /// A copy of the named prefab of a loaded bundle, placed under parent with the prefab's
        /// name; null when the bundle or the prefab is missing.
        /// </summary>
        public static GameObject create(string bundleName, string uiName, Transform parent)
        {
            if (string.IsNullOrEmpty(uiName))
            {
                return null;
            }
            Object prefab = ResourceManager.Instance.loadFromBundle(bundleName, uiName);
            if (prefab == null)
            {
                return null;
            }
            GameObject ui = Object.Instantiate(prefab) as GameObject;
            LuaUtil.initGameObject(ui, parent, uiName);
            return ui;
        }
    }
}
