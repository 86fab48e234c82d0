using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;

namespace com.message.thrift
{

  /// <summary>
  /// The heartbeat the TCP transport sends: the client's local time.
  /// </summary>
  #if !SILVERLIGHT
  [Serializable]
  #endif
  public class MPing : TBase
  {
    private long _timeStamp;

    public Isset __isset;
    #if !SILVERLIGHT
    [Serializable]
    #endif
    public struct Isset {
      public bool timeStamp;
    }

    public MPing() {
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
      TStruct struc = new TStruct("MPing");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (__isset.timeStamp) {
        field.Name = "timeStamp";
        field.Type = TType.I64;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(TimeStamp);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      StringBuilder __sb = new StringBuilder("MPing(");
      __sb.Append("TimeStamp: ");
      __sb.Append(TimeStamp);
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
