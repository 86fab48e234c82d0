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
  /// One chat message with its sender's name, level and VIP level, channel type and time.
  /// </summary>
  #if !SILVERLIGHT
  [Serializable]
  #endif
  public class DChat : TBase
  {
    private string _id_I;
    private string _senderId;
    private string _senderName;
    private int _senderLv;
    private int _senderVipLv;
    private string _chatContent;
    private int _type;
    private long _chatCreateTime;

    public Isset __isset;
    #if !SILVERLIGHT
    [Serializable]
    #endif
    public struct Isset {
      public bool id_I;
      public bool senderId;
      public bool senderName;
      public bool senderLv;
      public bool senderVipLv;
      public bool chatContent;
      public bool type;
      public bool chatCreateTime;
    }

    public DChat() {
    }

    public string Id_I
    {
      get
      {
        return _id_I;
      }
      set
      {
        __isset.id_I = true;
        this._id_I = value;
      }
    }

    public string SenderId
    {
      get
      {
        return _senderId;
      }
      set
      {
        __isset.senderId = true;
        this._senderId = value;
      }
    }

    public string SenderName
    {
      get
      {
        return _senderName;
      }
      set
      {
        __isset.senderName = true;
        this._senderName = value;
      }
    }

    public int SenderLv
    {
      get
      {
        return _senderLv;
      }
      set
      {
        __isset.senderLv = true;
        this._senderLv = value;
      }
    }

    public int SenderVipLv
    {
      get
      {
        return _senderVipLv;
      }
      set
      {
        __isset.senderVipLv = true;
        this._senderVipLv = value;
      }
    }

    public string ChatContent
    {
      get
      {
        return _chatContent;
      }
      set
      {
        __isset.chatContent = true;
        this._chatContent = value;
      }
    }

    public int Type
    {
      get
      {
        return _type;
      }
      set
      {
        __isset.type = true;
        this._type = value;
      }
    }

    public long ChatCreateTime
    {
      get
      {
        return _chatCreateTime;
      }
      set
      {
        __isset.chatCreateTime = true;
        this._chatCreateTime = value;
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
              Id_I = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.String) {
              SenderId = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.String) {
              SenderName = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.I32) {
              SenderLv = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.I32) {
              SenderVipLv = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == TType.String) {
              ChatContent = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 7:
            if (field.Type == TType.I32) {
              Type = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 8:
            if (field.Type == TType.I64) {
              ChatCreateTime = iprot.ReadI64();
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
      TStruct struc = new TStruct("DChat");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (Id_I != null && __isset.id_I) {
        field.Name = "id_I";
        field.Type = TType.String;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Id_I);
        oprot.WriteFieldEnd();
      }
      if (SenderId != null && __isset.senderId) {
        field.Name = "senderId";
        field.Type = TType.String;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(SenderId);
        oprot.WriteFieldEnd();
      }
      if (SenderName != null && __isset.senderName) {
        field.Name = "senderName";
        field.Type = TType.String;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(SenderName);
        oprot.WriteFieldEnd();
      }
      if (__isset.senderLv) {
        field.Name = "senderLv";
        field.Type = TType.I32;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(SenderLv);
        oprot.WriteFieldEnd();
      }
      if (__isset.senderVipLv) {
        field.Name = "senderVipLv";
        field.Type = TType.I32;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(SenderVipLv);
        oprot.WriteFieldEnd();
      }
      if (ChatContent != null && __isset.chatContent) {
        field.Name = "chatContent";
        field.Type = TType.String;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(ChatContent);
        oprot.WriteFieldEnd();
      }
      if (__isset.type) {
        field.Name = "type";
        field.Type = TType.I32;
        field.ID = 7;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Type);
        oprot.WriteFieldEnd();
      }
      if (__isset.chatCreateTime) {
        field.Name = "chatCreateTime";
        field.Type = TType.I64;
        field.ID = 8;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(ChatCreateTime);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      StringBuilder __sb = new StringBuilder("DChat(");
      __sb.Append("Id_I: ");
      __sb.Append(Id_I);
      __sb.Append(",SenderId: ");
      __sb.Append(SenderId);
      __sb.Append(",SenderName: ");
      __sb.Append(SenderName);
      __sb.Append(",SenderLv: ");
      __sb.Append(SenderLv);
      __sb.Append(",SenderVipLv: ");
      __sb.Append(SenderVipLv);
      __sb.Append(",ChatContent: ");
      __sb.Append(ChatContent);
      __sb.Append(",Type: ");
      __sb.Append(Type);
      __sb.Append(",ChatCreateTime: ");
      __sb.Append(ChatCreateTime);
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
