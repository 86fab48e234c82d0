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
  /// Operation codes of MChatOperation.OpType; each value must stay equal to the server's.
  /// </summary>
  public static class MChatOperationConstants {
    public static int SEND_WORLD_CHAT = 1;
    public static int SEND_GUILD_CHAT = 2;
    public static int UPDATE_CHAT = 3;
    public static int GET_CHATINFO = 4;
  }
  /// <summary>
  /// Chat: sends a line with the king's head to the world or guild channel, polls both channels' latest
  /// messages, or fetches the profile of a message's sender.
  /// </summary>
  #if !SILVERLIGHT
  [Serializable]
  #endif
  public class MChatOperation : TBase
  {
    private int _opType;
    private string _chatContent;
    private string _kingHead;
    private string _receiverId;
    private List<com.model.thrift.game.DChat> _resChatWorldList;
    private List<com.model.thrift.game.DChat> _resChatGuildList;
    private com.model.thrift.game.DFriend _resFriend;

    public Isset __isset;
    #if !SILVERLIGHT
    [Serializable]
    #endif
    public struct Isset {
      public bool opType;
      public bool chatContent;
      public bool kingHead;
      public bool receiverId;
      public bool resChatWorldList;
      public bool resChatGuildList;
      public bool resFriend;
    }

    public MChatOperation() {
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

    public string KingHead
    {
      get
      {
        return _kingHead;
      }
      set
      {
        __isset.kingHead = true;
        this._kingHead = value;
      }
    }

    public string ReceiverId
    {
      get
      {
        return _receiverId;
      }
      set
      {
        __isset.receiverId = true;
        this._receiverId = value;
      }
    }

    public List<com.model.thrift.game.DChat> ResChatWorldList
    {
      get
      {
        return _resChatWorldList;
      }
      set
      {
        __isset.resChatWorldList = true;
        this._resChatWorldList = value;
      }
    }

    public List<com.model.thrift.game.DChat> ResChatGuildList
    {
      get
      {
        return _resChatGuildList;
      }
      set
      {
        __isset.resChatGuildList = true;
        this._resChatGuildList = value;
      }
    }

    public com.model.thrift.game.DFriend ResFriend
    {
      get
      {
        return _resFriend;
      }
      set
      {
        __isset.resFriend = true;
        this._resFriend = value;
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
              ChatContent = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.String) {
              KingHead = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.String) {
              ReceiverId = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.List) {
              {
                ResChatWorldList = new List<com.model.thrift.game.DChat>();
                TList _list1 = iprot.ReadListBegin();
                for( int _i2 = 0; _i2 < _list1.Count; ++_i2)
                {
                  com.model.thrift.game.DChat _elem3;
                  _elem3 = new com.model.thrift.game.DChat();
                  _elem3.Read(iprot);
                  ResChatWorldList.Add(_elem3);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == TType.List) {
              {
                ResChatGuildList = new List<com.model.thrift.game.DChat>();
                TList _list4 = iprot.ReadListBegin();
                for( int _i5 = 0; _i5 < _list4.Count; ++_i5)
                {
                  com.model.thrift.game.DChat _elem6;
                  _elem6 = new com.model.thrift.game.DChat();
                  _elem6.Read(iprot);
                  ResChatGuildList.Add(_elem6);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 7:
            if (field.Type == TType.Struct) {
              ResFriend = new com.model.thrift.game.DFriend();
              ResFriend.Read(iprot);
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
      TStruct struc = new TStruct("MChatOperation");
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
      if (ChatContent != null && __isset.chatContent) {
        field.Name = "chatContent";
        field.Type = TType.String;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(ChatContent);
        oprot.WriteFieldEnd();
      }
      if (KingHead != null && __isset.kingHead) {
        field.Name = "kingHead";
        field.Type = TType.String;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(KingHead);
        oprot.WriteFieldEnd();
      }
      if (ReceiverId != null && __isset.receiverId) {
        field.Name = "receiverId";
        field.Type = TType.String;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(ReceiverId);
        oprot.WriteFieldEnd();
      }
      if (ResChatWorldList != null && __isset.resChatWorldList) {
        field.Name = "resChatWorldList";
        field.Type = TType.List;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, ResChatWorldList.Count));
          foreach (com.model.thrift.game.DChat _iter7 in ResChatWorldList)
          {
            _iter7.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (ResChatGuildList != null && __isset.resChatGuildList) {
        field.Name = "resChatGuildList";
        field.Type = TType.List;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, ResChatGuildList.Count));
          foreach (com.model.thrift.game.DChat _iter8 in ResChatGuildList)
          {
            _iter8.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (ResFriend != null && __isset.resFriend) {
        field.Name = "resFriend";
        field.Type = TType.Struct;
        field.ID = 7;
        oprot.WriteFieldBegin(field);
        ResFriend.Write(oprot);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      StringBuilder __sb = new StringBuilder("MChatOperation(");
      __sb.Append("OpType: ");
      __sb.Append(OpType);
      __sb.Append(",ChatContent: ");
      __sb.Append(ChatContent);
      __sb.Append(",KingHead: ");
      __sb.Append(KingHead);
      __sb.Append(",ReceiverId: ");
      __sb.Append(ReceiverId);
      __sb.Append(",ResChatWorldList: ");
      __sb.Append(ResChatWorldList);
      __sb.Append(",ResChatGuildList: ");
      __sb.Append(ResChatGuildList);
      __sb.Append(",ResFriend: ");
      __sb.Append((ResFriend == null) ? "<null>" : ResFriend.ToString());
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
