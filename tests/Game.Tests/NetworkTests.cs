/*
 * Tests for the HTTP transport and the TCP transport. The HTTP tests point the client at a server
 * started by StartServer with canned JSON replies. They post requests, pump frames with RunUntil
 * until a reply handler or a COMMON_ERROR action has recorded something, and then check the
 * server's Posts and Received counters. The TCP tests run a loopback TcpListener on a background
 * thread that speaks 4-byte big-endian length-prefixed frames. They swap the transport's connector
 * through reflection, and they check that the reply reaches the registered handler on the test's
 * own thread and that the outgoing container carried the Token.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using com.fennodex.framework.message.common;
using com.message.thrift.battle;
using com.message.thrift.city;
using com.model.thrift.global;
using FennoDex.Action;
using FennoDex.Event;
using FennoDex.Network.Http;
using FennoDex.Network.Http.Request;
using FennoDex.Network.Tcp;
using FennoDex.Network.Tcp.Handler;
using FennoDex.Util;
using Thrift.Protocol;
using Thrift.Transport;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	/// <summary>The HTTP transport against the game server stand-in, and the TCP transport against a loopback peer.</summary>
	public class NetworkTests : GameTestBase
	{
		/// <summary>
		/// Both posts are made in the same frame, so they are expected to share one POST (Posts is
		/// 1) while the server still decodes two messages. Each reply then goes back to the
		/// HandleMessage of its own request.
		/// </summary>
		[Fact]
		public void TwoRequestsGoOutInOneContainerAndEachReplyReachesItsHandler()
		{
			// The JSON sets only GemNum and ResNewGem, yet the asserts expect GemId "gem-1" and
			// LevelId "lv-3". The replies therefore keep the fields their requests set, and
			// MEnterBattle gets a reply with no canned entry of its own.
			StartServer(("MGemOperation.json", "{\"GemNum\": 5, \"ResNewGem\": {\"Id_I\": \"g9\"}}"));
			MGemOperation gemReply = null;
			MEnterBattle battleReply = null;

			HttpRequest gem = HttpRequest.createInstance(typeof(MGemOperation));
			((MGemOperation)gem.RequestData).GemId = "gem-1";
			gem.HandleMessage = req => gemReply = MessageUtil.getResponseData(req) as MGemOperation;
			HttpRequest battle = HttpRequest.createInstance(typeof(MEnterBattle));
			((MEnterBattle)battle.RequestData).LevelId = "lv-3";
			battle.HandleMessage = req => battleReply = MessageUtil.getResponseData(req) as MEnterBattle;
			HttpTransport.Instance.post(gem);
			HttpTransport.Instance.post(battle);

			RunUntil(() => gemReply != null && battleReply != null);

			Assert.Equal(1, server.Posts);
			Assert.Equal(2, server.Received.Count);
			Assert.Equal("gem-1", gemReply.GemId);
			Assert.Equal(5, gemReply.GemNum);
			Assert.Equal("g9", gemReply.ResNewGem.Id_I);
			Assert.Equal("lv-3", battleReply.LevelId);
		}

		[Fact]
		public void ErrorReplyRaisesCommonErrorWithCodeAndMessage()
		{
			// A reply holding an "error" object is expected to raise COMMON_ERROR carrying its
			// code and message, and the request's own HandleMessage must not run.
			StartServer(("MGemOperation.json", "{\"error\": {\"code\": \"1001\", \"message\": \"ui.error.gem\"}}"));
			RecordingAction errors = OnApplication<RecordingAction>(FrameworkEventType.COMMON_ERROR);
			bool handled = false;
			HttpRequest gem = HttpRequest.createInstance(typeof(MGemOperation));
			gem.HandleMessage = req => handled = true;
			HttpTransport.Instance.post(gem);

			RunUntil(() => errors.got.Count > 0);

			Assert.Equal("1001", errors.got[0]["code"]);
			Assert.Equal("ui.error.gem", errors.got[0]["message"]);
			Assert.False(handled);
		}

		/// <summary>
		/// The peer accepts connections but never answers, so the only way a second connection
		/// appears is a resend. It must not come in the first 735 frames, it must come within at
		/// most 100 more frames, and it must arrive between 15 and 15.5 seconds of Time.time after
		/// the post.
		/// </summary>
		[Fact]
		public void UnansweredRequestIsSentAgainAfterFifteenSecondsOfFixedTime()
		{
			// Port 0 makes the OS choose a free port, which is read back from LocalEndpoint.
			TcpListener silent = new TcpListener(IPAddress.Loopback, 0);
			silent.Start();
			int connections = 0;
			List<TcpClient> held = new List<TcpClient>();
			// Every accepted client is kept open in held, so the request is neither answered nor
			// refused. silent.Stop in the finally block makes AcceptTcpClient throw
			// SocketException, which ends the loop.
			Thread accept = new Thread(() =>
			{
				try
				{
					while (true)
					{
						held.Add(silent.AcceptTcpClient());
						Interlocked.Increment(ref connections);
					}
				}
				catch (SocketException)
				{
				}
			});
			// A background thread cannot keep the test process alive if the loop is still blocked
			// in AcceptTcpClient.
			accept.IsBackground = true;
			accept.Start();
			try
			{
				PointClientAt("http://127.0.0.1:" + ((IPEndPoint)silent.LocalEndpoint).Port + "/");
				HttpTransport.Instance.post(HttpRequest.createInstance(typeof(MGemOperation)));

				float posted = Time.time;

				Assert.False(Engine.RunFramesUntil(() => connections == 2, 735));
				Assert.Equal(1, connections);
				RunUntil(() => connections == 2, 100);
				Assert.InRange(Time.time - posted, 15f, 15.5f);
			}
			finally
			{
				silent.Stop();
				foreach (TcpClient c in held)
					c.Close();
			}
		}

		/// <summary>A handler that keeps what it is given, and on which thread.</summary>
		private class RecordingHandler : MessageHandler
		{
			public TBase got;
			public int thread;
			public override void processMessage(TBase msg)
			{
				got = msg;
				thread = Environment.CurrentManagedThreadId;
			}
		}

		/// <summary>
		/// The 4-byte length arrives most significant byte first. Reversing it gives the byte order
		/// BitConverter reads on a little-endian host, so 00 00 00 2A becomes a body length of 42.
		/// </summary>
		private static byte[] ReadFrame(NetworkStream stream)
		{
			byte[] head = new byte[4];
			ReadAll(stream, head);
			Array.Reverse(head);
			byte[] body = new byte[BitConverter.ToInt32(head, 0)];
			ReadAll(stream, body);
			return body;
		}

		private static void ReadAll(NetworkStream stream, byte[] buffer)
		{
			// A single Read may return fewer bytes than asked for, so the loop keeps reading at
			// the offset already filled until the buffer is full.
			int got = 0;
			while (got < buffer.Length)
				got += stream.Read(buffer, got, buffer.Length - got);
		}

		/// <summary>Each connector reads a container a frame; one cut short is dropped and the frame after it still arrives.</summary>
		[Theory]
		[InlineData("AsyncConnector", false)]
		[InlineData("AsyncConnector", true)]
		[InlineData("SyncConnector", true)]
		public void TcpReplyReachesTheRegisteredHandlerOnTheMainThread(string connector, bool cutFrameFirst)
		{
			TcpListener peer = new TcpListener(IPAddress.Loopback, 0);
			peer.Start();
			CommonThriftContainer sentByClient = null;
			Thread serve = new Thread(() =>
			{
				using (TcpClient client = peer.AcceptTcpClient())
				{
					NetworkStream stream = client.GetStream();
					sentByClient = new CommonThriftContainer();
					// The client's whole container is decoded so the test can later check its
					// Token parameter and its first message.
					sentByClient.Read(new TBinaryProtocol(new TMemoryBuffer(ReadFrame(stream))));

					MGemOperation reply = new MGemOperation();
					reply.GemId = "from-peer";
					TMemoryBuffer body = new TMemoryBuffer();
					reply.Write(new TBinaryProtocol(body));
					MessageWrapper wrapper = new MessageWrapper();
					// The wrapper names the message by its full type name, the same key that is
					// passed to registerHandler below.
					wrapper.MsgTypeName = typeof(MGemOperation).FullName;
					wrapper.MsgBody = body.GetBuffer();
					CommonThriftContainer container = new CommonThriftContainer();
					container.Data = new List<MessageWrapper> { wrapper };
					container.Parameters = new Dictionary<string, string>();
					TMemoryBuffer frame = new TMemoryBuffer();
					container.Write(new TBinaryProtocol(frame));
					byte[] bytes = frame.GetBuffer();
					byte[] head = BitConverter.GetBytes(bytes.Length);
					Array.Reverse(head);
					// The first frame is well formed but carries only the first half of the
					// container, so it cannot be parsed. The connector must drop it and still read
					// the complete frame that follows.
					if (cutFrameFirst)
					{
						byte[] cut = BitConverter.GetBytes(bytes.Length / 2);
						Array.Reverse(cut);
						stream.Write(cut, 0, 4);
						stream.Write(bytes, 0, bytes.Length / 2);
					}
					stream.Write(head, 0, 4);
					stream.Write(bytes, 0, bytes.Length);
					// The connection stays open for two seconds so the client can read the reply
					// before the socket is closed.
					Thread.Sleep(2000);
				}
			});
			serve.IsBackground = true;
			serve.Start();
			// The private connector field is replaced with a fresh instance of the named class
			// from the transport's assembly, so each case exercises AsyncConnector or
			// SyncConnector.
			typeof(TcpTransport).GetField("connector", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(TcpTransport.Instance, Activator.CreateInstance(typeof(TcpTransport).Assembly.GetType("FennoDex.Network.Tcp." + connector)));
			RecordingHandler handler = new GameObject("Handler").AddComponent<RecordingHandler>();
			TcpTransport.Instance.registerHandler(typeof(MGemOperation).FullName, handler);
			// The asserts expect this variable to appear as Parameters["Token"] of the container
			// the client sends.
			app.Variables["Token"] = "t-1";

			Assert.True(TcpTransport.Instance.connectToServer("127.0.0.1", ((IPEndPoint)peer.LocalEndpoint).Port));
			MGemOperation request = new MGemOperation();
			request.GemId = "to-peer";
			TcpTransport.Instance.sendMessage(request);
			int main = Environment.CurrentManagedThreadId;
			// The one-millisecond sleep yields to the network threads between frames. The
			// handler's recorded thread id must equal main, which shows the reply was handed over
			// to the frame loop rather than handled on a socket thread.
			RunUntil(() =>
			{
				Thread.Sleep(1);
				return handler.got != null;
			}, 2000);

			Assert.Equal("from-peer", ((MGemOperation)handler.got).GemId);
			Assert.Equal(main, handler.thread);
			Assert.Equal("t-1", sentByClient.Parameters["Token"]);
			Assert.Equal("to-peer", ((MGemOperation)MessageUtil.getMessageData(sentByClient.Data[0])).GemId);
			TcpTransport.Instance.shutdown();
			peer.Stop();
		}
	}
}
