// The plain stand-in for the game's server (the real server is not rebuilt): answers the client's
// Thrift posts from the JSON files of the data folder it is given and serves that folder's files.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using com.fennodex.framework.message.common;
using LitJson;
using Thrift.Protocol;
using Thrift.Transport;

namespace GameServer
{
	/// <summary>
	/// An HTTP server on 127.0.0.1. A POST carries a <see cref="CommonThriftContainer"/>; each
	/// wrapped message is answered with a message of the same type: the request's own fields,
	/// overlaid with the fields of <c>&lt;data&gt;/&lt;Type&gt;_&lt;OpType&gt;.json</c> or
	/// <c>&lt;data&gt;/&lt;Type&gt;.json</c>, and code 200. A data file holding
	/// <c>{"error": {"code": ..., "message": ...}}</c> turns the whole reply into that error.
	/// A GET serves the file of the data folder at that path (with <c>?fileName=X</c> or
	/// <c>?resName=X</c>, the file X in the folder of that path). The data folder is the only input:
	/// no game rules or data live here.
	/// </summary>
	public class Server
	{
		private readonly string dataDir;
		private readonly object sync = new object();
		private readonly List<object> received = new List<object>();
		private readonly List<Dictionary<string, string>> receivedParameters = new List<Dictionary<string, string>>();
		private int posts;
		private HttpListener listener;
		private Thread thread;
		private int port;

		/// <summary>A server answering from the files of <paramref name="dataDir"/>.</summary>
		public Server(string dataDir)
		{
			this.dataDir = Path.GetFullPath(dataDir);
		}

		/// <summary>The folder the answers and files come from.</summary>
		public string DataDir { get { return dataDir; } }

		/// <summary>The port listened on, 0 before Start.</summary>
		public int Port { get { return port; } }

		/// <summary>The base address, "http://127.0.0.1:PORT/".</summary>
		public string Url { get { return "http://127.0.0.1:" + port + "/"; } }

		/// <summary>A copy of every request message decoded so far, in arrival order.</summary>
		public List<object> Received
		{
			get { lock (sync) { return new List<object>(received); } }
		}

		/// <summary>A copy of the Parameters of every posted container, in arrival order.</summary>
		public List<Dictionary<string, string>> ReceivedParameters
		{
			get { lock (sync) { return new List<Dictionary<string, string>>(receivedParameters); } }
		}

		/// <summary>The number of POST bodies received.</summary>
		public int Posts
		{
			get { lock (sync) { return posts; } }
		}

		/// <summary>
		/// Starts listening on 127.0.0.1:<paramref name="port"/>; 0 picks a free port. Returns the port.
		/// </summary>
		public int Start(int port)
		{
			if (listener != null)
				throw new InvalidOperationException("The server is already started.");
			int attempts = port == 0 ? 20 : 1;
			for (int i = 0; ; i++)
			{
				int tryPort = port == 0 ? FreePort() : port;
				HttpListener l = new HttpListener();
				l.Prefixes.Add("http://127.0.0.1:" + tryPort + "/");
				try
				{
					l.Start();
				}
				catch (HttpListenerException)
				{
					l.Close();
					// Another process may take the free port between the probe and the start.
					if (i + 1 >= attempts)
						throw;
					continue;
				}
				listener = l;
				this.port = tryPort;
				break;
			}
			thread = new Thread(Loop);
			thread.IsBackground = true;
			thread.Name = "GameServer";
			thread.Start();
			return this.port;
		}

		/// <summary>Stops listening and waits for the request loop to end.</summary>
		public void Stop()
		{
			HttpListener l = listener;
			if (l == null)
				return;
			listener = null;
			try
			{
				l.Close();
			}
			catch (ObjectDisposedException)
			{
			}
			if (thread != null && thread != Thread.CurrentThread)
				thread.Join(5000);
			thread = null;
		}

		private static int FreePort()
		{
			TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
			probe.Start();
			int free = ((IPEndPoint)probe.LocalEndpoint).Port;
			probe.Stop();
			return free;
		}

		/// <summary>Handles requests one at a time, so Received keeps their arrival order.</summary>
		private void Loop()
		{
			HttpListener l = listener;
			while (l != null && l.IsListening)
			{
				HttpListenerContext context;
				try
				{
					context = l.GetContext();
				}
				catch (Exception)
				{
					// Close() ends a pending GetContext with an exception.
					break;
				}
				try
				{
					Handle(context);
				}
				catch (Exception e)
				{
					Console.Error.WriteLine("GameServer: " + context.Request.HttpMethod + " " + context.Request.RawUrl + " failed: " + e);
					try
					{
						Reply(context.Response, 500, "text/plain", System.Text.Encoding.UTF8.GetBytes(e.Message));
					}
					catch (Exception)
					{
					}
				}
			}
		}

		private void Handle(HttpListenerContext context)
		{
			HttpListenerRequest request = context.Request;
			if (request.HttpMethod == "POST")
			{
				byte[] body;
				using (MemoryStream ms = new MemoryStream())
				{
					request.InputStream.CopyTo(ms);
					body = ms.ToArray();
				}
				byte[] answer;
				try
				{
					answer = Answer(body);
				}
				finally
				{
					// Counted once its messages are recorded, so a test that sees the count sees them.
					lock (sync)
					{
						posts++;
					}
				}
				Reply(context.Response, 200, "application/octet-stream", answer);
			}
			else if (request.HttpMethod == "GET" || request.HttpMethod == "HEAD")
			{
				// A download service names its file in the query (fileName=, or resName= for
				// resources): that file is served from the folder of the service's path.
				string named = request.QueryString["fileName"] ?? request.QueryString["resName"];
				string file = FilePath(named == null ? request.Url.AbsolutePath : request.Url.AbsolutePath.TrimEnd('/') + "/" + named);
				if (file == null || !File.Exists(file))
				{
					Reply(context.Response, 404, "text/plain", System.Text.Encoding.UTF8.GetBytes("Not found"));
					return;
				}
				byte[] bytes = File.ReadAllBytes(file);
				if (request.HttpMethod == "HEAD")
				{
					context.Response.ContentLength64 = bytes.Length;
					context.Response.StatusCode = 200;
					context.Response.Close();
					return;
				}
				Reply(context.Response, 200, "application/octet-stream", bytes);
			}
			else
			{
				Reply(context.Response, 405, "text/plain", System.Text.Encoding.UTF8.GetBytes("Method not allowed"));
			}
		}

		private static void Reply(HttpListenerResponse response, int status, string contentType, byte[] body)
		{
			response.StatusCode = status;
			response.ContentType = contentType;
			response.ContentLength64 = body.Length;
			response.OutputStream.Write(body, 0, body.Length);
			response.Close();
		}

		/// <summary>The file under the data folder for a URL path, or null if it leaves the folder.</summary>
		private string FilePath(string urlPath)
		{
			string rel = Uri.UnescapeDataString(urlPath).TrimStart('/');
			if (rel.Length == 0)
				return null;
			string full = Path.GetFullPath(Path.Combine(dataDir, rel));
			string root = dataDir.EndsWith(Path.DirectorySeparatorChar.ToString()) ? dataDir : dataDir + Path.DirectorySeparatorChar;
			if (!full.StartsWith(root, StringComparison.Ordinal))
				return null;
			return full;
		}

		/// <summary>The reply container for a posted container, in Thrift binary.</summary>
		public byte[] Answer(byte[] body)
		{
			CommonThriftContainer request = new CommonThriftContainer();
			request.Read(new TBinaryProtocol(new TMemoryBuffer(body)));

			CommonThriftContainer reply = new CommonThriftContainer();
			reply.Data = new List<MessageWrapper>();
			reply.Parameters = new Dictionary<string, string>();
			List<object> decoded = new List<object>();
			JsonData error = null;
			try
			{
				if (request.Data != null)
				{
					foreach (MessageWrapper wrapper in request.Data)
					{
						Type type = MessageType(wrapper.MsgTypeName);
						if (type == null)
						{
							// Not a message class of the game: its body is sent back as it came.
							Console.Error.WriteLine("GameServer: unknown message type '" + wrapper.MsgTypeName + "'; body echoed");
							MessageWrapper echo = new MessageWrapper();
							echo.MsgTypeName = wrapper.MsgTypeName;
							echo.MsgBody = wrapper.MsgBody ?? new byte[0];
							reply.Data.Add(echo);
							continue;
						}
						decoded.Add(Decode(type, wrapper.MsgBody));
						TBase message = Decode(type, wrapper.MsgBody);
						JsonData json = DataFile(message);
						if (json != null && json.IsObject && json.ContainsKey("error"))
						{
							if (error == null)
								error = json["error"];
							continue;
						}
						if (json != null)
							JsonOverlay.Apply(message, json);
						MessageWrapper answer = new MessageWrapper();
						answer.MsgTypeName = wrapper.MsgTypeName;
						answer.MsgBody = Encode(message);
						reply.Data.Add(answer);
					}
				}
			}
			finally
			{
				// Recorded even when a data file fails, so a test sees what was asked.
				lock (sync)
				{
					received.AddRange(decoded);
					receivedParameters.Add(request.Parameters ?? new Dictionary<string, string>());
				}
			}

			if (error != null)
			{
				reply.Data = null;
				reply.Parameters["code"] = Text(error, "code", "500");
				reply.Parameters["message"] = Text(error, "message", "");
			}
			else
			{
				reply.Parameters["code"] = "200";
			}
			reply.TimeStamp = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
			TMemoryBuffer buffer = new TMemoryBuffer();
			reply.Write(new TBinaryProtocol(buffer));
			return buffer.GetBuffer();
		}

		private static string Text(JsonData obj, string key, string fallback)
		{
			if (obj == null || !obj.IsObject || !obj.ContainsKey(key) || obj[key] == null)
				return fallback;
			return (string)JsonOverlay.Convert(obj[key], typeof(string), "error." + key);
		}

		/// <summary>A Thrift class of the game assembly by its full name.</summary>
		private static Type MessageType(string name)
		{
			if (string.IsNullOrEmpty(name))
				return null;
			Type type = typeof(CommonThriftContainer).Assembly.GetType(name);
			if (type == null || !typeof(TBase).IsAssignableFrom(type) || type.IsAbstract)
				return null;
			return type;
		}

		private static TBase Decode(Type type, byte[] body)
		{
			TBase message = (TBase)Activator.CreateInstance(type);
			message.Read(new TBinaryProtocol(new TMemoryBuffer(body ?? new byte[0])));
			return message;
		}

		private static byte[] Encode(TBase message)
		{
			TMemoryBuffer buffer = new TMemoryBuffer();
			message.Write(new TBinaryProtocol(buffer));
			return buffer.GetBuffer();
		}

		/// <summary>
		/// The JSON of <c>&lt;Type&gt;_&lt;OpType&gt;.json</c> when the message has an int OpType
		/// and that file exists, else of <c>&lt;Type&gt;.json</c>; null when neither exists.
		/// The files are read on every request, so a run may change them between requests.
		/// </summary>
		private JsonData DataFile(TBase message)
		{
			Type type = message.GetType();
			string file = null;
			PropertyInfo op = type.GetProperty("OpType", BindingFlags.Public | BindingFlags.Instance);
			if (op != null && op.PropertyType == typeof(int))
			{
				string withOp = Path.Combine(dataDir, type.Name + "_" + (int)op.GetValue(message) + ".json");
				if (File.Exists(withOp))
					file = withOp;
			}
			if (file == null)
			{
				string plain = Path.Combine(dataDir, type.Name + ".json");
				if (File.Exists(plain))
					file = plain;
			}
			if (file == null)
				return null;
			try
			{
				return JsonMapper.ToObject(File.ReadAllText(file));
			}
			catch (Exception e)
			{
				throw new InvalidDataException("Cannot read " + file + ": " + e.Message, e);
			}
		}
	}
}
