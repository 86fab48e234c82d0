using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;

namespace com.model.thrift.@global
{

  /// <summary>
  /// Payment settings of the login channel: whether payment is enabled and the pay plugin id.
  /// </summary>
  #if !SILVERLIGHT
  [Serializable]
  #endif
  public class DChannelConfig : TBase
  {
    private int _payFlag;
    private string _payPluginId;

    public Isset __isset;
    #if !SILVERLIGHT
    [Serializable]
    #endif
    public struct Isset {
      public bool payFlag;
      public bool payPluginId;
    }

    public DChannelConfig() {
    }

    public int PayFlag
    {
      get
      {
        return _payFlag;
      }
      set
      {
        __isset.payFlag = true;
        this._payFlag = value;
      }
    }

    public string PayPluginId
    {
      get
      {
        return _payPluginId;
      }
      set
      {
        __isset.payPluginId = true;
        this._payPluginId = value;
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
            if (field.Type == TType.I32) {
              PayFlag = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.String) {
              PayPluginId = iprot.ReadString();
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
      TStruct struc = new TStruct("DChannelConfig");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (__isset.payFlag) {
        field.Name = "payFlag";
        field.Type = TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(PayFlag);
        oprot.WriteFieldEnd();
      }
      if (PayPluginId != null && __isset.payPluginId) {
        field.Name = "payPluginId";
        field.Type = TType.String;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(PayPluginId);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      StringBuilder __sb = new StringBuilder("DChannelConfig(");
      __sb.Append("PayFlag: ");
      __sb.Append(PayFlag);
      __sb.Append(",PayPluginId: ");
      __sb.Append(PayPluginId);
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
