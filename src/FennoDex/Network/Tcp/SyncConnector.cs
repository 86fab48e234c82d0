/*
 * Uses the same length-prefixed container framing as AsyncConnector, but a dedicated thread drives
 * one blocking socket. sendMessage only queues a frame. The thread that connect starts loops: it
 * reads at most one available chunk into msgBuffer, cuts complete frames into RecvQueue, writes
 * every queued frame with Send, then sleeps 200 ms. An exception from sending ends the loop and
 * closes the socket, which pushes a TCP_CONNECTION event. shutdown interrupts and joins the thread
 * before it closes the socket.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using com.fennodex.framework.message.common;
using FennoDex.Application;
using FennoDex.Event;
using FennoDex.Log;
using FennoDex.Util;
using Thrift.Protocol;
using Thrift.Transport;

namespace FennoDex.Network.Tcp {
	class SyncConnector : IConnector {

		#region property
		string ip;
		int port;
		Socket socket;
		/// <summary>
		/// Poll thread; a new one is created by each successful connect and set to null by
		/// shutdown.
		/// </summary>
		Thread thread;
		byte[] byteBuffer = new byte[1024];		// one time 1024 byte data for socket
		MemoryStream msgBuffer = new MemoryStream();

		Queue recvQueue;
		Queue sendQueue;


		/// <summary>
		/// Second of the minute (0 to 59) of the latest loop pass, written by run.
		/// </summary>
		int lastTickSecond = DateTime.Now.Second;

		#endregion property

		#region constructor
		public SyncConnector() {
			recvQueue = Queue.Synchronized(new Queue());
			sendQueue = Queue.Synchronized(new Queue());
		}
		#endregion constructor

		#region method
		/// <summary>
		/// Builds the same frame as AsyncConnector.sendMessage but only enqueues it; the poll
		/// thread sends it on its next pass.
		/// </summary>
		public void sendMessage(TBase msg) {
			TMemoryBuffer buffer = new TMemoryBuffer();
			TProtocol protocol = new TBinaryProtocol(buffer);
			msg.Write(protocol);

			byte[] msgBody = buffer.GetBuffer();

			string messageType = msg.GetType().FullName;
			MessageWrapper data = new MessageWrapper();
			data.MsgTypeName = messageType;
			data.MsgBody = msgBody;

			CommonThriftContainer container = new CommonThriftContainer();
			container.Parameters = new Dictionary<string, string>();
			container.Data = new List<MessageWrapper>();
			container.Data.Add(data);

			object value = null;
			if (FennoDexApplication.Instance.Variables.TryGetValue("WorldId", out value)) container.Parameters.Add("WorldId", value.ToString());
			
			if (FennoDexApplication.Instance.Variables.TryGetValue("Token", out value)) container.Parameters.Add("Token", value.ToString());
			
			if (FennoDexApplication.Instance.Variables.TryGetValue("AccountId", out value)) container.Parameters.Add("AccountId", value.ToString());
			
			TMemoryBuffer containerBuffer = new TMemoryBuffer();
			TProtocol containerProtocol = new TBinaryProtocol(containerBuffer);
			container.Write(containerProtocol);
			byte[] containerMsgBody = containerBuffer.GetBuffer();
			
			int length = containerMsgBody.Length;
			byte[] b = BitConverter.GetBytes(length);
			Array.Reverse(b);

			// add 4 byte head, total packet data
			byte[] data2 = new byte[length+4];
			b.CopyTo(data2, 0);												// b is big endian, severs use big endian
			containerMsgBody.CopyTo(data2, 4);

			// put the data into queue
			sendQueue.Enqueue(data2);
		}

		/// <summary>
		/// A different endpoint triggers shutdown, which joins the old poll thread, and success
		/// starts a new one. After a failed Connect the socket object remains, and IsRunning stays
		/// false because it also checks Connected.
		/// </summary>
		public bool connect(string ip, int port) {
			if (IsRunning) {
				if (!this.ip.Equals(ip) || this.port != port) {
					shutdown();
				}
			}

			// Create
			if (!IsRunning) {
				this.ip = ip;
				this.port = port;

				System.Net.IPAddress ipAddress = System.Net.IPAddress.Parse(this.ip);
				IPEndPoint serverEnd = new IPEndPoint(ipAddress, port);
				socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
				socket.SetSocketOption(SocketOptionLevel.Tcp, SocketOptionName.NoDelay, true);
				// Closing without lingering; set as a LingerState, since Linux sockets refuse the DontLinger option.
				socket.LingerState = new LingerOption(false, 0);
				
				// sync connect
				try {
					socket.Connect(serverEnd);
				} catch (Exception ex) {
					// connect fail
					Logger.d(ex.Message);
					return false;
				}

				this.ip = ip;
				this.port = port;

				// The thread starts only after Connect succeeds, so run begins with a connected
				// socket.
				thread = new Thread(run);
				thread.Start();
			}
			
			return true;
		}

		public void reconnect() {

		}

		/// <summary>
		/// Each pass receives at most one 1024-byte chunk, then drains the send queue, then sleeps.
		/// </summary>
		public void run() {
			try {
				while (true) {
					int delay = DateTime.Now.Second;
					lastTickSecond = delay;
					recvData();
					sendData();
					// Thread.Interrupt from shutdown wakes this Sleep with
					// ThreadInterruptedException, which ends the loop quietly.
					Thread.Sleep(200);
				}
			} catch (ThreadInterruptedException) {
				// shutdown invoke thread.interrupt method
			} catch (Exception e) {
				// error processing, then close socket
				Logger.e(e.Message);
				// close pushes the TCP_CONNECTION event; the loop has already been left, so the
				// thread ends.
				close();
			}
		}

		#endregion method

		#region property getter/setter

		public Queue RecvQueue { get { return recvQueue; } }

		/// <summary>
		/// Connected reflects the socket's last operation, so a failed Connect or a close both read
		/// as not running.
		/// </summary>
		public bool IsRunning { get { return socket != null && socket.Connected; } }

		#endregion property getter/setter

		#region private method

		/// <summary>
		/// The join waits until run has left its loop, so the socket is closed only after the poll
		/// thread has stopped using it.
		/// </summary>
		public void shutdown() {
			thread.Interrupt();
			thread.Join();
			thread = null;
			close();
		}

		#region public method
		/// <summary>
		/// A frame is dequeued only after Send returns; an exception reaches run, which closes the
		/// socket and leaves the frame queued.
		/// </summary>
		private void sendData() {
			while (sendQueue.Count != 0 && IsRunning) {
				object o = sendQueue.Peek();
				if (IsRunning) {
					byte[] data = (byte[])o;

					socket.Send(data);
					sendQueue.Dequeue();
				}
			}
		}
		
		/// <summary>
		/// Poll with a 1-microsecond timeout reports readable data (or a closed connection) without
		/// blocking the loop; only a positive Receive size adds bytes.
		/// </summary>
		private void recvData() {
			try {
				// 数据接收
				if (IsRunning && socket.Poll(1, SelectMode.SelectRead)) {
					int size = 0;
					size = socket.Receive(byteBuffer, 0, byteBuffer.Length, SocketFlags.None);

					if (size > 0) {
						// 顺序接收数据,同时处理上一包的尾巴
						msgBuffer.Write(byteBuffer, 0, size);
						if (msgBuffer.Length > Int32.MaxValue) {
							throw new Exception("the tcp msg length bigger than max integer.");
						}


						// Unlike the async version, the rewind happens before the loop and again
						// after each frame, because the write left the position at the end.
						if (msgBuffer.Length >= 4) {
							msgBuffer.Seek(0, SeekOrigin.Begin);
						}

						while (msgBuffer.Length >= 4) {
							byte[] headData = new byte[4];
							msgBuffer.Read(headData, 0, 4);
							Array.Reverse(headData);
							int length = BitConverter.ToInt32(headData, 0);

							// close nulls the socket, so later passes of run find IsRunning false
							// and neither receive nor send.
							if (length < 0 || length > Int32.MaxValue - 4) {
								// invalid packet head, stream can not be framed any more
								msgBuffer.Dispose();
								msgBuffer = new MemoryStream();
								close();
								return;
							}

							// 数据接收完成
							// length+4 : 检测数据长度不够的情况，考虑粘包的情况
							if (msgBuffer.Length >= (long)length + 4) {
								byte[] msgData = new byte[length];
								msgBuffer.Read(msgData, 0, length);
								MemoryStream stream = new MemoryStream(msgData);
								TProtocol protocol = new TBinaryProtocol(new TMemoryBuffer(msgData));

								// Each frame holds a CommonThriftContainer, queued whole as in
								// AsyncConnector; one that fails to decode is dropped.
								CommonThriftContainer data = new CommonThriftContainer();
								try {
									data.Read(protocol);
									recvQueue.Enqueue(data);
								} catch (Exception e) {
									Logger.e(e.Message);
								}

								// The read position is at length + 4, so these bytes start the
								// next frame.
								long tailLength = msgBuffer.Length - length - 4;
								byte[] dataTail = null;
								if (tailLength > 0) {
									// 缓存尾部数据
									dataTail = new byte[tailLength];
									msgBuffer.Read(dataTail, 0, (int)tailLength);
								}

								msgBuffer.Dispose();
								msgBuffer = new MemoryStream();

								if (dataTail != null && tailLength > 0) {
									msgBuffer.Write(dataTail, 0, (int)tailLength);
								}

								// Rewind only when another head may be complete; with fewer than 4
								// bytes the position stays at the end, ready for appending.
								if (msgBuffer.Length >= 4) {
									msgBuffer.Seek(0, SeekOrigin.Begin);
								}
							} else {
								// 剩余数据接收
								msgBuffer.Seek(0, SeekOrigin.End);
								break;
							}
						}
					}
				}
			} catch (Exception) {
			}
		}

		/// <summary>
		/// Any socket still held is closed, connected or not. Every such close raises TCP_CONNECTION with
		/// "error.client.tcpConnection".
		/// </summary>
		private void close() {
			if (socket != null) {
				try {
					socket.Shutdown(SocketShutdown.Both);
				} catch {
				}
				
				socket.Close();
				socket = null;


				// The event is pushed from whichever thread calls close: the poll thread after a
				// send error or a bad head, or the caller of shutdown.
				FrameworkEvent evt = new FrameworkEvent(FrameworkEventType.TCP_CONNECTION);
				evt.Param.Add("message", "error.client.tcpConnection");
				EventManager.Instance.pushEvent(evt, FennoDexApplication.Instance.gameObject);
			}
		}

		#endregion private method
		#endregion method
	}
}
