/*
 * Request that HttpTransport sends as its own GET, outside message batches; createInstance gives
 * it an empty query-parameter dictionary and an empty MemoryStream response.
 */
using com.fennodex.framework.message.common;
using System.Collections.Generic;
using System.IO;
using Thrift.Protocol;

namespace FennoDex.Network.Http.Request
{
	public class FileRequest : AbstractRequest
	{
		public FileRequest()
		{

		}

		public static FileRequest createInstance()
		{
			FileRequest request = new FileRequest();
			request.RequestData = new Dictionary<string,string>();
			request.ResponseData = new MemoryStream();
			return request;
		}
	}
}
