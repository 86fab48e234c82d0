using System;
using System.IO;
using System.Text;
using UnityEngine;

using ICSharpCode.SharpZipLib.Zip;
using ICSharpCode.SharpZipLib.GZip;
using ICSharpCode.SharpZipLib.Tar;

/// <summary>
/// The download of one file of a list (<see cref="ac"/>) with WWW. A downloaded file is an archive
/// holding the file; its kind is told from the first bytes: "PK\x03\x04" is a zip, 0x1F 0x8B a
/// gzip (whose content may itself be a tar), "ustar" at byte 257 a tar. The first file in the
/// archive is the file. Bytes of any other kind are an error. The archive is saved to the tmp
/// folder as saveFileName + ".download" and unpacked to saveFileName + ".part", which is renamed to
/// saveFileName once complete (so a file under its own name in the tmp folder is always whole) and
/// then moved into the save folder.
/// </summary>
public class AssetResSignalDownloadTool
{
	public enum State
	{
		WAITING,
		DOWNLOADING,
		COMPLETE,
		ERROR,
	}

	public AssetCell ac;

	public State state = State.WAITING;

	// Downloads started for this file, retries included.
	public int tryCount;

	// Bytes received and the size of the download; the size is 0 while not known yet.
	public long downloadedSize;
	public long totalSize;
	public float progress;

	public string url;
	public string error;

	private string localTmpSavePath;
	private string localSavePath;
	private WWW www;

	public AssetResSignalDownloadTool(AssetCell ac, string localTmpSavePath, string localSavePath)
	{
		this.ac = ac;
		this.localTmpSavePath = localTmpSavePath;
		this.localSavePath = localSavePath;
	}

	public void StartWWWDownload(string url)
	{
		Stop();
		this.url = url;
		tryCount++;
		error = null;
		downloadedSize = 0;
		totalSize = 0;
		progress = 0f;
		state = State.DOWNLOADING;
		www = new WWW(url);
	}

	/// <summary>
	/// Follows the running download; once it is done, saves, unpacks and moves the file, and the
	/// state becomes COMPLETE or ERROR.
	/// </summary>
	public void Tick()
	{
		if (state != State.DOWNLOADING || www == null)
		{
			return;
		}
		progress = www.progress;
		downloadedSize = www.bytesDownloaded;
		// While running, the size follows from the part received and the progress.
		if (progress > 0f)
		{
			totalSize = (long)(downloadedSize / progress);
		}
		if (!www.isDone)
		{
			return;
		}
		string wwwError = www.error;
		byte[] bytes = www.bytes;
		www.Dispose();
		www = null;
		if (wwwError != null || bytes == null)
		{
			Fail(wwwError ?? "no data");
			return;
		}
		downloadedSize = bytes.LongLength;
		totalSize = bytes.LongLength;
		progress = 1f;
		try
		{
			SaveAndUnpack(bytes);
			state = State.COMPLETE;
		}
		catch (Exception e)
		{
			Fail(e.Message);
		}
	}

	/// <summary>Stops a running download; the state is left as it is.</summary>
	public void Stop()
	{
		if (www != null)
		{
			www.Dispose();
			www = null;
		}
	}

	private void Fail(string message)
	{
		error = message;
		state = State.ERROR;
		Debug.LogError("download " + ac.saveFileName + " failed (try " + tryCount + "): " + message + " url:" + url);
	}

	private void SaveAndUnpack(byte[] bytes)
	{
		Directory.CreateDirectory(localTmpSavePath);
		string tmpFile = localTmpSavePath + "/" + ac.saveFileName;
		string packed = tmpFile + ".download";
		string part = tmpFile + ".part";
		File.WriteAllBytes(packed, bytes);
		using (FileStream output = File.Create(part))
		{
			Unpack(bytes, output);
		}
		FileUtils.MoveCoverage(part, tmpFile);
		File.Delete(packed);
		FileUtils.MoveCoverage(tmpFile, localSavePath + "/" + ac.saveFileName);
	}

	/// <summary>Writes the first file of a zip, gzip or tar archive to output.</summary>
	private static void Unpack(byte[] packed, Stream output)
	{
		if (IsZip(packed))
		{
			using (ZipInputStream zip = new ZipInputStream(new MemoryStream(packed)))
			{
				ZipEntry entry;
				while ((entry = zip.GetNextEntry()) != null)
				{
					if (entry.IsFile)
					{
						zip.CopyTo(output);
						return;
					}
				}
			}
			throw new InvalidDataException("zip holds no file");
		}
		if (IsGZip(packed))
		{
			byte[] content;
			using (GZipInputStream gzip = new GZipInputStream(new MemoryStream(packed)))
			using (MemoryStream ms = new MemoryStream())
			{
				gzip.CopyTo(ms);
				content = ms.ToArray();
			}
			if (IsTar(content))
			{
				UntarFirstFile(content, output);
			}
			else
			{
				output.Write(content, 0, content.Length);
			}
			return;
		}
		if (IsTar(packed))
		{
			UntarFirstFile(packed, output);
			return;
		}
		throw new InvalidDataException("not a zip, gzip or tar archive");
	}

	private static void UntarFirstFile(byte[] tar, Stream output)
	{
		using (TarInputStream input = new TarInputStream(new MemoryStream(tar), Encoding.UTF8))
		{
			TarEntry entry;
			while ((entry = input.GetNextEntry()) != null)
			{
				if (!entry.IsDirectory)
				{
					input.CopyEntryContents(output);
					return;
				}
			}
		}
		throw new InvalidDataException("tar holds no file");
	}

	private static bool IsZip(byte[] b)
	{
		return b.Length >= 4 && b[0] == 0x50 && b[1] == 0x4B && b[2] == 0x03 && b[3] == 0x04;
	}

	private static bool IsGZip(byte[] b)
	{
		return b.Length >= 2 && b[0] == 0x1F && b[1] == 0x8B;
	}

	private static bool IsTar(byte[] b)
	{
		return b.Length >= 262 && b[257] == (byte)'u' && b[258] == (byte)'s' && b[259] == (byte)'t' && b[260] == (byte)'a' && b[261] == (byte)'r';
	}
}
