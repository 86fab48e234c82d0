using System.Collections.Generic;
using System.IO;
using System.Text;

/// <summary>
/// A list of resource or settingtxt files with its version and the app version it belongs to.
/// Text form: "version=N" and "appVersion=V" lines, then one line per file:
/// path, hash, saved file name and load level, separated by tabs.
/// </summary>
public class AssetFileTool
{
	public int version;
	public string appVersion;
	public Dictionary<string, AssetCell> assetCells = new Dictionary<string, AssetCell>();

	public static AssetFileTool LoadFromString(string text)
	{
		AssetFileTool tool = new AssetFileTool();
		foreach (string raw in text.Split('\n'))
		{
			string line = raw.Trim('\r', ' ');
			if (line.Length == 0 || line.StartsWith("#"))
			{
				continue;
			}
			if (line.StartsWith("version="))
			{
				tool.version = int.Parse(line.Substring("version=".Length));
				continue;
			}
			if (line.StartsWith("appVersion="))
			{
				tool.appVersion = line.Substring("appVersion=".Length);
				continue;
			}
			string[] fields = line.Split('\t');
			AssetCell cell = new AssetCell();
			cell.path = fields[0];
			cell.hashCode = fields.Length > 1 ? fields[1] : "";
			cell.saveFileName = fields.Length > 2 && fields[2].Length > 0 ? fields[2] : cell.path;
			cell.loadLevel = fields.Length > 3 ? int.Parse(fields[3]) : 0;
			tool.assetCells[cell.path] = cell;
		}
		return tool;
	}

	public string SaveToString()
	{
		StringBuilder sb = new StringBuilder();
		sb.Append("version=").Append(version).Append('\n');
		sb.Append("appVersion=").Append(appVersion).Append('\n');
		foreach (AssetCell cell in assetCells.Values)
		{
			sb.Append(cell.path).Append('\t').Append(cell.hashCode).Append('\t')
				.Append(cell.saveFileName).Append('\t').Append(cell.loadLevel).Append('\n');
		}
		return sb.ToString();
	}

	public void SaveToFile(string path)
	{
		Directory.CreateDirectory(Path.GetDirectoryName(path));
		File.WriteAllText(path, SaveToString());
	}

	/// <summary>
	/// What changes from the old list to the new one: files only in the old (delete), only in the
	/// new (add), and in both with another hash (change).
	/// </summary>
	public static void Compare(AssetFileTool oldTool, AssetFileTool newTool, out List<AssetCell> delete, out List<AssetCell> add, out List<AssetCell> change)
	{
		delete = new List<AssetCell>();
		add = new List<AssetCell>();
		change = new List<AssetCell>();
		foreach (AssetCell cell in oldTool.assetCells.Values)
		{
			if (!newTool.assetCells.ContainsKey(cell.path))
			{
				delete.Add(cell);
			}
		}
		foreach (AssetCell cell in newTool.assetCells.Values)
		{
			AssetCell old;
			if (!oldTool.assetCells.TryGetValue(cell.path, out old))
			{
				add.Add(cell);
			}
			else if (old.hashCode != cell.hashCode)
			{
				change.Add(cell);
			}
		}
	}
}
