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
  /// One serialized message inside a container: the full type name and the Thrift binary body.
  /// </summary>
  #if !SILVERLIGHT
  [Serializable]
  #endif
  public class MessageWrapper : TBase
  {
    private string _msgTypeName;
    private byte[] _msgBody;

    public Isset __isset;
    #if !SILVERLIGHT
    [Serializable]
    #endif
    public struct Isset {
      public bool msgTypeName;
      public bool msgBody;
    }

    public MessageWrapper() {
    }

    public string MsgTypeName
    {
      get
      {
        return _msgTypeName;
      }
      set
      {
        __isset.msgTypeName = true;
        this._msgTypeName = value;
      }
    }

    public byte[] MsgBody
    {
      get
      {
        return _msgBody;
      }
      set
      {
        __isset.msgBody = true;
        this._msgBody = value;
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
            if (field.Type == TType.String) {
              MsgTypeName = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.String) {
              MsgBody = iprot.ReadBinary();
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
      TStruct struc = new TStruct("MessageWrapper");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (MsgTypeName != null && __isset.msgTypeName) {
        field.Name = "msgTypeName";
        field.Type = TType.String;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(MsgTypeName);
        oprot.WriteFieldEnd();
      }
      if (MsgBody != null && __isset.msgBody) {
        field.Name = "msgBody";
        field.Type = TType.String;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteBinary(MsgBody);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      StringBuilder __sb = new StringBuilder("MessageWrapper(");
      __sb.Append("MsgTypeName: ");
      __sb.Append(MsgTypeName);
      __sb.Append(",MsgBody: ");
      __sb.Append(MsgBody);
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
