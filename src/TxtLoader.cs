/*
 * Loads a text file or stream as an array of lines and stores it in Config under the first dot
 * segment of the file name. For example, "names.txt" is stored under "names".
 */
#region using
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using FennoDex.Application;
using FennoDex.Util;
using LitJson;
using UnityEngine;
#endregion
public class TxtLoader:FennoDex.Loader.BaseLoader{
    public TxtLoader()
    {

    }
	public override void loadFromFile(string path, string filePathName)
	{
		string[] splitStr = fileName.Split('.');
        // path and filePathName are joined with no separator, so path must already end with one.
        string[] txt = System.IO.File.ReadAllLines(path + filePathName);
        LuaUtil.setValueWithStringKeyToDictionary(FennoDexApplication.Instance.Config,splitStr[0],txt);
	}
    public override void loadFromStream(Stream stream)
    {
        if (stream == null)
        {
            return;
        }
        string[] splitStr = fileName.Split('.');
        stream.Position = 0;//the api will close this stream automatically.
        var sr = new System.IO.StreamReader(stream);
        List<string> lst = new List<string>();
        // ReadLine returns null at the end of the stream, which ends the loop, so an empty stream
        // gives an empty array.
        var txt = sr.ReadLine();
        while (txt!=null)
        {
            lst.Add(txt);
            txt = sr.ReadLine();
        }
        LuaUtil.setValueWithStringKeyToDictionary(FennoDexApplication.Instance.Config, splitStr[0], lst.ToArray());
    }
}
