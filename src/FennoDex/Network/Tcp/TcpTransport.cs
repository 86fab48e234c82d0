/*
 * Unity singleton component that owns one AsyncConnector. While connected, it sends a heartbeat
 * every 5 seconds. Each frame it drains the connector's receive queue on the main thread, decodes
 * each wrapped message by type name and hands it to the native handler registered for that type.
 */
using System;
using System.Collections.Generic;
using System.Net.Sockets;
using com.fennodex.framework.message.common;
using com.message.thrift;
using FennoDex.Application;
using FennoDex.Event;
using FennoDex.Log;
using FennoDex.Network.Tcp.Handler;
using FennoDex.Util;
using Thrift.Protocol;
using UnityEngine;

namespace FennoDex.Network.Tcp {
	public class TcpTransport : MonoBehaviour {

		#region object
		class LuaHandler {
			public string func;
		}
		#endregion object

		/// <summary>
		/// Seconds of game time accumulated since the last heartbeat.
		/// </summary>
		float timer = 0;

		#region property
		IConnector connector = new AsyncConnector();
		private static TcpTransport _instance = null;
		Dictionary<String, MessageHandler> msgHandler = new Dictionary<string, MessageHandler>();
		Dictionary<String, LuaHandler> msgLuaHandler = new Dictionary<string, LuaHandler>();
		#endregion property

		#region property getter/setter
		
		/// <summary>
		/// On first access this creates a GameObject and component and registers them with the
		/// application's Singletons; Unity requires the main thread for this.
		/// </summary>
		public static TcpTransport Instance {
			get {
				if (_instance == null) {
					GameObject go = new GameObject("_TcpTransport");
					_instance = go.AddComponent<TcpTransport>();
					FennoDexApplication.Instance.Singletons.Add("TcpTransport", _instance);
				}
				return _instance;
			}
		}


		#region property access methods

		public bool IsRunning {
			get {
				// whether host is connected
				if (connector != null)
					return connector.IsRunning;
				return false;
			}
		}
		#endregion property access methods

		#endregion property getter/setter

		/// <summary>
		/// Runs on Unity's main thread, so handlers run there even though AsyncConnector fills
		/// RecvQueue from socket callback threads.
		/// </summary>
		void Update() {

			if (connector == null) {
				return;
			}

			if (connector.IsRunning) {
				timer += Time.deltaTime;
				// Example: at 60 frames per second with deltaTime about 0.0167, the heartbeat
				// fires roughly every 300 frames.
				if (timer >= 5) {

					//每5秒心跳
					MPing pp = new MPing();
					pp.TimeStamp = FennoDexApplication.Instance.getLocalTime();
					TcpTransport.Instance.sendMessage(pp);

					timer = 0;

				}
			}

			if (connector.RecvQueue.Count == 0) {
				return;
			}

			while (connector.RecvQueue.Count != 0) {
				object o = connector.RecvQueue.Dequeue();
				CommonThriftContainer content = o as CommonThriftContainer;
				// A container may carry several wrappers, and each is decoded separately.
				for(int i =0;i<content.Data.Count;i++){

					TBase msg  = MessageUtil.getMessageData(content.Data[i].MsgTypeName,content.Data[i].MsgBody);

					// native message handler
					MessageHandler handler1 = null;
					// Handlers are found by the decoded object's full type name, so
					// registerHandler must be given that same string.
					if (msgHandler.TryGetValue(msg.GetType().FullName, out handler1)) {
						
						handler1.processMessage(msg);
						
					}

				// global lua message handler
				LuaHandler handler2 = null;
				if (msgLuaHandler.TryGetValue(msg.GetType().FullName, out handler2)) {
						
					}
			}
		}}

		void OnDestroy() {
			shutdown();
		}

		#region method
		/// <summary>
		/// The first handler registered for a type wins; later registrations for that key are
		/// ignored without notice.
		/// </summary>
		public void registerHandler(string msgType, MessageHandler handler) {
			MessageHandler messHandler = null;
			if (msgHandler.TryGetValue(msgType, out messHandler)) 
				return;
			msgHandler.Add(msgType, handler);
		}
		
		/// <summary>
		/// Removes by Type.FullName, which matches only handlers registered under the full type
		/// name.
		/// </summary>
		public void removeHandler(Type msgType) {
			msgHandler.Remove (msgType.FullName);
		}

		public void removeLuaHandler(string msgType) {
			msgLuaHandler.Remove(msgType);
		}

		/// <summary>
		/// Returns false when the connector's synchronous Connect fails.
		/// </summary>
		public bool connectToServer(string ip, int port) {
			return connector.connect(ip, port);
		}

		public void sendMessage(TBase msg) {
			connector.sendMessage(msg);
		}
		#endregion method

		/// <summary>
		/// Also called from OnDestroy; AsyncConnector's shutdown marks the close as manual, so no
		/// connection event is pushed.
		/// </summary>
		public void shutdown() {
			connector.shutdown();
		}
	}
}
