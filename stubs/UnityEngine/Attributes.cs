// Stand-in for the Unity engine (a host program, not rebuilt here): the inspector attributes the
// scripts carry; they mark fields and classes and do nothing else.
using System;

namespace UnityEngine
{
	/// <summary>A private field the editor saves (Instantiate copies it too).</summary>
	[AttributeUsage(AttributeTargets.Field)]
	public sealed partial class SerializeField : Attribute { }

	/// <summary>A public field the inspector hides.</summary>
	[AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
	public sealed partial class HideInInspector : Attribute { }

	/// <summary>A component that needs another on the same object.</summary>
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed partial class RequireComponent : Attribute
	{
		public RequireComponent(Type requiredComponent) { }
	}

	/// <summary>Places a component in the editor's menu.</summary>
	[AttributeUsage(AttributeTargets.Class)]
	public sealed partial class AddComponentMenu : Attribute
	{
		public AddComponentMenu(string menuName) { }
	}

	/// <summary>A script that runs in the editor too.</summary>
	[AttributeUsage(AttributeTargets.Class)]
	public sealed partial class ExecuteInEditMode : Attribute { }
}
