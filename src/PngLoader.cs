/*
 * Reads a PNG's raw bytes on load, decodes them into a Texture2D on first request, and reuses that
 * texture afterwards.
 */
using FennoDex.Util;
using UnityEngine;
using FennoDex.Loader;

public class PngLoader : BaseLoader
{
    public byte[] rawData;

    private Texture2D tex;
    public PngLoader()
    {

    }
	public override void loadFromFile(string path, string file)
	{
		rawData = FileUtil.loadFileAsBinary(path, file);		
	}

    /// <summary>
    /// w and h matter only on the first call, and LoadImage then resizes the texture to the image.
    /// </summary>
    public Texture2D getTexture2D(int w,int h)
    {
        if (tex == null)
        {
            tex = new Texture2D(w, h);
            tex.LoadImage(rawData);
        }
        return tex;
    }
}
