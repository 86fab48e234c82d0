// The plain stand-in for the game's server (the real server is not rebuilt): sets the fields of a
// Thrift message from a JSON object of the run's data folder.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using LitJson;
using Thrift.Collections;
using Thrift.Protocol;

namespace GameServer
{
	/// <summary>
	/// Copies the keys of a JSON object onto the properties of the same name (exact, else ignoring
	/// case), converting each JSON value to the property's type. Nested Thrift structs are built
	/// from a new instance; lists, sets and maps are built anew from the JSON value.
	/// </summary>
	public static class JsonOverlay
	{
		/// <summary>Sets the properties of <paramref name="target"/> named by the keys of <paramref name="json"/>.</summary>
		public static void Apply(object target, JsonData json)
		{
			if (json == null || !json.IsObject)
				throw new FormatException("Expected a JSON object for " + target.GetType().FullName);
			Type type = target.GetType();
			foreach (string key in json.Keys)
			{
				PropertyInfo prop = FindProperty(type, key);
				if (prop == null)
				{
					Console.Error.WriteLine("GameServer: " + type.FullName + " has no property '" + key + "'; key ignored");
					continue;
				}
				prop.SetValue(target, Convert(json[key], prop.PropertyType, type.Name + "." + prop.Name));
			}
		}

		private static PropertyInfo FindProperty(Type type, string name)
		{
			PropertyInfo found = null;
			foreach (PropertyInfo prop in type.GetProperties(BindingFlags.Public | BindingFlags.Instance))
			{
				if (!prop.CanWrite || prop.GetIndexParameters().Length != 0)
					continue;
				if (prop.Name == name)
					return prop;
				if (found == null && string.Equals(prop.Name, name, StringComparison.OrdinalIgnoreCase))
					found = prop;
			}
			return found;
		}

		/// <summary>Converts a JSON value to <paramref name="type"/>; <paramref name="where"/> names it in errors.</summary>
		public static object Convert(JsonData value, Type type, string where)
		{
			Type underlying = Nullable.GetUnderlyingType(type);
			if (value == null)
			{
				if (type.IsValueType && underlying == null)
					throw new FormatException(where + ": null given for " + type.Name);
				return null;
			}
			if (underlying != null)
				type = underlying;

			if (type == typeof(string))
			{
				if (value.IsString)
					return (string)value;
				if (value.IsObject || value.IsArray)
					throw Mismatch(where, type, value);
				return Scalar(value).ToString(CultureInfo.InvariantCulture);
			}
			if (type == typeof(bool))
			{
				if (value.IsBoolean)
					return (bool)value;
				if (value.IsString)
					return bool.Parse((string)value);
				throw Mismatch(where, type, value);
			}
			if (type.IsEnum)
			{
				if (value.IsString)
					return Enum.Parse(type, (string)value, true);
				if (value.IsInt || value.IsLong)
					return Enum.ToObject(type, System.Convert.ToInt64(Scalar(value)));
				throw Mismatch(where, type, value);
			}
			if (type == typeof(sbyte) || type == typeof(byte) || type == typeof(short) || type == typeof(int)
				|| type == typeof(long) || type == typeof(double) || type == typeof(float))
			{
				if (!(value.IsInt || value.IsLong || value.IsDouble || value.IsString))
					throw Mismatch(where, type, value);
				try
				{
					return System.Convert.ChangeType(Scalar(value), type, CultureInfo.InvariantCulture);
				}
				catch (Exception e) when (e is FormatException || e is OverflowException)
				{
					throw new FormatException(where + ": " + value.ToJson() + " cannot become " + type.Name, e);
				}
			}
			if (type == typeof(byte[]))
			{
				if (value.IsString)
					return System.Convert.FromBase64String((string)value);
				throw Mismatch(where, type, value);
			}
			if (typeof(TBase).IsAssignableFrom(type))
			{
				if (!value.IsObject)
					throw Mismatch(where, type, value);
				object obj = Activator.CreateInstance(type);
				Apply(obj, value);
				return obj;
			}
			if (type.IsGenericType)
			{
				Type def = type.GetGenericTypeDefinition();
				Type[] args = type.GetGenericArguments();
				if (def == typeof(List<>))
				{
					if (!value.IsArray)
						throw Mismatch(where, type, value);
					IList list = (IList)Activator.CreateInstance(type);
					for (int i = 0; i < value.Count; i++)
						list.Add(Convert(value[i], args[0], where + "[" + i + "]"));
					return list;
				}
				if (def == typeof(THashSet<>) || def == typeof(HashSet<>))
				{
					if (!value.IsArray)
						throw Mismatch(where, type, value);
					object set = Activator.CreateInstance(type);
					MethodInfo add = type.GetMethod("Add", new Type[] { args[0] });
					for (int i = 0; i < value.Count; i++)
						add.Invoke(set, new object[] { Convert(value[i], args[0], where + "[" + i + "]") });
					return set;
				}
				if (def == typeof(Dictionary<,>))
				{
					if (!value.IsObject)
						throw Mismatch(where, type, value);
					IDictionary map = (IDictionary)Activator.CreateInstance(type);
					foreach (string key in value.Keys)
						map[Key(key, args[0], where)] = Convert(value[key], args[1], where + "[" + key + "]");
					return map;
				}
			}
			throw new FormatException(where + ": cannot set a value of type " + type.FullName + " from JSON");
		}

		/// <summary>A map key: JSON object keys are strings, converted to the map's key type.</summary>
		private static object Key(string key, Type type, string where)
		{
			if (type == typeof(string))
				return key;
			if (type.IsEnum)
				return Enum.Parse(type, key, true);
			if (type == typeof(bool))
				return bool.Parse(key);
			if (type == typeof(sbyte) || type == typeof(short) || type == typeof(int) || type == typeof(long) || type == typeof(double))
				return System.Convert.ChangeType(key, type, CultureInfo.InvariantCulture);
			throw new FormatException(where + ": map key type " + type.FullName + " cannot come from a JSON key");
		}

		/// <summary>The CLR value of a JSON scalar, formatted invariantly when turned to a string.</summary>
		private static IConvertible Scalar(JsonData value)
		{
			if (value.IsString)
				return (string)value;
			if (value.IsInt)
				return (int)value;
			if (value.IsLong)
				return (long)value;
			if (value.IsDouble)
				return (double)value;
			if (value.IsBoolean)
				return (bool)value ? "true" : "false";
			throw new FormatException("not a JSON scalar");
		}

		private static FormatException Mismatch(string where, Type type, JsonData value)
		{
			return new FormatException(where + ": JSON " + value.GetJsonType() + " cannot become " + type.Name);
		}
	}
}
