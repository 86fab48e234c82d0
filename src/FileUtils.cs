using System.IO;

/// <summary>
/// File helpers of the download tools that take full paths (FennoDex.Util.FileUtil takes a folder
/// and a name, and its MoveFile never replaces a file).
/// </summary>
public class FileUtils
{
	/// <summary>
	/// Moves a file to destFile, replacing a file already there and creating the destination
	/// folder. A missing source does nothing.
	/// </summary>
	public static void MoveCoverage(string sourceFile, string destFile)
	{
		if (!File.Exists(sourceFile))
		{
			return;
		}
		string folder = Path.GetDirectoryName(destFile);
		if (!string.IsNullOrEmpty(folder))
		{
			Directory.CreateDirectory(folder);
		}
		File.Move(sourceFile, destFile, true);
	}
}
