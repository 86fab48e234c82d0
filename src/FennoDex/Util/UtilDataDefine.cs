/*
 * Declares small serializable holder classes that pair string keys with strings, scene objects,
 * assets, actions or delegate targets. Being [Serializable], they can be stored by Unity when used
 * as fields of serialized components.
 */
using System;
using System.Collections.Generic;

using UnityEngine;

using FennoDex.Log;
using FennoDex.Util;
using FennoDex.Action;
using FennoDex.Application;

namespace FennoDex.Util
{
	[Serializable]
	public class DelegateCollection
	{
		public List<DelegateCollectionItem> param;
	}
	
	[Serializable]
	public class StringCollectionItem
	{
		public string key;
		public string value;
	}
	
	[Serializable]
	public class GameObjectCollectionItem
	{
		public string key;
		public GameObject obj;
	}
	
	[Serializable]
	public class ObjectCollectionItem
	{
		public string key;
		public UnityEngine.Object obj;
	}
	
	[Serializable]
	public class ActionCollectionItem
	{
		public AbstractAction action;
		/// <summary>
		/// Reads and writes the same public field, so assigning either one changes the other.
		/// </summary>
		public AbstractAction Action	
		{
			get
			{
				return action;
			}
			set
			{
				action = value;
			}
		}
	}
	
	[Serializable]
	public class DelegateCollectionItem
	{
		public GameObject target;
		/// <summary>
		/// The leading underscore avoids the C# keyword "delegate".
		/// </summary>
		public GameObject _delegate;
	}
}
