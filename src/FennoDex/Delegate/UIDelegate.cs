using System.Reflection;
using FennoDex.Lua;
using UnityEngine;

namespace FennoDex.Delegate
{
    /// <summary>
    /// The click handler of a widget: the click the UI sends (OnClick) reaches the subclass's own
    /// onClick(GameObject), which the subclasses declare with or without override; a press or
    /// release (OnPress) reaches its onPress(GameObject, bool) when it has one.
    /// </summary>
    public class UIDelegate : LuaWrapper
    {
        public virtual void onClick(GameObject obj)
        {
        }

        private void OnClick()
        {
            MethodInfo handler = GetType().GetMethod("onClick", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, new[] { typeof(GameObject) }, null);
            if (handler != null)
            {
                handler.Invoke(this, new object[] { gameObject });
            }
        }

        private void OnPress(bool isPressed)
        {
            MethodInfo handler = GetType().GetMethod("onPress", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, new[] { typeof(GameObject), typeof(bool) }, null);
            if (handler != null)
            {
                handler.Invoke(this, new object[] { gameObject, isPressed });
            }
        }
    }
}
