using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;

namespace com.model.thrift.game
{

  /// <summary>
  /// A guild battle: its start and end time stamps and the integral score of each guild.
  /// </summary>
  #if !SILVERLIGHT
  [Serializable]
  #endif
  public class DGuildBattle : TBase
  {
    private long _startTime;
    private long _endTime;
    private Dictionary<string, long> _guildIntegralMap;

    public Isset __isset;
    #if !SILVERLIGHT
    [Serializable]
    #endif
    public struct Isset {
      public bool startTime;
      public bool endTime;
      public bool guildIntegralMap;
    }

    public DGuildBattle() {
    }

    public long StartTime
    {
      get
      {
        return _startTime;
      }
      set
      {
        __isset.startTime = true;
        this._startTime = value;
      }
    }

    public long EndTime
    {
      get
      {
        return _endTime;
      }
      set
      {
        __isset.endTime = true;
        this._endTime = value;
      }
    }

    public Dictionary<string, long> GuildIntegralMap
    {
      get
      {
        return _guildIntegralMap;
      }
      set
      {
        __isset.guildIntegralMap = true;
        this._guildIntegralMap = value;
      }
    }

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
          case 1:
            if (field.Type == TType.I64) {
              StartTime = iprot.ReadI64();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.I64) {
              EndTime = iprot.ReadI64();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.Map) {
              {
                GuildIntegralMap = new Dictionary<string, long>();
                TMap _map1 = iprot.ReadMapBegin();
                for( int _i2 = 0; _i2 < _map1.Count; ++_i2)
                {
                  string _key3;
                  long _val4;
                  _key3 = iprot.ReadString();
                  _val4 = iprot.ReadI64();
                  GuildIntegralMap[_key3] = _val4;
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
      TStruct struc = new TStruct("DGuildBattle");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (__isset.startTime) {
        field.Name = "startTime";
        field.Type = TType.I64;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(StartTime);
        oprot.WriteFieldEnd();
      }
      if (__isset.endTime) {
        field.Name = "endTime";
        field.Type = TType.I64;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(EndTime);
        oprot.WriteFieldEnd();
      }
      if (GuildIntegralMap != null && __isset.guildIntegralMap) {
        field.Name = "guildIntegralMap";
        field.Type = TType.Map;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteMapBegin(new TMap(TType.String, TType.I64, GuildIntegralMap.Count));
          foreach (string _iter5 in GuildIntegralMap.Keys)
          {
            oprot.WriteString(_iter5);
            oprot.WriteI64(GuildIntegralMap[_iter5]);
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      StringBuilder __sb = new StringBuilder("DGuildBattle(");
      __sb.Append("StartTime: ");
      __sb.Append(StartTime);
      __sb.Append(",EndTime: ");
      __sb.Append(EndTime);
      __sb.Append(",GuildIntegralMap: ");
      __sb.Append(GuildIntegralMap);
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
