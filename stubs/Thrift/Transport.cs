// Stand-in for the synchronous Thrift C# runtime (see Protocol.cs): the transports the code calls.
using System;
using System.IO;

namespace Thrift.Transport
{
	/// <summary>An error on a transport, such as data that ended too soon.</summary>
	public class TTransportException : Thrift.TException
	{
		public const int END_OF_FILE = 4;
		protected int type_;
		public TTransportException(int type, string message) : base(message) { type_ = type; }
		public int getType() { return type_; }
	}

	/// <summary>Bytes in and out.</summary>
	public abstract class TTransport : IDisposable
	{
		public abstract int Read(byte[] buf, int off, int len);
		public abstract void Write(byte[] buf, int off, int len);

		public int ReadAll(byte[] buf, int off, int len)
		{
			int got = 0;
			while (got < len)
			{
				int n = Read(buf, off + got, len - got);
				if (n <= 0)
					throw new TTransportException(TTransportException.END_OF_FILE, "Cannot read, remote side has closed");
				got += n;
			}
			return got;
		}

		public virtual void Flush() { }
		public virtual void Close() { }
		public void Dispose() { Close(); }
	}

	/// <summary>A transport over a growing buffer in memory: writes append, reads take from the start.</summary>
	public class TMemoryBuffer : TTransport
	{
		private readonly MemoryStream stream;

		public TMemoryBuffer() { stream = new MemoryStream(); }

		public TMemoryBuffer(byte[] buf)
		{
			stream = new MemoryStream();
			stream.Write(buf, 0, buf.Length);
			stream.Position = 0;
		}

		public override int Read(byte[] buf, int off, int len) { return stream.Read(buf, off, len); }

		public override void Write(byte[] buf, int off, int len)
		{
			long pos = stream.Position;
			stream.Seek(0, SeekOrigin.End);
			stream.Write(buf, off, len);
			stream.Position = pos;
		}

		/// <summary>All the bytes written.</summary>
		public byte[] GetBuffer() { return stream.ToArray(); }
	}
}
