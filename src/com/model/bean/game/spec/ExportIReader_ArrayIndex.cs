/*
 * Converts delimited text cells into typed values and generates C# reader classes for
 * tab-separated data tables. ExportAllIClass walks the .cs files in the Bean folder and resolves
 * each one to a type in com.model.bean.game.spec. It asks ExportIClass for reader source built
 * from that type's public properties, then writes one {Name}Reader.cs per type plus an
 * IReaderManager.cs whose switch picks a reader from a table's first line. The generated readers
 * call the ConvertType methods at run time, so the property types handled in ExportIClass and the
 * parsers here must stay in step.
 */
using UnityEngine;
using System.Collections;
using System.Text;
using System;
using System.IO;
using System.Collections.Generic;
using System.Reflection;
using System.Globalization;


/// <summary>
/// String-to-value converters called by the readers; parse failures throw, and the float and double
/// parsers use the invariant culture.
/// </summary>
public class ConvertType
{
	/// <summary>
	/// Uses the current culture, unlike the float and double parsers; it throws on empty or
	/// non-numeric text and on values outside int range.
	/// </summary>
	public static int ToInt(string value)
	{
		return int.Parse(value);
	}
	public static long ToLong(string value)
	{
		return long.Parse(value);
	}
	public static float ToFloat(string value)
	{
		// The invariant culture keeps "1.5" readable where a comma is the decimal separator.
		return float.Parse(value, CultureInfo.InvariantCulture);
	}
	public static double ToDouble(string value)
	{
		return double.Parse(value, CultureInfo.InvariantCulture);
	}
	/// <summary>
	/// Splits on every comma and keeps empty entries, so "1,2" gives {1,2}, but "" or "1,,2" yields
	/// an empty cell and int.Parse throws a FormatException.
	/// </summary>
	public static int[] ToArrayInt(string value)
	{
		string[] datas = value.Split(',');
		int[] arr = new int[datas.Length];
		for (int i = 0; i < datas.Length; i++)
		{
			arr[i] = int.Parse(datas[i]);
		}
		return arr;
	}
	public static long[] ToArrayLong(string value)
	{
		string[] datas = value.Split(',');
		long[] arr = new long[datas.Length];
		for (int i = 0; i < datas.Length; i++)
		{
			arr[i] = long.Parse(datas[i]);
		}
		return arr;
	}
	public static float[] ToArrayFloat(string value)
	{
		string[] datas = value.Split(',');
		float[] arr = new float[datas.Length];
		for (int i = 0; i < datas.Length; i++)
		{
			arr[i] = float.Parse(datas[i], CultureInfo.InvariantCulture);
		}
		return arr;
	}
	public static double[] ToArrayDouble(string value)
	{
		string[] datas = value.Split(',');
		double[] arr = new double[datas.Length];
		for (int i = 0; i < datas.Length; i++)
		{
			arr[i] = double.Parse(datas[i], CultureInfo.InvariantCulture);
		}
		return arr;
	}
	/// <summary>
	/// Unlike the numeric versions, this never fails on content: "" gives a one-element array
	/// holding "", and "a,,b" keeps the empty middle cell.
	/// </summary>
	public static string[] ToArrayString(string value)
	{
		string[] datas = value.Split(',');
		return datas;
	}
	/// <summary>
	/// Rows are separated by a double comma and cells by a single comma, so "1,2,,3,4" becomes
	/// "1,2" and "3,4", giving {{1,2},{3,4}}. The column count is taken from the first row only. A
	/// shorter later row leaves zeros in its trailing cells, and a longer one indexes past the
	/// array bound and throws. Empty rows from runs of separators are dropped, and an empty input
	/// leaves no rows, so datas[0] throws.
	/// </summary>
	public static int[,] ToArray2Int(string value)
	{
		string[] datas = value.Split(new[] { ",," }, StringSplitOptions.RemoveEmptyEntries);
		string[] rowDatas = datas[0].Split(',');
		int[,] arr2 = new int[datas.Length, rowDatas.Length];
		for (int i = 0; i < datas.Length; i++)
		{
			rowDatas = datas[i].Split(',');
			for (int j = 0; j < rowDatas.Length; j++)
			{
				arr2[i, j] = int.Parse(rowDatas[j]);
			}
		}
		return arr2;
	}
	public static long[,] ToArray2Long(string value)
	{
		string[] datas = value.Split(new[] { ",," }, StringSplitOptions.RemoveEmptyEntries);
		string[] rowDatas = datas[0].Split(',');
		long[,] arr2 = new long[datas.Length, rowDatas.Length];
		for (int i = 0; i < datas.Length; i++)
		{
			rowDatas = datas[i].Split(',');
			for (int j = 0; j < rowDatas.Length; j++)
			{
				arr2[i, j] = long.Parse(rowDatas[j]);
			}
		}
		return arr2;
	}
	/// <summary>
	/// Same layout as ToArray2Int, but cells parse with the invariant culture, so "1.5,2,,3,4.25"
	/// gives a 2x2 array.
	/// </summary>
	public static float[,] ToArray2Float(string value)
	{
		string[] datas = value.Split(new[] { ",," }, StringSplitOptions.RemoveEmptyEntries);
		string[] rowDatas = datas[0].Split(',');
		float[,] arr2 = new float[datas.Length, rowDatas.Length];
		for (int i = 0; i < datas.Length; i++)
		{
			rowDatas = datas[i].Split(',');
			for (int j = 0; j < rowDatas.Length; j++)
			{
				arr2[i, j] = float.Parse(rowDatas[j], CultureInfo.InvariantCulture);
			}
		}
		return arr2;
	}
	public static double[,] ToArray2Double(string value)
	{
		string[] datas = value.Split(new[] { ",," }, StringSplitOptions.RemoveEmptyEntries);
		string[] rowDatas = datas[0].Split(',');
		double[,] arr2 = new double[datas.Length, rowDatas.Length];
		for (int i = 0; i < datas.Length; i++)
		{
			rowDatas = datas[i].Split(',');
			for (int j = 0; j < rowDatas.Length; j++)
			{
				arr2[i, j] = double.Parse(rowDatas[j], CultureInfo.InvariantCulture);
			}
		}
		return arr2;
	}
	/// <summary>
	/// Same layout as ToArray2Int with cells kept as text; the trailing cells of a shorter row stay
	/// null.
	/// </summary>
	public static string[,] ToArray2String(string value)
	{
		string[] datas = value.Split(new[] { ",," }, StringSplitOptions.RemoveEmptyEntries);
		string[] rowDatas = datas[0].Split(',');
		string[,] arr2 = new string[datas.Length, rowDatas.Length];
		for (int i = 0; i < datas.Length; i++)
		{
			rowDatas = datas[i].Split(',');
			for (int j = 0; j < rowDatas.Length; j++)
			{
				arr2[i, j] = rowDatas[j];
			}
		}
		return arr2;
	}
	/// <summary>
	/// Entries are comma-separated key:value pairs, so "atk:5,def:3" gives {atk=5, def=3}. The
	/// indexer lets a repeated key keep its last value instead of throwing. An entry without a
	/// colon throws IndexOutOfRangeException at kv[1], and text after a second colon is dropped, so
	/// "a:1:2" maps a to 1.
	/// </summary>
	public static Dictionary<string, int> ToDicStr2Int(string value)
	{
		string[] datas = value.Split(',');
		Dictionary<string, int> dic = new Dictionary<string, int>();
		foreach (string item in datas)
		{
			string[] kv = item.Split(':');
			dic[kv[0]] = int.Parse(kv[1]);
		}
		return dic;
	}
	public static Dictionary<string, long> ToDicStr2Long(string value)
	{
		string[] datas = value.Split(',');
		Dictionary<string, long> dic = new Dictionary<string, long>();
		foreach (string item in datas)
		{
			string[] kv = item.Split(':');
			dic[kv[0]] = long.Parse(kv[1]);
		}
		return dic;
	}
	public static Dictionary<string, float> ToDicStr2Float(string value)
	{
		string[] datas = value.Split(',');
		Dictionary<string, float> dic = new Dictionary<string, float>();
		foreach (string item in datas)
		{
			string[] kv = item.Split(':');
			dic[kv[0]] = float.Parse(kv[1], CultureInfo.InvariantCulture);
		}
		return dic;
	}
	public static Dictionary<string, double> ToDicStr2Double(string value)
	{
		string[] datas = value.Split(',');
		Dictionary<string, double> dic = new Dictionary<string, double>();
		foreach (string item in datas)
		{
			string[] kv = item.Split(':');
			dic[kv[0]] = double.Parse(kv[1], CultureInfo.InvariantCulture);
		}
		return dic;
	}
	/// <summary>
	/// Values stay as text under the same pair rules, so "a:x,a:y" yields {a=y}.
	/// </summary>
	public static Dictionary<string, string> ToDicStr2Str(string value)
	{
		string[] datas = value.Split(',');
		Dictionary<string, string> dic = new Dictionary<string, string>();
		foreach (string item in datas)
		{
			string[] kv = item.Split(':');
			dic[kv[0]] = kv[1];
		}
		return dic;
	}
}

/// <summary>
/// Both string templates below go through string.Format, so every literal brace in them is doubled.
/// </summary>
public class ExportIReader_ArrayIndex
{
	/// <summary>
	/// Set to each property's name as ExportIClass visits it, leaving the last one handled.
	/// </summary>
	private string debugField;
	public string debugVal;
	private string debugId;
	private string groupName;
	/// <summary>
	/// {0} receives the case lines built in ExportAllIClass. The generated Reader takes the
	/// stream's first line as the group name and passes the rest of the stream to the matching
	/// reader. It returns an empty dictionary for an unknown name.
	/// </summary>
	private string modelManagerClass = @"
		using System;
		using System.Collections.Generic;
		using System.IO;
namespace com.model.bean.game.spec{{

		public class IReaderManager
		{{


			public static Dictionary<string,object> Reader(out string groupName,StreamReader sr){{
				groupName = sr.ReadLine();
				switch(groupName){{
					{0}
					default:

						return new Dictionary<string,object>();
						
				}}
				return new Dictionary<string,object>();
			}}
		}}
}}
";
	/// <summary>
	/// {0}, {3} and {4} get the bean type name, {1} the property count, {2} the register lines and
	/// {5} the assignment lines. At run time the reader skips three lines and reads the
	/// tab-separated field names. It capitalises the first letter of each name and maps it to its
	/// column in indexDict. The register lines then fill indexArray with each property's column, in
	/// property order. A property whose name is missing from the header makes the indexDict lookup
	/// throw KeyNotFoundException. Rows are read until a blank line or the end of the stream and
	/// are stored under obj.Id.
	/// </summary>
	private string modelClass = @"	
	using UnityEngine;
	using System.Collections.Generic;
	using System.IO;
	using System;

	namespace com.model.bean.game.spec{{
		public class {0}Reader {{


		private static readonly char[] m_splitChars = {{ '\t' }};

		public static Dictionary<string,object>  Reader(StreamReader sr){{
			Dictionary<string,object> cacheDatas = new Dictionary<string,object>();

//			string groupName = sr.ReadLine();
			string className = sr.ReadLine();
			string space1 = sr.ReadLine();
			string space2 = sr.ReadLine();
			string fieldName = sr.ReadLine();
			string[] filedNames = fieldName.Split(m_splitChars,StringSplitOptions.RemoveEmptyEntries);
			for(int i=0;i<filedNames.Length;i++){{
				filedNames[i] = filedNames[i].Substring(0,1).ToUpperInvariant()+filedNames[i].Substring(1);
			}}
			Dictionary<string,int> indexDict = new Dictionary<string,int>();
			for(int i=0;i<filedNames.Length;i++){{
				indexDict[filedNames[i]] = i;
			}}
			int[] indexArray = new int[{1}];
			int startIndex = 0;
			{2}

			string line = sr.ReadLine();
			while(!string.IsNullOrEmpty(line)){{
				string[] datas = line.Split(m_splitChars);


				{3} obj = new {4}();
				int i =0;
				{5}
				

				cacheDatas[obj.Id] = (obj);
				line = sr.ReadLine();
			}}
			return cacheDatas;
		}}
	}}
}}";

	/// <summary>
	/// Deleting and recreating the output folder removes readers whose bean files are gone. The
	/// file name minus ".cs" must equal the class name. Type.GetType with a namespace-qualified
	/// name and no assembly searches only the calling assembly and mscorlib, so bean classes
	/// elsewhere are logged and skipped.
	/// </summary>
	public void ExportAllIClass()
	{
		if (Directory.Exists(Application.dataPath + "/Script/K0/Model/BeanReader/"))
		{
			Directory.Delete(Application.dataPath + "/Script/K0/Model/BeanReader/", true);
		}
		Directory.CreateDirectory(Application.dataPath + "/Script/K0/Model/BeanReader/");
		DirectoryInfo folder = new DirectoryInfo(Application.dataPath + "/Script/K0/Model/Bean");
		FileInfo[] allFiles = folder.GetFiles();
		StringBuilder readBuilder = new StringBuilder();
		foreach (FileInfo item2 in allFiles)
		{
			if (!item2.Name.EndsWith(".cs"))
			{
				continue;
			}
			string className = item2.Name.Replace(".cs", string.Empty);
			string typeName = "com.model.bean.game.spec." + className;
			Type type = Type.GetType(typeName);
			if (type == null)
			{
				Debug.LogError("not class:" + typeName);
				continue;
			}
			// Each resolved type adds one case keyed by its class name, which must match the
			// group-name line at the top of that type's data.
			readBuilder.AppendLine("case \"" + className + "\":return " + className + "Reader.Reader(sr);break;");
			string allLines = ExportIClass(type);
			string file = Application.dataPath + "/Script/K0/Model/BeanReader/" + className + "Reader.cs";
			// OpenOrCreate does not truncate, so an existing file is deleted first to keep old
			// tail bytes from outliving shorter new content.
			if (File.Exists(file))
			{
				File.Delete(file);
			}
			using (StreamWriter sw = new StreamWriter(File.Open(file, FileMode.OpenOrCreate, FileAccess.ReadWrite)))
			{
				sw.Write(allLines);
			}
		}
		// Written after the loop, so the switch holds a case for every reader generated in this
		// run.
		string managerContent = string.Format(modelManagerClass, readBuilder.ToString());
		using (StreamWriter sw = new StreamWriter(File.Open(Application.dataPath + "/Script/K0/Model/BeanReader/IReaderManager.cs", FileMode.OpenOrCreate, FileAccess.ReadWrite)))
		{
			sw.Write(managerContent);
		}
	}
	/// <summary>
	/// Every public property adds exactly one register line and one assignment-or-skip line, in the
	/// same order, so the generated counter i stays in step with startIndex. The k-th assignment
	/// therefore reads the column stored in indexArray[k]. For example, properties Id and Hp with
	/// the header "hp\tid" give indexArray {1,0}, so Id reads datas[1].
	/// </summary>
	public string ExportIClass(Type type)
	{
		PropertyInfo[] infos = type.GetProperties();
		StringBuilder sb = new StringBuilder();
		StringBuilder register = new StringBuilder();
		for (int i = 0; i < infos.Length; i++)
		{
			string fieldName = infos[i].Name;
			debugField = fieldName;
			PropertyInfo v = infos[i];
			if (v == null)
			{
				Debug.LogError("not exist field:" + fieldName);
				continue;
			}
			// The register line is emitted before the type check, so even a property of an
			// unsupported type needs a matching header column.
			register.AppendLine("indexArray[startIndex++] = indexDict[\"" + fieldName + "\"];");
			if (v.PropertyType == typeof(int[]))
			{
				sb.AppendLine("obj." + fieldName + " = ConvertType.ToArrayInt(datas[indexArray[i++]]);");
			}
			else if (v.PropertyType == typeof(int[,]))
			{
				sb.AppendLine("obj." + fieldName + " = ConvertType.ToArray2Int(datas[indexArray[i++]]);");
			}
			else if (v.PropertyType == typeof(int))
			{
				sb.AppendLine("obj." + fieldName + " = ConvertType.ToInt(datas[indexArray[i++]]);");
			}
			else if (v.PropertyType == typeof(long[]))
			{
				sb.AppendLine("obj." + fieldName + " = ConvertType.ToArrayLong(datas[indexArray[i++]]);");
			}
			else if (v.PropertyType == typeof(long[,]))
			{
				sb.AppendLine("obj." + fieldName + " = ConvertType.ToArray2Long(datas[indexArray[i++]]);");
			}
			else if (v.PropertyType == typeof(long))
			{
				sb.AppendLine("obj." + fieldName + " = ConvertType.ToLong(datas[indexArray[i++]]);");
			}
			else if (v.PropertyType == typeof(float[]))
			{
				sb.AppendLine("obj." + fieldName + " = ConvertType.ToArrayFloat(datas[indexArray[i++]]);");
			}
			else if (v.PropertyType == typeof(float[,]))
			{
				sb.AppendLine("obj." + fieldName + " = ConvertType.ToArray2Float(datas[indexArray[i++]]);");
			}
			else if (v.PropertyType == typeof(float))
			{
				sb.AppendLine("obj." + fieldName + " = ConvertType.ToFloat(datas[indexArray[i++]]);");
			}
			else if (v.PropertyType == typeof(double[]))
			{
				sb.AppendLine("obj." + fieldName + " = ConvertType.ToArrayDouble(datas[indexArray[i++]]);");
			}
			else if (v.PropertyType == typeof(double[,]))
			{
				sb.AppendLine("obj." + fieldName + " = ConvertType.ToArray2Double(datas[indexArray[i++]]);");
			}
			else if (v.PropertyType == typeof(double))
			{
				sb.AppendLine("obj." + fieldName + " = ConvertType.ToDouble(datas[indexArray[i++]]);");
			}
			else if (v.PropertyType == typeof(string[]))
			{
				sb.AppendLine("obj." + fieldName + " = ConvertType.ToArrayString(datas[indexArray[i++]]);");
			}
			else if (v.PropertyType == typeof(string[,]))
			{
				sb.AppendLine("obj." + fieldName + " = ConvertType.ToArray2String(datas[indexArray[i++]]);");
			}
			else if (v.PropertyType == typeof(string))
			{
				// Strings are stored exactly as read.
				sb.AppendLine("obj." + fieldName + " = (datas[indexArray[i++]]);");
			}
			else if (typeof(IDictionary).IsAssignableFrom(v.PropertyType))
			{
				if (v.PropertyType.GetGenericArguments()[1] == typeof(int))
				{
					sb.AppendLine("obj." + fieldName + " = ConvertType.ToDicStr2Int(datas[indexArray[i++]]);");
				}
				else if (v.PropertyType.GetGenericArguments()[1] == typeof(long))
				{
					sb.AppendLine("obj." + fieldName + " = ConvertType.ToDicStr2Long(datas[indexArray[i++]]);");
				}
				else if (v.PropertyType.GetGenericArguments()[1] == typeof(float))
				{
					sb.AppendLine("obj." + fieldName + " = ConvertType.ToDicStr2Float(datas[indexArray[i++]]);");
				}
				else if (v.PropertyType.GetGenericArguments()[1] == typeof(double))
				{
					sb.AppendLine("obj." + fieldName + " = ConvertType.ToDicStr2Double(datas[indexArray[i++]]);");
				}
				else if (v.PropertyType.GetGenericArguments()[1] == typeof(string))
				{
					sb.AppendLine("obj." + fieldName + " = ConvertType.ToDicStr2Str(datas[indexArray[i++]]);");
				}
				else
				{
					Debug.LogError(type.Name + "'s field " + fieldName + " is not suitable in map parser.");
					sb.AppendLine("i++;");
				}
			}
			else if (v.PropertyType.IsEnum)
			{
				// Enum properties get a register line and a skip in place of an assignment, so later
				// assignments keep their column index.
				Debug.LogError("enummmmmmmmmmmmmmm--------" + type.Name + "'s field " + fieldName + " is not suitable in map parser.");
				sb.AppendLine("i++;");
			}
			else
			{
				// Other types, such as bool or nested classes, also get only a skip and stay
				// unset.
				Debug.LogError(type.Name + "'s field " + fieldName + " is not suitable in type parser.");
				sb.AppendLine("i++;");
			}
		}
		// The argument order follows placeholders {0} to {5}; infos.Length sizes indexArray to
		// match one register line per property.
		return string.Format(modelClass, type.Name, infos.Length, register.ToString(), type.Name, type.Name, sb.ToString());
	}
}
