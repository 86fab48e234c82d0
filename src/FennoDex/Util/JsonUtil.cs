/*
 * Looks up entries in the "string" section of the application config. getString uses the stored
 * text as a format pattern and falls back to the key itself when anything fails.
 */
using System;

using UnityEngine;

using LitJson;

using FennoDex.Application;

namespace FennoDex.Util
{
	public class JsonUtil
	{
		
		public static bool getBool (string key)
		{
			try {
				JsonData text = FennoDexApplication.Instance.Config ["string"] as JsonData;
				if (text != null) {
					object uion = text [key];
				}
				// The value is never checked, so this returns false only when reading the config
				// or indexing the key throws.
				return true;
			} catch (Exception) {
				return false;
			}
		}
		
		public static string getString (string key, params object[] values)
		{
			try {
				JsonData text = FennoDexApplication.Instance.Config ["string"] as JsonData;
				if (text != null) {
					JsonData uion = text [key];
					key = (string)uion;
				}
				// If there is no "string" section, the key itself is the format pattern. If the
				// lookup, the cast or the formatting throws, the key is returned unformatted.
				key = string.Format (key, values);
				return key;
			} catch (Exception) {
				return key;
			}
		}
	}
}
