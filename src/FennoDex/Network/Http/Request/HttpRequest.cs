/*
 * Thrift message request whose id is the message type's full name, which HttpTransport matches to
 * reply wrappers; getMessageData decodes the response through MessageUtil.
 */
using FennoDex.Util;
using System;
using Thrift.Protocol;

namespace FennoDex.Network.Http.Request
{
	public class HttpRequest : AbstractRequest
	{
		public HttpRequest()
		{

		}

		public static HttpRequest createInstance(Type msgType)
		{
			HttpRequest request = new HttpRequest();
			request.id = msgType.FullName;
			request.RequestData = MessageUtil.createRequestData(msgType);
			return request;
		}

		public TBase getMessageData()
		{
			return MessageUtil.getResponseData(this);
		}
	}
}
