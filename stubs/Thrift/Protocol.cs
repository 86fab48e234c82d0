// Stand-in for the synchronous Thrift C# runtime that the generated classes in src/com call.
// The served ApacheThrift 0.25 package has only an async API under other names, so this small
// working replacement gives the calls they make: the binary protocol over a memory buffer.
using System;
using System.Collections.Generic;
using System.Text;
using Thrift.Transport;

namespace Thrift
{
	/// <summary>An error raised by the runtime.</summary>
	public class TException : Exception
	{
		public TException() { }
		public TException(string message) : base(message) { }
	}
}

namespace Thrift.Protocol
{
	/// <summary>A struct that reads and writes itself through a protocol.</summary>
	public interface TBase
	{
		void Read(TProtocol iprot);
		void Write(TProtocol oprot);
	}

	/// <summary>Wire type of a field or element.</summary>
	public enum TType : byte
	{
		Stop = 0, Void = 1, Bool = 2, Byte = 3, Double = 4, I16 = 6, I32 = 8, I64 = 10,
		String = 11, Struct = 12, Map = 13, Set = 14, List = 15
	}

	/// <summary>Header of a struct.</summary>
	public struct TStruct
	{
		public TStruct(string name) { Name = name; }
		public string Name { get; set; }
	}

	/// <summary>Header of a field: name, wire type and id.</summary>
	public struct TField
	{
		public TField(string name, TType type, short id) { Name = name; Type = type; ID = id; }
		public string Name { get; set; }
		public TType Type { get; set; }
		public short ID { get; set; }
	}

	/// <summary>Header of a list.</summary>
	public struct TList
	{
		public TList(TType elementType, int count) { ElementType = elementType; Count = count; }
		public TType ElementType { get; set; }
		public int Count { get; set; }
	}

	/// <summary>Header of a set.</summary>
	public struct TSet
	{
		public TSet(TType elementType, int count) { ElementType = elementType; Count = count; }
		public TType ElementType { get; set; }
		public int Count { get; set; }
	}

	/// <summary>Header of a map.</summary>
	public struct TMap
	{
		public TMap(TType keyType, TType valueType, int count) { KeyType = keyType; ValueType = valueType; Count = count; }
		public TType KeyType { get; set; }
		public TType ValueType { get; set; }
		public int Count { get; set; }
	}

	/// <summary>An error in the data a protocol reads.</summary>
	public class TProtocolException : TException
	{
		public const int INVALID_DATA = 1;
		public const int NEGATIVE_SIZE = 2;
		public const int BAD_VERSION = 4;
		public const int NOT_IMPLEMENTED = 5;
		protected int type_;
		public TProtocolException(int type, string message) : base(message) { type_ = type; }
		public int getType() { return type_; }
	}

	/// <summary>Reads and writes Thrift values on a transport.</summary>
	public abstract class TProtocol
	{
		protected TTransport trans;

		protected TProtocol(TTransport trans) { this.trans = trans; }

		public TTransport Transport { get { return trans; } }

		public abstract void WriteStructBegin(TStruct struc);
		public abstract void WriteStructEnd();
		public abstract void WriteFieldBegin(TField field);
		public abstract void WriteFieldEnd();
		public abstract void WriteFieldStop();
		public abstract void WriteMapBegin(TMap map);
		public abstract void WriteMapEnd();
		public abstract void WriteListBegin(TList list);
		public abstract void WriteListEnd();
		public abstract void WriteSetBegin(TSet set);
		public abstract void WriteSetEnd();
		public abstract void WriteBool(bool b);
		public abstract void WriteByte(sbyte b);
		public abstract void WriteI16(short i16);
		public abstract void WriteI32(int i32);
		public abstract void WriteI64(long i64);
		public abstract void WriteDouble(double d);
		public virtual void WriteString(string s) { WriteBinary(Encoding.UTF8.GetBytes(s)); }
		public abstract void WriteBinary(byte[] b);

		public abstract TStruct ReadStructBegin();
		public abstract void ReadStructEnd();
		public abstract TField ReadFieldBegin();
		public abstract void ReadFieldEnd();
		public abstract TMap ReadMapBegin();
		public abstract void ReadMapEnd();
		public abstract TList ReadListBegin();
		public abstract void ReadListEnd();
		public abstract TSet ReadSetBegin();
		public abstract void ReadSetEnd();
		public abstract bool ReadBool();
		public abstract sbyte ReadByte();
		public abstract short ReadI16();
		public abstract int ReadI32();
		public abstract long ReadI64();
		public abstract double ReadDouble();
		public virtual string ReadString() { return Encoding.UTF8.GetString(ReadBinary()); }
		public abstract byte[] ReadBinary();
	}

	/// <summary>
	/// The binary protocol: big-endian numbers, a field as type byte and i16 id, a stop byte
	/// ending a struct, strings and binaries as an i32 length and bytes.
	/// </summary>
	public class TBinaryProtocol : TProtocol
	{
		private readonly byte[] buf = new byte[8];

		public TBinaryProtocol(TTransport trans) : base(trans) { }

		public override void WriteStructBegin(TStruct struc) { }
		public override void WriteStructEnd() { }
		public override void WriteFieldBegin(TField field) { WriteByte((sbyte)field.Type); WriteI16(field.ID); }
		public override void WriteFieldEnd() { }
		public override void WriteFieldStop() { WriteByte((sbyte)TType.Stop); }
		public override void WriteMapBegin(TMap map) { WriteByte((sbyte)map.KeyType); WriteByte((sbyte)map.ValueType); WriteI32(map.Count); }
		public override void WriteMapEnd() { }
		public override void WriteListBegin(TList list) { WriteByte((sbyte)list.ElementType); WriteI32(list.Count); }
		public override void WriteListEnd() { }
		public override void WriteSetBegin(TSet set) { WriteByte((sbyte)set.ElementType); WriteI32(set.Count); }
		public override void WriteSetEnd() { }
		public override void WriteBool(bool b) { WriteByte(b ? (sbyte)1 : (sbyte)0); }
		public override void WriteByte(sbyte b) { buf[0] = (byte)b; trans.Write(buf, 0, 1); }
		public override void WriteI16(short i16) { WriteBigEndian(i16, 2); }
		public override void WriteI32(int i32) { WriteBigEndian(i32, 4); }
		public override void WriteI64(long i64) { WriteBigEndian(i64, 8); }
		public override void WriteDouble(double d) { WriteI64(BitConverter.DoubleToInt64Bits(d)); }
		public override void WriteBinary(byte[] b) { WriteI32(b.Length); trans.Write(b, 0, b.Length); }

		private void WriteBigEndian(long value, int size)
		{
			for (int i = size - 1; i >= 0; i--)
			{
				buf[i] = (byte)value;
				value >>= 8;
			}
			trans.Write(buf, 0, size);
		}

		private long ReadBigEndian(int size)
		{
			trans.ReadAll(buf, 0, size);
			long value = 0;
			for (int i = 0; i < size; i++)
				value = (value << 8) | buf[i];
			return value;
		}

		public override TStruct ReadStructBegin() { return new TStruct(); }
		public override void ReadStructEnd() { }
		public override TField ReadFieldBegin()
		{
			TField field = new TField();
			field.Type = (TType)ReadByte();
			if (field.Type != TType.Stop)
				field.ID = ReadI16();
			return field;
		}
		public override void ReadFieldEnd() { }
		public override TMap ReadMapBegin()
		{
			TType key = (TType)ReadByte();
			TType value = (TType)ReadByte();
			return new TMap(key, value, ReadSize());
		}
		public override void ReadMapEnd() { }
		public override TList ReadListBegin()
		{
			TType element = (TType)ReadByte();
			return new TList(element, ReadSize());
		}
		public override void ReadListEnd() { }
		public override TSet ReadSetBegin()
		{
			TType element = (TType)ReadByte();
			return new TSet(element, ReadSize());
		}
		public override void ReadSetEnd() { }
		public override bool ReadBool() { return ReadByte() == 1; }
		public override sbyte ReadByte() { trans.ReadAll(buf, 0, 1); return (sbyte)buf[0]; }
		public override short ReadI16() { return (short)ReadBigEndian(2); }
		public override int ReadI32() { return (int)ReadBigEndian(4); }
		public override long ReadI64() { return ReadBigEndian(8); }
		public override double ReadDouble() { return BitConverter.Int64BitsToDouble(ReadI64()); }
		public override byte[] ReadBinary()
		{
			int size = ReadSize();
			byte[] b = new byte[size];
			trans.ReadAll(b, 0, size);
			return b;
		}

		private int ReadSize()
		{
			int size = ReadI32();
			if (size < 0)
				throw new TProtocolException(TProtocolException.NEGATIVE_SIZE, "Negative length: " + size);
			return size;
		}
	}

	/// <summary>Steps over a value of a type the reader does not know.</summary>
	public static class TProtocolUtil
	{
		/// <summary>
		/// Nested structs, maps, sets and lists are skipped by plain recursion with no depth count,
		/// unlike Apache Thrift, whose Skip counts nesting against the protocol's recursion limit
		/// and throws a TProtocolException once it is passed.
		/// </summary>
		public static void Skip(TProtocol prot, TType type)
		{
			switch (type)
			{
			case TType.Bool: prot.ReadBool(); break;
			case TType.Byte: prot.ReadByte(); break;
			case TType.I16: prot.ReadI16(); break;
			case TType.I32: prot.ReadI32(); break;
			case TType.I64: prot.ReadI64(); break;
			case TType.Double: prot.ReadDouble(); break;
			case TType.String: prot.ReadBinary(); break;
			case TType.Struct:
				prot.ReadStructBegin();
				while (true)
				{
					TField field = prot.ReadFieldBegin();
					if (field.Type == TType.Stop)
						break;
					Skip(prot, field.Type);
					prot.ReadFieldEnd();
				}
				prot.ReadStructEnd();
				break;
			case TType.Map:
				TMap map = prot.ReadMapBegin();
				for (int i = 0; i < map.Count; i++)
				{
					Skip(prot, map.KeyType);
					Skip(prot, map.ValueType);
				}
				prot.ReadMapEnd();
				break;
			case TType.Set:
				TSet set = prot.ReadSetBegin();
				for (int i = 0; i < set.Count; i++)
					Skip(prot, set.ElementType);
				prot.ReadSetEnd();
				break;
			case TType.List:
				TList list = prot.ReadListBegin();
				for (int i = 0; i < list.Count; i++)
					Skip(prot, list.ElementType);
				prot.ReadListEnd();
				break;
			default:
				throw new TProtocolException(TProtocolException.INVALID_DATA, "Unknown type " + type);
			}
		}
	}
}

namespace Thrift.Collections
{
	/// <summary>The set type the generated classes use for Thrift sets.</summary>
	public class THashSet<T> : HashSet<T>
	{
	}
}
