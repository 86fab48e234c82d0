/*
 * Parses a JSON file or stream with LitJson and stores the result in Config. Files whose names
 * start with "string" load only when their first dot segment ends with the current
 * K0Util.language, and all of them share the key "string". Other files use their first segment as
 * the key.
 */
#region using
using System;
using System.IO;
using FennoDex.Application;
using FennoDex.Util;
using LitJson;
using UnityEngine;
#endregion
public class JsonLoader:FennoDex.Loader.BaseLoader{
    public JsonLoader()
    {

    }
	public override void loadFromFile(string path, string filePathName)
	{
        // The checks use the fileName field, while the read uses filePathName. For example,
        // "string_en.json" loads only when the language is "en".
        string[] splitStr = fileName.Split('.');
        if (fileName.StartsWith("string") && !splitStr[0].EndsWith(K0Util.language))
        {
            Debug.LogError("load language error: current language:" + K0Util.language + " preload language:" + fileName);
            return;
        }
		string txt = FileUtil.loadFileAsText(path, filePathName);

		// A missing file only logs an error and leaves Config unchanged.
		if (txt == null)
		{
			Debug.LogError("filePathName:" + filePathName + " not exist");
		}
		else
		{
			JsonData data = JsonMapper.ToObject(txt);
            string leadName=string.Empty;
            if (fileName.StartsWith("string"))
            {
                leadName = "string";
            }
            else
            {
                leadName = splitStr[0];
            }
            
			LuaUtil.setValueWithStringKeyToDictionary(FennoDexApplication.Instance.Config, leadName, data);
		}
	}
    public override void loadFromStream(Stream stream)
    {
        string[] splitStr = fileName.Split('.');
        if (fileName.StartsWith("string") && !splitStr[0].EndsWith(K0Util.language))
        {
            Debug.LogError("load language error: current language:" + K0Util.language + " preload language:" + fileName);
            return;
        }
        // The language check runs before this, so a mismatched file is rejected even when the
        // stream is null.
        if (stream == null)
        {
            return;
        }
        string leadName = string.Empty;
        if (fileName.StartsWith("string"))
        {
            leadName = "string";
        }
        else
        {
            leadName = splitStr[0];
        }
        // Rewinding lets a stream that was just written or read be parsed from its first byte.
        stream.Position = 0;//the api will close this stream automatically.
        var sr = new System.IO.StreamReader(stream);
        var txt = sr.ReadToEnd();
        JsonData data = JsonMapper.ToObject(txt);
        LuaUtil.setValueWithStringKeyToDictionary(FennoDexApplication.Instance.Config, leadName, data);
    }
}
