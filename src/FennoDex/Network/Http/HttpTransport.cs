/*
 * Queues HTTP requests and sends them from FixedUpdate. Each file request becomes its own GET,
 * while all other requests pending in one step are batched into a single Thrift-encoded POST,
 * wrapped in a CommonThriftContainer with device and session parameters. Each send is tracked as a
 * CoroutineItem in coroutineList: a successful reply removes it, and one still present after 15
 * seconds is cancelled and resent with the same requests. handleMessage decodes replies and hands
 * each wrapper to the matching request's callback or raises a COMMON_ERROR event. clear drops
 * queued requests and cancels every send in flight.
 */
using Thrift.Protocol;
using Thrift.Transport;
using com.fennodex.framework.message.common;
using UnityEngine;
using FennoDex.Network.Http.Request;
using System.Collections;
using FennoDex.Util;
using com.model.thrift.global;
using FennoDex.Application;
using FennoDex.Event;
using FennoDex.UI;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using FennoDex.Log;
using System.IO;

namespace FennoDex.Network.Http
{
	public class HttpTransport : MonoBehaviour
	{
		private static HttpTransport _instance = null;

		/// <summary>
		/// Creates a persistent GameObject named "_HttpTransport" on first use and registers the
		/// component in the application's Singletons; Unity runs Awake during AddComponent, so
		/// msgList exists before any post.
		/// </summary>
		public static HttpTransport Instance
		{
			get {
				if (_instance == null)
				{
					GameObject go = new GameObject("_" + typeof(HttpTransport).Name);
					_instance = go.AddComponent<HttpTransport>();
					FennoDexApplication.Instance.Singletons.Add(typeof(HttpTransport).Name, _instance);
				}
				return _instance;
			}
		}

		/// <summary>
		/// Requests posted since the last FixedUpdate, which empties this list each step.
		/// </summary>
		private LinkedList<FennoDex.Network.Http.Request.IRequest>
			msgList;
		/// <summary>
		/// Sends in flight; an item leaves on a successful reply, on timeout (when its resend
		/// replaces it) or on clear.
		/// </summary>
		private LinkedList<CoroutineItem>
			coroutineList = new LinkedList<CoroutineItem>();

		private void Awake()
		{
			DontDestroyOnLoad(this);
			msgList = new LinkedList<FennoDex.Network.Http.Request.IRequest>();
		}

		public void post(IRequest request)
		{
			msgList.AddLast(request);
		}

		/// <summary>
		/// Cancelled items stop after their WWW completes without calling any handler, and emptying
		/// the list keeps FixedUpdate from resending them.
		/// </summary>
		public void clear()
		{
			if (msgList != null)
			{
				msgList.Clear();
			}
			LinkedList<CoroutineItem>.Enumerator enumerator = coroutineList.GetEnumerator();
			while (enumerator.MoveNext())
			{
				CoroutineItem item = enumerator.Current;
				item.requestCancle = true;
				Debug.LogWarning("clear msg:" + item.coroutine.crtInfo);
			}
			coroutineList.Clear();
		}



		/// <summary>
		/// Works in two passes: it first ages every in-flight send and replaces timed-out ones,
		/// then drains msgList into new sends. Removals and additions are collected in side lists
		/// because a LinkedList cannot be changed while its enumerator is in use.
		/// </summary>
		private void FixedUpdate()
		{
			LinkedList<CoroutineItem>.Enumerator enumerator = coroutineList.GetEnumerator();
			LinkedList<CoroutineItem> newList = new LinkedList<CoroutineItem>();
			LinkedList<CoroutineItem> removeList = new LinkedList<CoroutineItem>();
			while (enumerator.MoveNext())
			{
				CoroutineItem item = enumerator.Current;
				item.timer += Time.fixedDeltaTime;
				// timer sums fixedDeltaTime, so at Unity's default 0.02 s step this trips after
				// 750 fixed steps.
				if (item.timer >= 15f)
				{
					Debug.LogWarning("resend msg");
					item.requestCancle = true;
					removeList.AddLast(item);
					// The resend reuses the same request list under a new item whose timer starts
					// at zero; the old item's coroutine sees requestCancle and ignores any late
					// reply.
					if (item.requestType == "message")
					{
						CoroutineItem nitem = new CoroutineItem();
						nitem.reqList = item.reqList;
						nitem.requestType = "message";
						nitem.coroutine = RunCoroutine.Run(doMessageRequest(nitem.reqList, nitem));
						newList.AddLast(nitem);
					} else if (item.requestType == "file")
					{
						CoroutineItem nitem = new CoroutineItem();
						nitem.reqList = item.reqList;
						nitem.requestType = "file";
						nitem.coroutine = RunCoroutine.Run(doFileRequest(nitem.reqList[0], nitem));
						newList.AddLast(nitem);
					}
				}
			}
			LinkedList<CoroutineItem>.Enumerator removeEnumerator = removeList.GetEnumerator();
			while (removeEnumerator.MoveNext())
			{
				coroutineList.Remove(removeEnumerator.Current);
			}
			removeList.Clear();
			LinkedList<CoroutineItem>.Enumerator nEnumeator = newList.GetEnumerator();
			while (nEnumeator.MoveNext())
			{
				coroutineList.AddLast(nEnumeator.Current);
			}
			newList.Clear();
			if (msgList.Count == 0)
			{
				return;
			}
			List<FennoDex.Network.Http.Request.IRequest> toMuti = new List<FennoDex.Network.Http.Request.IRequest>();
			// Example: msgList holding file request A, then message requests B and C, yields one
			// GET for A and one POST carrying B and C.
			while (msgList.Count > 0)
			{
				FennoDex.Network.Http.Request.IRequest request = msgList.First.Value;
				msgList.RemoveFirst();
				if (request is FileRequest)
				{
					CoroutineItem item = new CoroutineItem();
					item.reqList = new List<FennoDex.Network.Http.Request.IRequest>();
					item.reqList.Add(request);
					item.requestType = "file";
					item.coroutine = RunCoroutine.Run(doFileRequest(item.reqList[0], item));
					coroutineList.AddFirst(item);
				} else
				{
					toMuti.Add(request);
				}
			}
			if (toMuti.Count == 0)
			{
				return;
			}
			try
			{
				CoroutineItem item = new CoroutineItem();
				item.requestType = "message";
				item.reqList = toMuti;
				item.coroutine = RunCoroutine.Run(doMessageRequest(toMuti, item));
				// crtInfo holds the comma-joined request ids, which clear logs.
				item.coroutine.crtInfo = item.getRequestInfo();
				coroutineList.AddFirst(item);
			} catch (Exception e)
			{
				FennoDex.Log.Logger.e(e.Message);
			}
		}

		/// <summary>
		/// Serializes each request's TBase payload into a MessageWrapper tagged with its full type
		/// name, adds fixed, device and optional session parameters, and POSTs the whole container.
		/// It throws before sending if any RequestData is not a TBase.
		/// </summary>
		private IEnumerator doMessageRequest(List<FennoDex.Network.Http.Request.IRequest> reqList, CoroutineItem cItem)
		{
			CommonThriftContainer mutiContainer = new CommonThriftContainer();
			mutiContainer.Data = new List<MessageWrapper>();
			mutiContainer.Parameters = new Dictionary<string, string>();
			mutiContainer.Parameters.Add("id", "id");
			for (int i = 0; i < reqList.Count; i++)
			{
				FennoDex.Network.Http.Request.IRequest req = reqList[i];
				TBase postData = req.RequestData as TBase;
				if (postData == null)
				{
					throw new Exception("The data that would be post is not TBase.");
				}
				using (TMemoryBuffer stream = new TMemoryBuffer())
				{
					TProtocol tProtocol = new TBinaryProtocol(stream);
					postData.Write(tProtocol);
					byte[] arr = stream.GetBuffer();
					string clsName = postData.GetType().FullName;
					com.fennodex.framework.message.common.MessageWrapper wrapper = new MessageWrapper();
					wrapper.MsgTypeName = clsName;
					wrapper.MsgBody = arr;
					mutiContainer.Data.Add(wrapper);
				}
			}
			// PlayerPrefs.GetString returns an empty string for a missing key, so these entries
			// are always present; the session values below are added only when Variables holds
			// them.
			mutiContainer.Parameters.Add("DeviceId", PlayerPrefs.GetString("DeviceId"));
			mutiContainer.Parameters.Add("System", PlayerPrefs.GetString("System"));
			mutiContainer.Parameters.Add("Version", PlayerPrefs.GetString("Version"));
			mutiContainer.Parameters.Add("Model", PlayerPrefs.GetString("Model"));
			mutiContainer.Parameters.Add("MAC", PlayerPrefs.GetString("MAC"));
			mutiContainer.Parameters.Add("IDFA", PlayerPrefs.GetString("IDFA"));
			object token;
			if (FennoDexApplication.Instance.Variables.TryGetValue("WorldId", out token))
			{
				mutiContainer.Parameters.Add("WorldId", token.ToString());
			}
			if (FennoDexApplication.Instance.Variables.TryGetValue("Token", out token))
			{
				mutiContainer.Parameters.Add("Token", token.ToString());
			}
			if (FennoDexApplication.Instance.Variables.TryGetValue("AccountId", out token))
			{
				mutiContainer.Parameters.Add("AccountId", token.ToString());
			}
			if (FennoDexApplication.Instance.Variables.TryGetValue("PlayerId", out token))
			{
				mutiContainer.Parameters.Add("PlayerId", token.ToString());
			}
			if (FennoDexApplication.Instance.Variables.TryGetValue("ChannelId", out token))
			{
				mutiContainer.Parameters.Add("ChannelId", token.ToString());
			}
			if (FennoDexApplication.Instance.Variables.TryGetValue("account", out token))
			{
				mutiContainer.Parameters.Add("account", token.ToString());
			}
			if (FennoDexApplication.Instance.Variables.TryGetValue("NickName", out token))
			{
				mutiContainer.Parameters.Add("NickName", token.ToString());
			}
			if (FennoDexApplication.Instance.Variables.TryGetValue("SessionId", out token))
			{
				mutiContainer.Parameters.Add("SessionId", token.ToString());
			}
			string versionName = PlayerPrefs.GetString("VersionName");
			mutiContainer.Parameters.Add("VersionName", versionName);
			// The target is Variables["url"] followed by the Url of the first configured server.
			DRootConfig root = FennoDexApplication.Instance.Config["DRootConfig"] as DRootConfig;
			string url = (string)FennoDexApplication.Instance.Variables["url"];
			url += root.Server[0].Url;
			WWW www = null;
			using (TMemoryBuffer ccstream = new TMemoryBuffer())
			{
				TProtocol xtProtocol = new TBinaryProtocol(ccstream);
				mutiContainer.Write(xtProtocol);
				byte[] ccStream = ccstream.GetBuffer();
				// Passing a body makes WWW send a POST.
				www = new WWW(url, ccStream);
				cItem.www = www;
			}
			yield return www;
			// Set by clear or by a timeout resend; any reply is ignored.
			if (cItem.requestCancle)
			{
				yield break;
			}
			// An error or an empty body leaves the item in coroutineList, so FixedUpdate resends
			// it once its timer reaches 15 seconds.
			if (www.error == null && www.bytes.LongLength != 0)
			{
				byte[] resBytes = www.bytes;
				handleMessage(reqList, resBytes);
				coroutineList.Remove(cItem);
			} else
			{
				UIManager.waiting.hide();
				if (www.error != null)
				{
					FennoDex.Log.Logger.e("doMessageRequest:" + www.error + " url:" + url);
				}
			}
		}

		/// <summary>
		/// Decodes the reply container, sets the global clock from its TimeStamp, and dispatches on
		/// its "code" parameter.
		/// </summary>
		private void handleMessage(List<FennoDex.Network.Http.Request.IRequest> reqList, byte[] resBytes)
		{
			TProtocol protocol = new TBinaryProtocol(new TMemoryBuffer(resBytes));
			CommonThriftContainer container = new CommonThriftContainer();
			container.Read(protocol);
			string code = null;
			long timestamp = container.TimeStamp;
			FennoDexApplication.Instance.setGlobalTime(timestamp);
			if (container.Parameters.TryGetValue("code", out code))
			{
				try
				{
					if (code.Equals("200"))
					{
						// An empty data list still completes every request, with a null response.
						// Requests with no callback set are skipped.
						if (container.Data == null || container.Data.Count == 0)
						{
							for (int i = 0; i < reqList.Count; i++)
							{
								FennoDex.Network.Http.Request.IRequest req = reqList[i];
								req.ResponseData = null;
								if (req.HandleMessage != null)
								{
									req.HandleMessage(req);
								}
							}
						} else
						{
							for (int i = 0; i < container.Data.Count; i++)
							{
								MessageWrapper wrapper = container.Data[i];
								// A wrapper holding a CommonThriftContainer carries a server
								// error; it raises COMMON_ERROR with that error's code and message
								// instead of reaching a request.
								if (wrapper.MsgTypeName.Contains("CommonThriftContainer"))
								{
									CommonThriftContainer error = MessageUtil.getMessageData(wrapper) as CommonThriftContainer;
									FrameworkEvent e = new FrameworkEvent(FrameworkEventType.COMMON_ERROR);
									e.Param.Add("code", error.Parameters["code"]);
									e.Param.Add("message", error.Parameters["message"]);
									EventManager.Instance.pushEventAndExcute(e, FennoDexApplication.Instance.gameObject);
									UIManager.waiting.hide();
								} else
								{
									for (int k = 0; k < reqList.Count; k++)
									{
										// Ids are full type names, so a wrapper goes to the first
										// request of its type; requests with no matching wrapper
										// get no callback.
										if (wrapper.MsgTypeName.Equals(reqList[k].getId()))
										{
											FennoDex.Network.Http.Request.IRequest req = reqList[k];
											req.ResponseData = wrapper;
											if (req.HandleMessage != null)
											{
												req.HandleMessage(req);
											}
											break;
										}
									}
								}
							}
						}
					} else
					{
						UIManager.waiting.hide();
						// A missing "message" or "code" entry throws KeyNotFoundException, which
						// the catch below logs.
						string msg = container.Parameters["message"];
						FrameworkEvent e = new FrameworkEvent(FrameworkEventType.COMMON_ERROR);
						e.Param.Add("code", container.Parameters["code"]);
						e.Param.Add("message", container.Parameters["message"]);
						EventManager.Instance.pushEventAndExcute(e, FennoDexApplication.Instance.gameObject);
					}
				} catch (Exception e)
				{
					UIManager.waiting.hide();
					FennoDex.Log.Logger.e("process handler eror:" + "\n" + e.StackTrace);
				}
			} else
			{
				// A reply with no code raises COMMON_ERROR with empty parameters.
				UIManager.waiting.hide();
				FrameworkEvent event1 = new FrameworkEvent(FrameworkEventType.COMMON_ERROR);
				EventManager.Instance.pushEventAndExcute(event1, FennoDexApplication.Instance.gameObject);
			}
		}

		/// <summary>
		/// Sends a GET to req.Url with RequestData appended as a query string; on success
		/// ResponseData becomes a MemoryStream over the body, or null when there is none.
		/// </summary>
		private IEnumerator doFileRequest(FennoDex.Network.Http.Request.IRequest req, CoroutineItem cItem)
		{
			string url = req.Url;
			Dictionary<String, String> param = req.RequestData as Dictionary<String, String>;
			if (param != null && param.Keys.Count > 0)
			{
				url += "?";
				foreach (String key in param.Keys)
				{
					url += key;
					url += "=";
					url += param[key];
					url += "&";
				}
				url = url.Remove(url.LastIndexOf("&"));
			}
			WWW www = new WWW(url);
			cItem.www = www;
			yield return www;
			if (cItem.requestCancle)
			{
				yield break;
			}
			if (www.error == null && www.isDone)
			{
				MemoryStream re = null;
				if (www.bytes != null)
				{
					re = new MemoryStream(www.bytes);
				}
				req.ResponseData = re;
				req.HandleMessage(req);
				coroutineList.Remove(cItem);
			} else
			{
				UIManager.waiting.hide();
				if (www.error != null)
				{
					FennoDex.Log.Logger.e("doFileRequest:" + www.error + " url:" + url);
				}
			}
		}

		/// <summary>
		/// Tracks one send: its WWW, coroutine, age in seconds, requests and cancel flag.
		/// requestType "message" or "file" decides how a timeout resends it.
		/// </summary>
		private class CoroutineItem
		{
			public WWW www = null;
			public object param = null;
			public RunCoroutine coroutine = null;
			public float timer = 0f;
			public List<FennoDex.Network.Http.Request.IRequest> reqList = null;
			public bool requestCancle = false;
			public string requestType = "message";

			/// <summary>
			/// Joins the request ids, each followed by a comma, as in "A,B,"; an empty list gives
			/// an empty string.
			/// </summary>
			public String getRequestInfo()
			{
				String re = String.Empty;
				foreach (FennoDex.Network.Http.Request.IRequest req in reqList)
				{
					re += req.getId();
					re += ",";
				}
				return re;
			}
		}
	}
}
