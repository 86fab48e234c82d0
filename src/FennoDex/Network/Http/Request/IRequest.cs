namespace FennoDex.Network.Http.Request
{
	/// <summary>
	/// Handed the request itself, so one callback can serve several requests and read each one's
	/// ResponseData.
	/// </summary>
	public delegate void RequestCallback(IRequest req);

	/// <summary>
	/// Request 接口
	/// </summary>
	public interface IRequest 
	{
		/// <summary>
		/// 回调方法
		/// </summary>
		RequestCallback HandleMessage { get; set; }
		
		/// <summary>
		/// 获得协议ID
		/// </summary>
		string getId ( );
		
		/// <summary>
		/// Url
		/// </summary>
		string Url { get; set;}
		
		/// <summary>
		/// 请求数据
		/// </summary>
		object RequestData { get; }
		
		/// <summary>
		/// 返回数据
		/// </summary>
		object ResponseData { get; set; }
	}
}
