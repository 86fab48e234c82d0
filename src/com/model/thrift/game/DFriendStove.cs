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
  /// The friend's stove the player cooks on: the friend's player id and name.
  /// </summary>
  #if !SILVERLIGHT
  [Serializable]
  #endif
  public class DFriendStove : TBase
  {
    private string _friendId;
    private string _friendName;

    public Isset __isset;
    #if !SILVERLIGHT
    [Serializable]
    #endif
    public struct Isset {
      public bool friendId;
      public bool friendName;
    }

    public DFriendStove() {
    }

    public string FriendId
    {
      get
      {
        return _friendId;
      }
      set
      {
        __isset.friendId = true;
        this._friendId = value;
      }
    }

    public string FriendName
    {
      get
      {
        return _friendName;
      }
      set
      {
        __isset.friendName = true;
        this._friendName = value;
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
              FriendId = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.String) {
              FriendName = iprot.ReadString();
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
      TStruct struc = new TStruct("DFriendStove");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (FriendId != null && __isset.friendId) {
        field.Name = "friendId";
        field.Type = TType.String;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(FriendId);
        oprot.WriteFieldEnd();
      }
      if (FriendName != null && __isset.friendName) {
        field.Name = "friendName";
        field.Type = TType.String;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(FriendName);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      StringBuilder __sb = new StringBuilder("DFriendStove(");
      __sb.Append("FriendId: ");
      __sb.Append(FriendId);
      __sb.Append(",FriendName: ");
      __sb.Append(FriendName);
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
