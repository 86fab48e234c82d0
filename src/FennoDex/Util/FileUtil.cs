/*
 * Reads, writes, deletes, moves and copies files from a base directory plus a file name that may
 * carry subfolders. Every method first turns backslashes into forward slashes, makes the directory
 * end with a slash, and appends any folder parts of the name to that directory, so callers may use
 * either separator. The create methods make the directory, call DeleteFile, then write.
 */
using System;
using System.IO;

using UnityEngine;

using FennoDex.Log;

namespace FennoDex.Util
{
	public class FileUtil
	{
		public static void CreateTextFile (string path, string fileName, string content)
		{			
			FennoDex.Log.Logger.d ("create " + fileName + ":" + path);
			// Normalising here means the split below only has to handle '/'.
			path = path.Replace ("\\", "/");
			if (!path.EndsWith ("/")) {
				path += "/";
			}
			
			fileName = fileName.Replace ("\\", "/");
			// Example: path "data/save/" with name "a/b/c.txt" gives parts a, b, c.txt, so path
			// becomes "data/save/a/b/" and the name becomes "c.txt".
			string[] fileArray = fileName.Split ('/');
			if (fileArray.Length > 1) {
				for (int i=0; i<fileArray.Length-1; i++) {
					path += fileArray [i];
					path += "/";
				}
			}
			// A name with no slash splits into one part, so the name stays as it was.
			fileName = fileArray [fileArray.Length - 1];
			
			if(!Directory.Exists(path))
			{
				Directory.CreateDirectory(path);
			}
			
			// Removes any existing file first, so the write always starts from an empty file.
			DeleteFile(path, fileName);
			
			File.WriteAllText(path + fileName, content);
		}
		
		public static void CreateBinaryFile (string path, string fileName, byte[] content)
		{			
			FennoDex.Log.Logger.d ("create " + fileName + ":" + path);
			path = path.Replace ("\\", "/");
			if (!path.EndsWith ("/")) {
				path += "/";
			}
			
			fileName = fileName.Replace ("\\", "/");
			string[] fileArray = fileName.Split ('/');
			if (fileArray.Length > 1) {
				for (int i=0; i<fileArray.Length-1; i++) {
					path += fileArray [i];
					path += "/";
				}
			}
			fileName = fileArray [fileArray.Length - 1];
			
			if(!Directory.Exists(path))
			{
				Directory.CreateDirectory(path);
			}
			
			DeleteFile(path, fileName);
			
			// The delete above means existing bytes are never mixed into the new content.
			File.WriteAllBytes(path + fileName, content);
		}
		
		public static void DeleteFile (string path, string fileName)
		{
			path = path.Replace ("\\", "/");
			if (!path.EndsWith ("/")) {
				path += "/";
			}
			
			fileName = fileName.Replace ("\\", "/");
			string[] fileArray = fileName.Split ('/');
			if (fileArray.Length > 1) {
				for (int i=0; i<fileArray.Length-1; i++) {
					path += fileArray [i];
					path += "/";
				}
			}
			fileName = fileArray [fileArray.Length - 1];
			
			// A missing file is silently ignored rather than treated as an error.
			if (File.Exists (path + fileName)) {
				File.Delete (path + fileName);
			}
		}
		
		public static void MoveFile(string fileName, string sourPath, string destPath)
		{
			sourPath = sourPath.Replace ("\\", "/");
			if (!sourPath.EndsWith ("/")) {
				sourPath += "/";
			}
			
			destPath = destPath.Replace ("\\", "/");
			if (!destPath.EndsWith ("/")) {
				destPath += "/";
			}
			
			if(!Directory.Exists(destPath))
			{
				Directory.CreateDirectory(destPath);
			}
			
			fileName = fileName.Replace ("\\", "/");
			// Folder parts of the name extend only the source path; the destination receives just
			// the final name, so "a/c.txt" moves to destPath + "c.txt".
			string[] fileArray = fileName.Split ('/');
			if (fileArray.Length > 1) {
				for (int i=0; i<fileArray.Length-1; i++) {
					sourPath += fileArray[i];
					sourPath += "/";
				}
			}
			fileName = fileArray [fileArray.Length - 1];
			
			// A missing source file makes the call do nothing.
			if(File.Exists(sourPath + fileName))
			{
				// File.Move throws if a file of that name already exists at the destination.
				File.Move(sourPath + fileName, destPath + fileName);
			}
		}
		
		
		public static void CopyFile(string fileName, string sourPath, string destPath)
		{
			sourPath = sourPath.Replace ("\\", "/");
			if (!sourPath.EndsWith ("/")) {
				sourPath += "/";
			}
			
			destPath = destPath.Replace ("\\", "/");
			if (!destPath.EndsWith ("/")) {
				destPath += "/";
			}
			
			if(!Directory.Exists(destPath))
			{
				Directory.CreateDirectory(destPath);
			}
			
			fileName = fileName.Replace ("\\", "/");
			string[] fileArray = fileName.Split ('/');
			if (fileArray.Length > 1) {
				for (int i=0; i<fileArray.Length-1; i++) {
					sourPath += fileArray[i];
					sourPath += "/";
				}
			}
			fileName = fileArray [fileArray.Length - 1];
			
			if(File.Exists(sourPath + fileName))
			{
				// This overload of File.Copy does not overwrite and throws IOException if the
				// destination file exists.
				File.Copy(sourPath + fileName, destPath + fileName);
			}
		}
		
		public static byte[] loadFileAsBinary (string path, string fileName)
		{
			path = path.Replace ("\\", "/");
			if (!path.EndsWith ("/")) {
				path += "/";
			}
			
			fileName = fileName.Replace ("\\", "/");
			string[] fileArray = fileName.Split ('/');
			if (fileArray.Length > 1) {
				for (int i=0; i<fileArray.Length-1; i++) {
					path += fileArray [i];
					path += "/";
				}
			}
			fileName = fileArray [fileArray.Length - 1];
			
			FileInfo fileInfo = new FileInfo (path + fileName);
			// A missing file yields null instead of an exception, so callers must check for null.
			if (!fileInfo.Exists)
				return null;
			
			return File.ReadAllBytes (path + fileName);
		}
		
		public static string loadFileAsText (string path, string fileName)
		{
			path = path.Replace ("\\", "/");
			if (!path.EndsWith ("/")) {
				path += "/";
			}
			
			fileName = fileName.Replace ("\\", "/");
			string[] fileArray = fileName.Split ('/');
			if (fileArray.Length > 1) {
				for (int i=0; i<fileArray.Length-1; i++) {
					path += fileArray [i];
					path += "/";
				}
			}
			fileName = fileArray [fileArray.Length - 1];
			
			FileInfo fileInfo = new FileInfo (path + fileName);
			// Null here, unlike an empty string, means the file does not exist.
			if (!fileInfo.Exists)
				return null;
			
			return File.ReadAllText (path + fileName);
		}
	}
}
