using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;

namespace com.fennodex.framework.message.common
{

  /// <summary>
  /// Transport envelope of a request or reply: wrapped messages, string parameters (code, message, session values) and the server time stamp.
  /// </summary>
  #if !SILVERLIGHT
  [Serializable]
  #endif
  public class CommonThriftContainer : TBase
  {
    private List<com.fennodex.framework.message.common.MessageWrapper> _data;
    private Dictionary<string, string> _parameters;
    private long _timeStamp;

    public Isset __isset;
    #if !SILVERLIGHT
    [Serializable]
    #endif
    public struct Isset {
      public bool data;
      public bool parameters;
      public bool timeStamp;
    }

    public CommonThriftContainer() {
    }

    public List<com.fennodex.framework.message.common.MessageWrapper> Data
    {
      get
      {
        return _data;
      }
      set
      {
        __isset.data = true;
        this._data = value;
      }
    }

    public Dictionary<string, string> Parameters
    {
      get
      {
        return _parameters;
      }
      set
      {
        __isset.parameters = true;
        this._parameters = value;
      }
    }

    public long TimeStamp
    {
      get
      {
        return _timeStamp;
      }
      set
      {
        __isset.timeStamp = true;
        this._timeStamp = value;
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
            if (field.Type == TType.List) {
              {
                Data = new List<com.fennodex.framework.message.common.MessageWrapper>();
                TList _list1 = iprot.ReadListBegin();
                for( int _i2 = 0; _i2 < _list1.Count; ++_i2)
                {
                  com.fennodex.framework.message.common.MessageWrapper _elem3;
                  _elem3 = new com.fennodex.framework.message.common.MessageWrapper();
                  _elem3.Read(iprot);
                  Data.Add(_elem3);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.Map) {
              {
                Parameters = new Dictionary<string, string>();
                TMap _map4 = iprot.ReadMapBegin();
                for( int _i5 = 0; _i5 < _map4.Count; ++_i5)
                {
                  string _key6;
                  string _val7;
                  _key6 = iprot.ReadString();
                  _val7 = iprot.ReadString();
                  Parameters[_key6] = _val7;
                }
                iprot.ReadMapEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.I64) {
              TimeStamp = iprot.ReadI64();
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
      TStruct struc = new TStruct("CommonThriftContainer");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (Data != null && __isset.data) {
        field.Name = "data";
        field.Type = TType.List;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, Data.Count));
          foreach (com.fennodex.framework.message.common.MessageWrapper _iter8 in Data)
          {
            _iter8.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (Parameters != null && __isset.parameters) {
        field.Name = "parameters";
        field.Type = TType.Map;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteMapBegin(new TMap(TType.String, TType.String, Parameters.Count));
          foreach (string _iter9 in Parameters.Keys)
          {
            oprot.WriteString(_iter9);
            oprot.WriteString(Parameters[_iter9]);
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (__isset.timeStamp) {
        field.Name = "timeStamp";
        field.Type = TType.I64;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(TimeStamp);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      StringBuilder __sb = new StringBuilder("CommonThriftContainer(");
      __sb.Append("Data: ");
      __sb.Append(Data);
      __sb.Append(",Parameters: ");
      __sb.Append(Parameters);
      __sb.Append(",TimeStamp: ");
      __sb.Append(TimeStamp);
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
