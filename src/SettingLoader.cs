/*
 * Parses a settings stream with IReaderManager.Reader, which yields a group name and that group's
 * map. The map is filed under that name inside the Config "spec" dictionary. File loads open the
 * file and go through the same stream path. Parse errors are caught and logged with the group name
 * instead of being thrown.
 */
#region using
using System;
using System.Collections.Generic;
using System.IO;
using FennoDex.Application;
using FennoDex.Log;
using FennoDex.Util;
using com.model.bean.game.spec;
#endregion

public class SettingLoader : FennoDex.Loader.BaseLoader
{
    private string debugField;
    public string debugVal;
    private string debugId;
    string groupName;

    public SettingLoader()
    {

    }
    public override void loadFromFile(string path, string filePathName)
    {
        path.Replace("\\", "/");
        if (!path.EndsWith("/")) path += "/";
        using (FileStream fs = System.IO.File.OpenRead(path + "/" + filePathName))
        {
            loadFromStream(fs);
        }
    }

    public override void loadFromStream(System.IO.Stream stream)
    {
        try
        {
            Dictionary<string, Dictionary<string, object>> groupDic = null;
            object groupDicObj = null;
            // The first load creates and registers "spec", and later loads add to that same
            // dictionary.
            if (FennoDexApplication.Instance.Config.TryGetValue("spec", out groupDicObj))
            {
                groupDic = groupDicObj as Dictionary<string, Dictionary<string, object>>;
            }
            else
            {
                groupDic = new Dictionary<string, Dictionary<string, object>>();
                FennoDexApplication.Instance.Config.Add("spec", groupDic);
            }


            using (StreamReader sr = new StreamReader(stream))
            {
                var subMap = IReaderManager.Reader(out groupName, sr);
                // This is an indexer assignment, so a group loaded again replaces its earlier map
                // instead of throwing.
                groupDic[groupName] = subMap;
            }
        }
        catch (Exception e)
        {
            Logger.e(e.Message+" at:"+e.StackTrace);
            Logger.e("parse xml failed. group : " + groupName + " id : " + debugId + " field : " + debugField + " debugVal:" + debugVal);
        }
        
        
    }
}
