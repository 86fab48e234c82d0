/*
 * Sends Thrift messages as length-prefixed frames over one TCP socket, and receives them the same
 * way, using asynchronous Begin/End socket callbacks. sendMessage wraps a message in a
 * CommonThriftContainer along with session parameters and puts a 4-byte big-endian length in
 * front. It queues the frame and starts a send chain only when none is in flight; each sendData
 * callback dequeues the finished frame and sends the next one. connect opens the socket
 * synchronously and starts a receive chain: recvData appends bytes to msgBuffer, cuts out complete
 * frames, decodes them and queues them on RecvQueue for the consumer. Send state and close are
 * serialized by sendLocker, and close pushes a framework event unless shutdown asked for it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using com.fennodex.framework.message.common;
using FennoDex.Application;
using FennoDex.Event;
using FennoDex.Log;
using FennoDex.Util;
using Thrift.Protocol;
using Thrift.Transport;

namespace FennoDex.Network.Tcp {
	class AsyncConnector : IConnector {
		#region property
		string ip;
		int port;
		Socket socket;
		/// <summary>
		/// Only the first size bytes reported by EndReceive are valid; they are copied into
		/// msgBuffer before the next BeginReceive reuses this array.
		/// </summary>
		byte[] byteBuffer = new byte[1024];		// one time 1024 byte data for socket
		/// <summary>
		/// Received bytes not yet cut into frames; after each complete frame it is replaced by a
		/// new stream that holds only the leftover tail.
		/// </summary>
		MemoryStream msgBuffer = new MemoryStream();

		/// <summary>
		/// Filled from socket callback threads and drained by the reader of RecvQueue; the
		/// Synchronized wrapper makes each single Enqueue or Dequeue thread-safe.
		/// </summary>
		Queue recvQueue;
		Queue sendQueue;
		/// <summary>
		/// True while a BeginSend chain is in flight; sendMessage starts a chain only when this is
		/// false, so at most one chain runs at a time.
		/// </summary>
		bool isSending = false;
		bool isRecving = false;
		/// <summary>
		/// Set only by shutdown so that close skips the connection event; connect clears it again.
		/// </summary>
		bool isManualClosed = false;
		object sendLocker = new object();
		public int sendMark = 0;
		int sendBits = 0;		//已经发送多少长度的数据（字节为单位）
		public byte[] l = new byte[4];
		#endregion property

		#region constructor
		public AsyncConnector() {
			recvQueue = Queue.Synchronized(new Queue());
			sendQueue = Queue.Synchronized(new Queue());
		}
		#endregion constructor

		#region method
		/// <summary>
		/// Example: a 300-byte serialized container becomes a 304-byte frame whose first four bytes
		/// are 00 00 01 2C on a little-endian host, where the Array.Reverse turns BitConverter's
		/// order into big endian.
		/// </summary>
		public void sendMessage(TBase msg) {
			TMemoryBuffer buffer = new TMemoryBuffer();
			TProtocol protocol = new TBinaryProtocol(buffer);
			msg.Write(protocol);

			byte[] msgBody = buffer.GetBuffer();

			// The full type name travels with the body so that the receiver can pick the right
			// decoder (TcpTransport passes it to MessageUtil.getMessageData).
			string messageType = msg.GetType().FullName;

			MessageWrapper data = new MessageWrapper();
			data.MsgTypeName = messageType;
			data.MsgBody = msgBody;

			CommonThriftContainer container = new CommonThriftContainer();
			container.Parameters = new Dictionary<string, string>();
			container.Data = new List<MessageWrapper>();
			container.Data.Add(data);

			// Each session parameter is added only when the application variables hold that key;
			// absent keys are simply left out of the container.
			object value = null;
			if (FennoDexApplication.Instance.Variables.TryGetValue("WorldId", out value))
				container.Parameters.Add("WorldId", value.ToString());

			if (FennoDexApplication.Instance.Variables.TryGetValue("Token", out value))
				container.Parameters.Add("Token", value.ToString());

			if (FennoDexApplication.Instance.Variables.TryGetValue("AccountId", out value))
				container.Parameters.Add("AccountId", value.ToString());

			TMemoryBuffer containerBuffer = new TMemoryBuffer();
			TProtocol containerProtocol = new TBinaryProtocol(containerBuffer);
			container.Write(containerProtocol);
			byte[] containerMsgBody = containerBuffer.GetBuffer();

			int length = containerMsgBody.Length;
			byte[] b = BitConverter.GetBytes(length);
			Array.Reverse(b);

			// add 4 byte head, total packet data
			byte[] data2 = new byte[length + 4];
			b.CopyTo(data2, 0);												// b is big endian, severs use big endian
			containerMsgBody.CopyTo(data2, 4);

			// put the data into queue
			lock (sendLocker) {
				// The frame is queued before the check, so a frame that arrives while a chain is
				// running is picked up by sendData once the current head is done.
				sendQueue.Enqueue(data2);

					// The head is only peeked; it stays queued until sendData confirms that all
					// its bytes were written.
					if (!isSending && IsRunning && sendQueue.Count!=0) {
					isSending = true;

					object o = sendQueue.Peek();
					byte[] sendbb = (byte[])o;
					
					try {
						socket.BeginSend(sendbb, 0, sendbb.Length, SocketFlags.None, new AsyncCallback(sendData), null);
					} catch {
						reconnect();		// socket might be closed or any exception, trying reconnect
						return;
					}
				}
			}
		}

		/// <summary>
		/// Returns true at once when it is already connected to the same endpoint; a different ip
		/// or port closes the current socket first. An unparsable ip makes IPAddress.Parse throw to
		/// the caller.
		/// </summary>
		public bool connect(string ip, int port) {
			if (IsRunning) {
				if (!this.ip.Equals(ip) || this.port != port) {
					close();
				}
			}

			// Create
			if (!IsRunning) {
				this.ip = ip;
				this.port = port;

				System.Net.IPAddress ipAddress = IPAddress.Parse(this.ip);
				IPEndPoint serverEnd = new IPEndPoint(ipAddress, port);
				socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
				// Disables Nagle batching so that small frames such as the heartbeat go out
				// immediately.
				socket.SetSocketOption(SocketOptionLevel.Tcp, SocketOptionName.NoDelay, true);
				// Closing without lingering; set as a LingerState, since Linux sockets refuse the DontLinger option.
				socket.LingerState = new LingerOption(false, 0);
				
				// sync connect
				try {
					socket.Connect(serverEnd);
				} catch (Exception ex) {
					// connect fail
					socket.Close();
					// Nulling the socket keeps IsRunning false after a failed attempt.
					socket = null;
					Logger.d(ex.Message);
					return false;
				}

				this.ip = ip;
				this.port = port;

				isManualClosed = false;

				// Starts the receive chain; each recvData call re-arms it until the peer closes or
				// the framing fails.
				socket.BeginReceive(byteBuffer, 0, byteBuffer.Length, SocketFlags.None, new AsyncCallback(recvData), null);

			}
			return true;
		}

		/// <summary>
		/// Only closes the socket; because isManualClosed is false here, close then pushes the
		/// connection event.
		/// </summary>
		public void reconnect() {
			close();
		}

		#endregion method

		#region property getter/setter

		public Queue RecvQueue { get { return recvQueue; } }

		/// <summary>
		/// Counts as running whenever a socket object is held, without asking the socket whether it
		/// is still connected.
		/// </summary>
		public bool IsRunning { get { return socket != null; } }

		#endregion property getter/setter

		#region private method

		public void shutdown() {
			isManualClosed = true;
			close();
		}

		#region public method
		/// <summary>
		/// Completion callback for every BeginSend, run under sendLocker. Example: for a 304-byte
		/// frame, EndSend reports 200, so sendBits becomes 200 and the remaining 104 bytes are sent
		/// from offset 200. When that call reports 104, sendBits reaches 304, the frame is dequeued
		/// and the next one starts.
		/// </summary>
		private void sendData(IAsyncResult iar) {

			lock (sendLocker) {
			

			int size;
			try {
				// If close ran meanwhile, the socket is null or closed and this throws; the bare
				// catch ends the chain through reconnect.
				size = socket.EndSend(iar);
			} catch {
				reconnect();		// socket might be closed or any exception, trying reconnect
				return;
			}
			// The head is still the frame this callback was started for, because frames are
			// dequeued only in this method.
			object o = sendQueue.Peek();
			byte[] data = (byte[])o;
			if (size < data.Length) {
				sendBits += size;
				if (sendBits == data.Length) {
					//数据发送完成
					sendBits = 0;
					sendQueue.Dequeue();

					
						if (sendQueue.Count != 0) 
						{
						isSending = true;
						object o2 = sendQueue.Peek();
						byte[] bb = (byte[])o2;
						
						try {
							socket.BeginSend(bb, 0, bb.Length, SocketFlags.None, new AsyncCallback(sendData), null);
						} catch {
							reconnect();		// socket might be closed or any exception, trying reconnect
						}
					} else {
						// Clearing the flag lets the next sendMessage start a fresh chain.
						isSending = false;
					}
				} else {
					//只发送了一部分,继续发送
					isSending = true;
					try {
						socket.BeginSend(data, sendBits, data.Length - sendBits, SocketFlags.None, new AsyncCallback(sendData), null);
					} catch {
						reconnect();		// socket might be closed or any exception, trying reconnect
					}
				}
			} else {
				//上一包数据发送完成
				sendQueue.Dequeue();
					if (sendQueue.Count != 0) 
				{
					isSending = true;

					object o2 = sendQueue.Peek();
					byte[] bb = (byte[])o2;

					try {
						socket.BeginSend(bb, 0, bb.Length, SocketFlags.None, new AsyncCallback(sendData), null);
					} catch {
						reconnect();		// socket might be closed or any exception, trying reconnect
					}
				} else {
					isSending = false;
				}
			}
		}}

		// 第一次接受数据，包括4字节 head
		private void recvData(IAsyncResult iar) {
			try {
				int size = 0;
				size = socket.EndReceive(iar);

				if (size > 0) {
					// 顺序接收数据,同时处理上一包的尾巴
					msgBuffer.Write(byteBuffer, 0, size);
					if (msgBuffer.Length > Int32.MaxValue) {
						throw new Exception("the tcp msg length bigger than max integer.");
					}

					while (msgBuffer.Length >= 4) {
						// Reading starts at offset 0 because msgBuffer is rebuilt after each frame
						// so that it begins at a frame head.
						msgBuffer.Seek(0, SeekOrigin.Begin);

						byte[] headData = new byte[4];
						msgBuffer.Read(headData, 0, 4);
						Array.Reverse(headData);
						int length = BitConverter.ToInt32(headData, 0);

						// The buffered bytes are dropped and reconnect closes the socket; the
						// return also skips the re-arm, so the receive chain ends here.
						if (length < 0 || length > Int32.MaxValue - 4) {
							// invalid packet head, stream can not be framed any more
							msgBuffer.Dispose();
							msgBuffer = new MemoryStream();
							reconnect();
							return;
						}

						// 数据接收完成
						// length+4 : 检测数据长度不够的情况，考虑粘包的情况
						if (msgBuffer.Length >= (long)length + 4) {
							byte[] msgData = new byte[length];
							msgBuffer.Read(msgData, 0, length);
							MemoryStream stream = new MemoryStream(msgData);
							TProtocol protocol = new TBinaryProtocol(new TMemoryBuffer(msgData));

							// A frame that fails to decode is dropped; the frames after it still
							// follow.
							CommonThriftContainer data = new CommonThriftContainer();
							try {
								data.Read(protocol);
								// The whole container is queued; TcpTransport.Update unpacks its
								// Data entries.
								recvQueue.Enqueue(data);
							} catch (Exception e) {
								Logger.e(e.Message);
							}

							// The read position is now at length + 4, so whatever follows belongs
							// to the next frame or frames.
							long tailLength = msgBuffer.Length - length - 4;
							byte[] dataTail = null;
							if (tailLength > 0) {
								// 缓存尾部数据
								dataTail = new byte[tailLength];
								msgBuffer.Read(dataTail, 0, (int)tailLength);
							}

							// After the tail is written, the new stream's position is at its end;
							// the Seek at the top of the loop rewinds it before the next head is
							// read.
							msgBuffer.Dispose();
							msgBuffer = new MemoryStream();

							if (dataTail != null && tailLength > 0) {
								msgBuffer.Write(dataTail, 0, (int)tailLength);
							}
						} else {
							// otherwise, this msg data less than data.length, so seek back
							// 剩余数据接收
							msgBuffer.Seek(0, SeekOrigin.End);
							break;
						}
					}
				} else {
					// The peer closed the connection: nothing more will arrive.
					close();
					return;
				}
				// Re-arms the receive for the next chunk after all complete frames have been
				// handled.
				socket.BeginReceive(byteBuffer, 0, byteBuffer.Length, SocketFlags.None, new AsyncCallback(recvData), null);
			} catch (Exception) {
				// A socket closed meanwhile takes no further receive.
				try {
					// Errors from this retry are swallowed, so the receive chain stops silently if
					// it fails as well.
					if (socket != null)
						socket.BeginReceive(byteBuffer, 0, byteBuffer.Length, SocketFlags.None, new AsyncCallback(recvData), null);
				} catch (Exception) {
				}
			}
		}

		/// <summary>
		/// Runs under sendLocker so that no send callback or sendMessage works on a half-closed
		/// socket; without a socket it only clears isSending. sendQueue keeps its frames.
		/// </summary>
		private void close() {
			lock (sendLocker) {

			isSending = false;
				if (socket != null) {
					try {
						// Shutdown errors, for example on a socket that is no longer connected,
						// are ignored so that Close still runs.
						socket.Shutdown(SocketShutdown.Both);
					} catch {
					}
					
					socket.Close();
					socket = null;

					if (isManualClosed) {
						// client invoke close manually, so do nothing
						Logger.d("tcp is closed by manual.");
					} else {
						// Only closes that shutdown did not request reach here: peer close, send
						// failure, a bad frame head or a reconnect call.
						IEvent e = LuaUtil.createFrameworkEvent("Framework.TcpConnection");
						EventManager.Instance.pushEvent(e, FennoDexApplication.Instance.gameObject);
					}
				}
			}
		}
		#endregion private method
		#endregion method

	}

	public class ConnectionException : Exception {

		public ConnectionException()
			: base() {
		}
	}
}
