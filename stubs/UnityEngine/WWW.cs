// Stand-in for the Unity engine (a host program, not rebuilt here): WWW fetches a URL in the
// background. file:// paths are read from disk; http:// goes to the address given, as a POST when
// there is a body. Coroutines that yield it resume once it is done.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace UnityEngine
{
	/// <summary>A download or upload of one URL.</summary>
	public partial class WWW : IDisposable
	{
		private static readonly HttpClient client = new HttpClient();
		private static int pending;
		private volatile bool done;
		private byte[] data;
		private string err;

		/// <summary>Requests still running.</summary>
		public static int Pending { get { return pending; } }

		public WWW(string url) : this(url, null, null) { }

		public WWW(string url, byte[] postData) : this(url, postData, null) { }


		public WWW(string url, byte[] postData, Dictionary<string, string> headers)
		{
			this.url = url;
			Interlocked.Increment(ref pending);
			Task.Run(() => Fetch(url, postData, headers));
		}

		private void Fetch(string url, byte[] postData, Dictionary<string, string> headers)
		{
			try
			{
				if (url.StartsWith("file://"))
				{
					string path = Uri.UnescapeDataString(url.Substring("file://".Length));
					if (File.Exists(path))
						data = File.ReadAllBytes(path);
					else
						err = "Couldn't open file " + path;
				}
				else
				{
					HttpRequestMessage request = new HttpRequestMessage(postData == null ? HttpMethod.Get : HttpMethod.Post, url);
					if (postData != null)
						request.Content = new ByteArrayContent(postData);
					if (headers != null)
						foreach (KeyValuePair<string, string> h in headers)
							if (!request.Headers.TryAddWithoutValidation(h.Key, h.Value) && request.Content != null)
								request.Content.Headers.TryAddWithoutValidation(h.Key, h.Value);
					HttpResponseMessage response = client.SendAsync(request).GetAwaiter().GetResult();
					byte[] body = response.Content.ReadAsByteArrayAsync().GetAwaiter().GetResult();
					if (response.IsSuccessStatusCode)
						data = body;
					else
						err = (int)response.StatusCode + " " + response.ReasonPhrase;
				}
			}
			catch (Exception e)
			{
				err = e.Message;
			}
			Interlocked.Decrement(ref pending);
			done = true;
		}

		public string url { get; private set; }

		public bool isDone { get { return done; } }

		public float progress { get { return done ? 1f : 0f; } }


		public string error { get { return done ? err : null; } }

		public byte[] bytes { get { return done ? data : null; } }

		public int bytesDownloaded { get { return data == null ? 0 : data.Length; } }

		public string text { get { return data == null ? "" : Encoding.UTF8.GetString(data); } }

		/// <summary>The bundle in the downloaded bytes; its assets are blank objects under their names.</summary>
		public AssetBundle assetBundle { get { return done && err == null ? new AssetBundle(Path.GetFileName(new Uri(url).LocalPath)) : null; } }

		public Texture2D texture { get { return new Texture2D(2, 2); } }




		public void Dispose() { }
	}

}
