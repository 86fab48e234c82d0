/*
 * Base request holding a URL, a callback, request and response payloads, and an id that subclasses
 * set; HttpTransport reads these to send a request and writes ResponseData before calling
 * HandleMessage.
 */
using FennoDex.Util;
using System;

namespace FennoDex.Network.Http.Request
{
	public abstract class AbstractRequest : IRequest
	{
		private RequestCallback
			_handleMessage;

		protected String
			 id;

		private String
			 _url;

		public object
			_reqData;

		private object
			_resData;

		protected AbstractRequest()
		{

		}

		public string Url
		{
			get
			{
				return _url;
			}
			set
			{
				_url = value;
			}
		}



		public FennoDex.Network.Http.Request.RequestCallback HandleMessage
		{
			get
			{
				return _handleMessage;
			}
			set
			{
				_handleMessage = value;
			}
		}

		public object RequestData
		{
			get
			{
				return _reqData;
			}
			set
			{
				_reqData = value;
			}
		}

		public object ResponseData
		{
			get
			{
				return _resData;
			}
			set
			{
				_resData = value;
			}
		}

		/// <summary>
		/// HttpTransport matches this id against response type names; it stays null unless a
		/// subclass sets it.
		/// </summary>
		public string getId()
		{
			return id;
		}
	}
}
