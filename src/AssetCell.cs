/// <summary>
/// One file of a resource or settingtxt list: its path (the key, such as "UI.unity3d"), the hash of
/// its content, the name it is saved under, and the player level from which it is needed.
/// </summary>
public class AssetCell
{
	public string path;
	public string hashCode;
	public string saveFileName;
	public int loadLevel;
}
