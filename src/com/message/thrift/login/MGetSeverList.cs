/*
 * Encodes and decodes a Thrift message holding an update flag, a list of worlds, a channel config
 * and a map from string keys to byte arrays. Each property setter marks its field in __isset, and
 * Write emits only marked fields (and, for reference types, only non-null ones), so an unset field
 * is left out rather than written as a default. Read walks the stream field by field, matching the
 * numeric IDs 100, 101, 102 and 1000. It skips any field whose ID or wire type does not match, so
 * unknown or mistyped fields are tolerated. Read assigns through the properties, so every field it
 * decodes is marked set and will be written back out.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;

namespace com.message.thrift.login
{
	[Serializable]
	public class MGetSeverList : TBase
	{
		private bool _needUpdate;
		public bool NeedUpdate
		{
			get
			{
				return _needUpdate;
			}
			set
			{
				__isset.needUpdate = true;
				this._needUpdate = value;
			}
		}

		/// <summary>
		/// 世界信息
		/// </summary>
		private List<com.model.thrift.global.DWorld> _worldList;
		public List<com.model.thrift.global.DWorld> WorldList
		{
			get
			{
				return _worldList;
			}
			set
			{
				__isset.worldList = true;
				this._worldList = value;
			}
		}

		/// <summary>
		/// 渠道信息
		/// </summary>
		private com.model.thrift.global.DChannelConfig _channelConfig;
		public com.model.thrift.global.DChannelConfig ChannelConfig
		{
			get
			{
				return _channelConfig;
			}
			set
			{
				__isset.channelConfig = true;
				this._channelConfig = value;
			}
		}

		/// <summary>
		/// 扩展字段
		/// </summary>
		private Dictionary<string, byte[]> _extension;
		public Dictionary<string, byte[]> Extension
		{
			get
			{
				return _extension;
			}
			set
			{
				__isset.extension = true;
				this._extension = value;
			}
		}


		/// <summary>
		/// Records which properties were assigned through their setters; assigning a private
		/// backing field directly leaves its flag false, so Write omits that field.
		/// </summary>
		public Isset __isset;
		[Serializable]
		public struct Isset
		{
			public bool needUpdate;
			public bool worldList;
			public bool channelConfig;
			public bool extension;
		}

		public MGetSeverList() {
		}

		/// <summary>
		/// Consumes one struct from iprot up to the Stop marker; fields absent from the stream keep
		/// their previous values and flags.
		/// </summary>
		public void Read (TProtocol iprot)
		{
			TField field;
			iprot.ReadStructBegin();
			while (true)
			{
				field = iprot.ReadFieldBegin();
				if (field.Type == TType.Stop) { 
					break;
				}
				switch (field.ID)
				{
					case 100:
						if (field.Type == TType.Bool) {
							NeedUpdate = iprot.ReadBool();
						} else { 
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 101:
						if (field.Type == TType.List) {
							{
								// A fresh list replaces any earlier one, so if field 101 appears
								// twice only the last occurrence's elements remain.
								WorldList = new List<com.model.thrift.global.DWorld>();
								TList _list2 = iprot.ReadListBegin();
								for( int _i3 = 0; _i3 < _list2.Count; ++_i3)
								{
									com.model.thrift.global.DWorld _elem4;
									_elem4 = new com.model.thrift.global.DWorld();
									_elem4.Read(iprot);
									WorldList.Add(_elem4);
								}
								iprot.ReadListEnd();
							}
						} else { 
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 102:
						if (field.Type == TType.Struct) {
							ChannelConfig = new com.model.thrift.global.DChannelConfig();
							ChannelConfig.Read(iprot);
						} else { 
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 1000:
						if (field.Type == TType.Map) {
							{
								Extension = new Dictionary<string, byte[]>();
								TMap _map5 = iprot.ReadMapBegin();
								for( int _i6 = 0; _i6 < _map5.Count; ++_i6)
								{
									string _key7;
									byte[] _val8;
									_key7 = iprot.ReadString();
									_val8 = iprot.ReadBinary();
									// Indexer assignment means a duplicate key in the map keeps
									// the last value instead of throwing, as Add would.
									Extension[_key7] = _val8;
								}
								iprot.ReadMapEnd();
							}
						} else { 
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					default: 
						TProtocolUtil.Skip(iprot, field.Type);
						break;
				}
				iprot.ReadFieldEnd();
			}
			iprot.ReadStructEnd();
		}

		public void Write(TProtocol oprot) {
			TStruct struc = new TStruct("MGetSeverList");
			oprot.WriteStructBegin(struc);
			TField field = new TField();
			// NeedUpdate is a value type, so only the flag decides; for example, setting
			// NeedUpdate = false still writes field 100 with the value false.
			if (__isset.needUpdate)
			{
				field.Name = "needUpdate";
				field.Type = TType.Bool;
				field.ID = 100;
				oprot.WriteFieldBegin(field);
				oprot.WriteBool(NeedUpdate);
				oprot.WriteFieldEnd();
			}
			// Both checks are needed: a property set to null has its flag true but is still
			// omitted.
			if (WorldList != null && __isset.worldList)
			{
				field.Name = "worldList";
				field.Type = TType.List;
				field.ID = 101;
				oprot.WriteFieldBegin(field);
				{
					oprot.WriteListBegin(new TList(TType.Struct, WorldList.Count));
					foreach (com.model.thrift.global.DWorld _iter9 in WorldList)
					{
						_iter9.Write(oprot);
					}
					oprot.WriteListEnd();
				}
				oprot.WriteFieldEnd();
			}
			if (ChannelConfig != null && __isset.channelConfig) {
				field.Name = "channelConfig";
				field.Type = TType.Struct;
				field.ID = 102;
				oprot.WriteFieldBegin(field);
				ChannelConfig.Write(oprot);
				oprot.WriteFieldEnd();
			}
			if (Extension != null && __isset.extension)
			{
				field.Name = "extension";
				field.Type = TType.Map;
				field.ID = 1000;
				oprot.WriteFieldBegin(field);
				{
					// Keys and binary values are both declared with the Thrift string type, which
					// binary data shares on the wire.
					oprot.WriteMapBegin(new TMap(TType.String, TType.String, Extension.Count));
					foreach (string _iter10 in Extension.Keys)
					{
						oprot.WriteString(_iter10);
						oprot.WriteBinary(Extension[_iter10]);
					}
					oprot.WriteMapEnd();
				}
				oprot.WriteFieldEnd();
			}
			// The Stop marker closes the struct; Read's loop relies on it to end.
			oprot.WriteFieldStop();
			oprot.WriteStructEnd();
		}

		public override string ToString() {
			StringBuilder __sb = new StringBuilder("MGetSeverList(");
			__sb.Append("NeedUpdate: ");
			__sb.Append(NeedUpdate);
			__sb.Append(",WorldList: ");
			// Lists and dictionaries are appended through their default ToString, so only the type
			// name appears, not the contents; a null one appends nothing.
			__sb.Append(WorldList);
			__sb.Append(",ChannelConfig: ");
			__sb.Append((ChannelConfig == null ? "<null>" : ChannelConfig.ToString()));
			__sb.Append(",Extension: ");
			__sb.Append(Extension);
			__sb.Append(")");
			return __sb.ToString();
		}
	}

}
