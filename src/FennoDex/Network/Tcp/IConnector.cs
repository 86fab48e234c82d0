using System.Net.Sockets;
using System.Collections;
using Thrift.Protocol;

namespace FennoDex.Network.Tcp 
{
	/// <summary>
	/// RecvQueue is a non-generic Queue, so entries come back as object and readers must cast them;
	/// IsRunning reports whether connect succeeded.
	/// </summary>
	public interface IConnector
	{
		/// <summary>
		/// 服务端IP和端口
		/// </summary>
		/// <param name="ip"></param>
		/// <param name="port"></param>
		bool connect ( string ip,int port );
		
		/// <summary>
		/// 发送消息  通过tcp 将消息发送给服务端
		/// </summary>
		/// <param name="msg"></param>
		void sendMessage ( TBase msg  );
		
		/// <summary>
		/// 断线重连
		/// </summary>
		void reconnect ();
		
		/// <summary>
		/// 关闭连接
		/// </summary>
		void shutdown ();
		
		/// <summary>
		/// 已连接成功
		/// </summary>
		bool IsRunning { get; }
		
		/// <summary>
		/// 消息接收队列
		/// </summary>
		Queue RecvQueue { get; }
	}
}
