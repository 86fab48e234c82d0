/*
 * Reads a Thrift binary-encoded struct and hands it to LuaUtil.setValueWithStringKeyToDictionary
 * together with the application Config. The struct's class name is the file name without its
 * four-character extension. The Config key is the dot segment just before the extension.
 */
using System;
using System.IO;
using FennoDex.Application;
using FennoDex.Util;
using Thrift.Protocol;
using Thrift.Transport;
public class BinLoader : FennoDex.Loader.BaseLoader
{
    public BinLoader()
    {

    }
    public override void loadFromFile(string path, string file)
    {
        byte[] arr = FileUtil.loadFileAsBinary(path, file);
        using (var stream = new MemoryStream(arr))
        {
            TProtocol tp = new TBinaryProtocol(new TMemoryBuffer(arr));
            // For example, "Game.Item.bin" gives the type "Game.Item" and the key "Item". The name
            // needs at least one dot before the extension.
            string tName = file.Substring(0, file.Length - 4);
            string[] names = file.Split('.');
            // If the name does not resolve, Type.GetType returns null and CreateInstance throws.
            TBase tb = Activator.CreateInstance(Type.GetType(tName)) as TBase;
            tb.Read(tp);
            LuaUtil.setValueWithStringKeyToDictionary(FennoDexApplication.Instance.Config, names[names.Length - 2], tb);
        }  
    }

    // The config and setting actions hand every loader a stream; its bytes are the Thrift struct.
    public override void loadFromStream(Stream stream)
    {
        using (var ms = new MemoryStream())
        {
            stream.CopyTo(ms);
            LoadFromBytes(ms.ToArray());
        }
    }

    public override void LoadFromBytes(byte[] datas)
    {
        TProtocol tp = new TBinaryProtocol(new TMemoryBuffer(datas));
        // This reads the fileName field rather than a parameter, so the field must be set before
        // this runs, as BaseLoader.load and loadFromLocal both do.
        string tName = fileName.Substring(0, fileName.Length - 4);
        string[] names = fileName.Split('.');
        TBase tb = Activator.CreateInstance(Type.GetType(tName)) as TBase;
        tb.Read(tp);
        LuaUtil.setValueWithStringKeyToDictionary(FennoDexApplication.Instance.Config, names[names.Length - 2], tb);
    }
}
