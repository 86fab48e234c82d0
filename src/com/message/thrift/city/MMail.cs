using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;

namespace com.message.thrift.city
{
  /// <summary>
  /// Operation codes of MMail.OpType; each value must stay equal to the server's.
  /// </summary>
  public static class MMailConstants {
    public static int GET_MAIL_LIST = 1;
    public static int SEND_MAIL = 2;
    public static int CHANGE_MAIL_STATE = 3;
    public static int GAIN_MAIL_RES = 4;
    public static int GAIN_All_RES = 5;
    public static int DELETE_MAIL = 6;
    public static int ACCEPT_FRIEND = 7;
    public static int OPEN_BED = 8;
  }
  /// <summary>
  /// Mail box request: loads the player's mail list, sends a mail (gift, friend request, bed request),
  /// marks a mail read, claims one or all mail rewards, accepts a friend or bed request, or deletes a mail.
  /// The reply carries the remaining mail list and one award wrapper per claimed mail.
  /// </summary>
  #if !SILVERLIGHT
  [Serializable]
  #endif
  public class MMail : TBase
  {
    private int _opType;
    private string _playerId;
    private string _mailId;
    private string _bagId;
    private com.model.thrift.game.DMail _sendMail;
    private List<com.model.thrift.game.DMail> _mailList;
    private List<com.fennodex.framework.message.common.AwardWrapper> _award;
    private Dictionary<string, byte[]> _extension;

    public Isset __isset;
    #if !SILVERLIGHT
    [Serializable]
    #endif
    public struct Isset {
      public bool opType;
      public bool playerId;
      public bool mailId;
      public bool bagId;
      public bool sendMail;
      public bool mailList;
      public bool award;
      public bool extension;
    }

    public MMail() {
    }

    public int OpType
    {
      get
      {
        return _opType;
      }
      set
      {
        __isset.opType = true;
        this._opType = value;
      }
    }

    public string PlayerId
    {
      get
      {
        return _playerId;
      }
      set
      {
        __isset.playerId = true;
        this._playerId = value;
      }
    }

    public string MailId
    {
      get
      {
        return _mailId;
      }
      set
      {
        __isset.mailId = true;
        this._mailId = value;
      }
    }

    public string BagId
    {
      get
      {
        return _bagId;
      }
      set
      {
        __isset.bagId = true;
        this._bagId = value;
      }
    }

    public com.model.thrift.game.DMail SendMail
    {
      get
      {
        return _sendMail;
      }
      set
      {
        __isset.sendMail = true;
        this._sendMail = value;
      }
    }

    public List<com.model.thrift.game.DMail> MailList
    {
      get
      {
        return _mailList;
      }
      set
      {
        __isset.mailList = true;
        this._mailList = value;
      }
    }

    public List<com.fennodex.framework.message.common.AwardWrapper> Award
    {
      get
      {
        return _award;
      }
      set
      {
        __isset.award = true;
        this._award = value;
      }
    }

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
              OpType = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.String) {
              PlayerId = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.String) {
              MailId = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.String) {
              BagId = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.Struct) {
              SendMail = new com.model.thrift.game.DMail();
              SendMail.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == TType.List) {
              {
                MailList = new List<com.model.thrift.game.DMail>();
                TList _list1 = iprot.ReadListBegin();
                for( int _i2 = 0; _i2 < _list1.Count; ++_i2)
                {
                  com.model.thrift.game.DMail _elem3;
                  _elem3 = new com.model.thrift.game.DMail();
                  _elem3.Read(iprot);
                  MailList.Add(_elem3);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 7:
            if (field.Type == TType.List) {
              {
                Award = new List<com.fennodex.framework.message.common.AwardWrapper>();
                TList _list4 = iprot.ReadListBegin();
                for( int _i5 = 0; _i5 < _list4.Count; ++_i5)
                {
                  com.fennodex.framework.message.common.AwardWrapper _elem6;
                  _elem6 = new com.fennodex.framework.message.common.AwardWrapper();
                  _elem6.Read(iprot);
                  Award.Add(_elem6);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 1000:
            if (field.Type == TType.Map) {
              {
                Extension = new Dictionary<string, byte[]>();
                TMap _map7 = iprot.ReadMapBegin();
                for( int _i8 = 0; _i8 < _map7.Count; ++_i8)
                {
                  string _key9;
                  byte[] _val10;
                  _key9 = iprot.ReadString();
                  _val10 = iprot.ReadBinary();
                  Extension[_key9] = _val10;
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
      TStruct struc = new TStruct("MMail");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (__isset.opType) {
        field.Name = "opType";
        field.Type = TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(OpType);
        oprot.WriteFieldEnd();
      }
      if (PlayerId != null && __isset.playerId) {
        field.Name = "playerId";
        field.Type = TType.String;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(PlayerId);
        oprot.WriteFieldEnd();
      }
      if (MailId != null && __isset.mailId) {
        field.Name = "mailId";
        field.Type = TType.String;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(MailId);
        oprot.WriteFieldEnd();
      }
      if (BagId != null && __isset.bagId) {
        field.Name = "bagId";
        field.Type = TType.String;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(BagId);
        oprot.WriteFieldEnd();
      }
      if (SendMail != null && __isset.sendMail) {
        field.Name = "sendMail";
        field.Type = TType.Struct;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        SendMail.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (MailList != null && __isset.mailList) {
        field.Name = "mailList";
        field.Type = TType.List;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, MailList.Count));
          foreach (com.model.thrift.game.DMail _iter11 in MailList)
          {
            _iter11.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (Award != null && __isset.award) {
        field.Name = "award";
        field.Type = TType.List;
        field.ID = 7;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, Award.Count));
          foreach (com.fennodex.framework.message.common.AwardWrapper _iter12 in Award)
          {
            _iter12.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (Extension != null && __isset.extension) {
        field.Name = "extension";
        field.Type = TType.Map;
        field.ID = 1000;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteMapBegin(new TMap(TType.String, TType.String, Extension.Count));
          foreach (string _iter13 in Extension.Keys)
          {
            oprot.WriteString(_iter13);
            oprot.WriteBinary(Extension[_iter13]);
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      StringBuilder __sb = new StringBuilder("MMail(");
      __sb.Append("OpType: ");
      __sb.Append(OpType);
      __sb.Append(",PlayerId: ");
      __sb.Append(PlayerId);
      __sb.Append(",MailId: ");
      __sb.Append(MailId);
      __sb.Append(",BagId: ");
      __sb.Append(BagId);
      __sb.Append(",SendMail: ");
      __sb.Append((SendMail == null) ? "<null>" : SendMail.ToString());
      __sb.Append(",MailList: ");
      __sb.Append(MailList);
      __sb.Append(",Award: ");
      __sb.Append(Award);
      __sb.Append(",Extension: ");
      __sb.Append(Extension);
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
