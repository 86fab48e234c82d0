/*
 * Generates C# reader source files for the bean classes found as .cs files in the Bean script
 * folder. ExportAllIClass clears and recreates the BeanReader output folder. For each bean it
 * resolves the type by reflection and calls ExportIClass, which turns the type's properties into
 * switch cases inside the modelClass template. It writes one <Name>Reader.cs per bean and collects
 * a dispatch case for each. After the loop it fills modelManagerClass with those cases and writes
 * IReaderManager.cs.
 */
using UnityEngine;
using System.Collections;
using System;
using System.IO;
using System.Collections.Generic;
using System.Text;
using System.Reflection;

public class ExportIReader_Switch {


	/// <summary>
	/// Holds the name of the property ExportIClass is currently handling, so after a run it is the
	/// last property processed.
	/// </summary>
	private string debugField;
	public string debugVal;
	private string debugId;

	private string groupName;

	/// <summary>
	/// Fed to string.Format, so doubled braces come out as single braces and {0} receives the
	/// collected case lines. The generated Reader takes the first line of the stream as the group
	/// name and hands the rest to the matching bean reader. Unknown names return an empty
	/// dictionary.
	/// </summary>
	private string modelManagerClass =
		"\n" +
		"\t\tusing System;\n" +
		"\t\tusing System.Collections.Generic;\n" +
		"\t\tusing System.IO;\n" +
		"namespace com.model.bean.game.spec{{\n" +
		"\n" +
		"\t\tpublic class IReaderManager\n" +
		"\t\t{{\n" +
		"\n" +
		"\n" +
		"\t\t\tpublic static Dictionary<string,object> Reader(out string groupName,StreamReader sr){{\n" +
		"\t\t\t\tgroupName = sr.ReadLine();\n" +
		"\t\t\t\tswitch(groupName){{\n" +
		"\t\t\t\t\t{0}\n" +
		"\t\t\t\t\tdefault:\n" +
		"\n" +
		"\t\t\t\t\t\treturn new Dictionary<string,object>();\n" +
		"\t\t\t\t\t\n" +
		"\t\t\t\t}}\n" +
		"\t\t\t\treturn new Dictionary<string,object>();\n" +
		"\t\t\t}}\n" +
		"\t\t}}\n" +
		"}}\n";

	/// <summary>
	/// {0}, {1} and {2} all receive the bean type name and {3} receives the property cases. The
	/// generated code skips three lines after the group name, then reads the tab-separated header.
	/// It capitalises the first letter of each header name so "id\tname" matches properties Id and
	/// Name. It then builds one object per row until a null or empty line, keyed by obj.Id, so a
	/// later row with the same Id replaces an earlier one.
	/// </summary>
	private string modelClass =
		"\t\n" +
		"\t\tusing UnityEngine;\n" +
		"\t\tusing System.Collections.Generic;\n" +
		"\t\tusing System.IO;\n" +
		"\t\n" +
		"\t\tnamespace com.model.bean.game.spec{{\n" +
		"\t\t\tpublic class {0}Reader {{\n" +
		"\t\n" +
		"\t\n" +
		"\t\t\tprivate static readonly char[] m_splitChars = {{ '\\t' }};\n" +
		"\t\n" +
		"\t\t\tpublic static Dictionary<string,object>  Reader(StreamReader sr){{\n" +
		"\t\t\t\tDictionary<string,object> cacheDatas = new Dictionary<string,object>();\n" +
		"\t\n" +
		"\t//\t\t\tstring groupName = sr.ReadLine();\n" +
		"\t\t\t\tstring className = sr.ReadLine();\n" +
		"\t\t\t\tstring space1 = sr.ReadLine();\n" +
		"\t\t\t\tstring space2 = sr.ReadLine();\n" +
		"\t\t\t\tstring fieldName = sr.ReadLine();\n" +
		"\t\t\t\tstring[] filedNames = fieldName.Split(m_splitChars);\n" +
		"\t\t\t\tfor(int i=0;i<filedNames.Length;i++){{\n" +
		"\t\t\t\t\tif(string.IsNullOrEmpty(filedNames[i])){{\n" +
		"\t\t\t\t\t\tcontinue;\n" +
		"\t\t\t\t\t}}\n" +
		"\t\t\t\t\tfiledNames[i] = filedNames[i].Substring(0,1).ToUpperInvariant()+filedNames[i].Substring(1);\n" +
		"\t\t\t\t}}\n" +
		"\t\t\t\tstring line = sr.ReadLine();\n" +
		"\t\t\t\twhile(!string.IsNullOrEmpty(line)){{\n" +
		"\t\t\t\t\tstring[] datas = line.Split(m_splitChars);\n" +
		"\t\n" +
		"\t\n" +
		"\t\t\t\t\t{1} obj = new {2}();\n" +
		"\t\t\t\t\tfor(int i=0;i<filedNames.Length;i++){{\n" +
		"\t\n" +
		"\t\t\t\t\t\tswitch(filedNames[i]){{\n" +
		"\t{3}\n" +
		"\t\t\t\t\t\t}}\n" +
		"\t\n" +
		"\t\t\t\t\t}}\n" +
		"\t\t\t\t\t\n" +
		"\t\n" +
		"\t\t\t\t\tcacheDatas[obj.Id] = (obj);\n" +
		"\t\t\t\t\tline = sr.ReadLine();\n" +
		"\t\t\t\t}}\n" +
		"\t\t\t\treturn cacheDatas;\n" +
		"\t\t\t}}\n" +
		"\t\t}}\n" +
		"\t}}";


	public void ExportAllIClass(){
		//初始化输出目录
		if (Directory.Exists (Application.dataPath + "/Script/K0/Model/BeanReader/")) {
			// Deleting recursively ensures readers of beans that no longer exist do not survive
			// into the new output.
			Directory.Delete (Application.dataPath + "/Script/K0/Model/BeanReader/",true);
		}
		Directory.CreateDirectory(Application.dataPath + "/Script/K0/Model/BeanReader/");



		//遍历输出
		DirectoryInfo beanReaderDir = new DirectoryInfo (Application.dataPath + "/Script/K0/Model/Bean");

		FileInfo[] beanReaderFiles = beanReaderDir.GetFiles ();


		StringBuilder readerAllCase = new StringBuilder ();

		foreach (FileInfo fileInfo in beanReaderFiles) {
			// Skips non-source files; Unity's "Item.cs.meta" ends in ".meta" and is dropped here.
			if(!fileInfo.Name.EndsWith(".cs")){
				continue;
			}

			// Removes every ".cs" occurrence, e.g. "Item.cs" becomes "Item", which is also the
			// name used in the generated case and reader file.
			string bName = fileInfo.Name.Replace(".cs",string.Empty);
			string className = "com.model.bean.game.spec."+bName;

			// A namespace-qualified name without an assembly name is looked up only in the calling
			// assembly and mscorlib. Bean classes compiled elsewhere are therefore logged and
			// skipped.
			Type type = Type.GetType (className);

			if (type == null) {
				Debug.LogError ("not class:"+className);
				continue;
			}


			// The case label must equal the group name written as the first line of a data file
			// for IReaderManager to reach this reader.
			readerAllCase.AppendLine("case \""+ bName+"\":return "+bName+"Reader.Reader(sr);break;");
			string writeStr = ExportIClass (type);


			string exportPath = Application.dataPath + "/Script/K0/Model/BeanReader/" + bName + "Reader.cs";

			// OpenOrCreate does not truncate an existing file, so the old file is removed first to
			// avoid leftover trailing text.
			if (File.Exists (exportPath)) {
				File.Delete (exportPath);
			}

			StreamWriter sw = new StreamWriter(File.Open(exportPath,FileMode.OpenOrCreate,FileAccess.ReadWrite));
			

			sw.Write(writeStr);


			sw.Close();

		}
	
		// Runs only after the loop, so the manager lists exactly the beans whose types resolved.
		string managerStr = string.Format (modelManagerClass, readerAllCase.ToString());
		
			string exportManagerPath = Application.dataPath + "/Script/K0/Model/BeanReader/IReaderManager.cs";
			
			
			// No delete is needed here because the folder was recreated at the start and holds no
			// previous manager file.
			StreamWriter sw1 = new StreamWriter(File.Open(exportManagerPath,FileMode.OpenOrCreate,FileAccess.ReadWrite));
			
			
			sw1.Write(managerStr);
			
			
			
			sw1.Close();
	}

	/// <summary>
	/// Builds the modelClass source for one bean type. Each public property whose type matches
	/// exactly one of the listed types gets a case assigning the converted cell. Other properties
	/// are only logged, so their columns are ignored by the generated reader.
	/// </summary>
	public string ExportIClass(Type type){

		StringBuilder sb = new StringBuilder ();

		StringBuilder sb2 = new StringBuilder ();
			
		// Case order does not matter, because the generated loop dispatches on the header name and
		// reads the cell at the same column index.
		PropertyInfo[] fieldInfos = type.GetProperties ();
		for (int i = 0; i < fieldInfos.Length; i++) {
			
				
			string fieldName = fieldInfos[i].Name;
			
			
			debugField = fieldName;
			
				
			PropertyInfo property =  fieldInfos[i];
			if(property==null){
				Debug.LogError("not exist field:"+ fieldName);
				continue;
			}
			
			// Comparisons are on the exact type. Nullable or unsigned numbers, lists and other
			// types fall through to the error at the end.
			if(property.PropertyType == typeof(int[])){
				sb.AppendLine("case \""+fieldName+"\":obj."+fieldName+" = ConvertType.ToArrayInt(datas[i]);break;");
			}else if(property.PropertyType == typeof(int[,])){
				sb.AppendLine("case \""+fieldName+"\":obj."+fieldName+" = ConvertType.ToArray2Int(datas[i]);break;");
			}else if(property.PropertyType == typeof(int)){
				sb.AppendLine("case \""+fieldName+"\":obj."+fieldName+" = ConvertType.ToInt(datas[i]);break;");
			}else if(property.PropertyType == typeof(long[])){
				sb.AppendLine("case \""+fieldName+"\":obj."+fieldName+" = ConvertType.ToArrayLong(datas[i]);break;");
			}else if(property.PropertyType == typeof(long[,])){
				sb.AppendLine("case \""+fieldName+"\":obj."+fieldName+" = ConvertType.ToArray2Long(datas[i]);break;");
			}else if(property.PropertyType == typeof(long)){
				sb.AppendLine("case \""+fieldName+"\":obj."+fieldName+" = ConvertType.ToLong(datas[i]);break;");
			}else if(property.PropertyType == typeof(float[])){
				sb.AppendLine("case \""+fieldName+"\":obj."+fieldName+" = ConvertType.ToArrayFloat(datas[i]);break;");
			}else if(property.PropertyType == typeof(float[,])){
				sb.AppendLine("case \""+fieldName+"\":obj."+fieldName+" = ConvertType.ToArray2Float(datas[i]);break;");
			}else if(property.PropertyType == typeof(float)){
				sb.AppendLine("case \""+fieldName+"\":obj." + fieldName + " = ConvertType.ToFloat(datas[i]);break;");
			}else if(property.PropertyType == typeof(double[])){
				sb.AppendLine("case \""+fieldName+"\":obj."+fieldName+" = ConvertType.ToArrayDouble(datas[i]);break;");
			}else if(property.PropertyType == typeof(double[,])){
				sb.AppendLine("case \""+fieldName+"\":obj."+fieldName+" = ConvertType.ToArray2Double(datas[i]);break;");
			}else if(property.PropertyType == typeof(double)){
				sb.AppendLine("case \""+fieldName+"\":obj."+fieldName+" = ConvertType.ToDouble(datas[i]);break;");
			}else if(property.PropertyType == typeof(string[])){
				sb.AppendLine("case \""+fieldName+"\":obj."+fieldName+" = ConvertType.ToArrayString(datas[i]);break;");
			}else if(property.PropertyType == typeof(string[,])){
				sb.AppendLine("case \""+fieldName+"\":obj."+fieldName+" = ConvertType.ToArray2String(datas[i]);break;");
			}else if(property.PropertyType == typeof(string)){
				// String properties take the raw cell text with no conversion.
				sb.AppendLine("case \""+fieldName+"\":obj." + fieldName + " = datas[i];break;");
			}else if( typeof(System.Collections.IDictionary).IsAssignableFrom(property.PropertyType)){
				if(property.PropertyType.GetGenericArguments()[1] == typeof(int)){
					sb.AppendLine("case \""+fieldName+"\":obj."+fieldName+" = ConvertType.ToDicStr2Int(datas[i]);break;");
				}else if(property.PropertyType.GetGenericArguments()[1] == typeof(long)){
					sb.AppendLine("case \""+fieldName+"\":obj."+fieldName+" = ConvertType.ToDicStr2Long(datas[i]);break;");
				}else if(property.PropertyType.GetGenericArguments()[1] == typeof(float)){
					sb.AppendLine("case \""+fieldName+"\":obj."+fieldName+" = ConvertType.ToDicStr2Float(datas[i]);break;");
				}else if(property.PropertyType.GetGenericArguments()[1] == typeof(double)){
					sb.AppendLine("case \""+fieldName+"\":obj."+fieldName+" = ConvertType.ToDicStr2Double(datas[i]);break;");
				}else if(property.PropertyType.GetGenericArguments()[1] == typeof(string)){
					sb.AppendLine("case \""+fieldName+"\":obj."+fieldName+" = ConvertType.ToDicStr2Str(datas[i]);break;");
				}else{
					Debug.LogError(type.Name+"'s field "+ fieldName +" is not suitable in map parser.");
				}
			}else if(property.PropertyType.IsEnum){
				Debug.LogError("enummmmmmmmmmmmmmm--------"+type.Name+"'s field "+ fieldName +" is not suitable in map parser.");
			}else{
				Debug.LogError(type.Name+"'s field "+ fieldName +" is not suitable in type parser.");
			}
			
			
		}
				
		// Only the short type name is inserted, so the generated reader refers to the bean
		// unqualified from inside the same namespace.
		return string.Format (modelClass, type.Name, type.Name,type.Name,sb.ToString());
	}
}
