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
  /// Operation codes of MPlayerNamedOperation.OpType; each value must stay equal to the server's.
  /// </summary>
  public static class MPlayerNamedOperationConstants {
    public static int RANDOM_NAME = 1;
    public static int SAVE_PLAYER_NAME = 2;
    public static int CHANGE_NAME = 3;
  }
  /// <summary>
  /// Names the ruler: a random name for the name screen, the first save of name and sex, or a rename
  /// that uses up a rename prop.
  /// </summary>
  #if !SILVERLIGHT
  [Serializable]
  #endif
  public class MPlayerNamedOperation : TBase
  {
    private int _opType;
    private string _playerId;
    private string _resName;
    private int _playerSex;
    private com.model.thrift.game.DPlayerProfile _playerProfile;
    private com.model.thrift.game.DPlayerKingdom _playerKingdom;
    private List<com.model.thrift.game.DProp> _resPropList;

    public Isset __isset;
    #if !SILVERLIGHT
    [Serializable]
    #endif
    public struct Isset {
      public bool opType;
      public bool playerId;
      public bool resName;
      public bool playerSex;
      public bool playerProfile;
      public bool playerKingdom;
      public bool resPropList;
    }

    public MPlayerNamedOperation() {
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

    public string ResName
    {
      get
      {
        return _resName;
      }
      set
      {
        __isset.resName = true;
        this._resName = value;
      }
    }

    public int PlayerSex
    {
      get
      {
        return _playerSex;
      }
      set
      {
        __isset.playerSex = true;
        this._playerSex = value;
      }
    }

    public com.model.thrift.game.DPlayerProfile PlayerProfile
    {
      get
      {
        return _playerProfile;
      }
      set
      {
        __isset.playerProfile = true;
        this._playerProfile = value;
      }
    }

    public com.model.thrift.game.DPlayerKingdom PlayerKingdom
    {
      get
      {
        return _playerKingdom;
      }
      set
      {
        __isset.playerKingdom = true;
        this._playerKingdom = value;
      }
    }

    public List<com.model.thrift.game.DProp> ResPropList
    {
      get
      {
        return _resPropList;
      }
      set
      {
        __isset.resPropList = true;
        this._resPropList = value;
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
              ResName = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.I32) {
              PlayerSex = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.Struct) {
              PlayerProfile = new com.model.thrift.game.DPlayerProfile();
              PlayerProfile.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == TType.Struct) {
              PlayerKingdom = new com.model.thrift.game.DPlayerKingdom();
              PlayerKingdom.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 7:
            if (field.Type == TType.List) {
              {
                ResPropList = new List<com.model.thrift.game.DProp>();
                TList _list1 = iprot.ReadListBegin();
                for( int _i2 = 0; _i2 < _list1.Count; ++_i2)
                {
                  com.model.thrift.game.DProp _elem3;
                  _elem3 = new com.model.thrift.game.DProp();
                  _elem3.Read(iprot);
                  ResPropList.Add(_elem3);
                }
                iprot.ReadListEnd();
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
      TStruct struc = new TStruct("MPlayerNamedOperation");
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
      if (ResName != null && __isset.resName) {
        field.Name = "resName";
        field.Type = TType.String;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(ResName);
        oprot.WriteFieldEnd();
      }
      if (__isset.playerSex) {
        field.Name = "playerSex";
        field.Type = TType.I32;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(PlayerSex);
        oprot.WriteFieldEnd();
      }
      if (PlayerProfile != null && __isset.playerProfile) {
        field.Name = "playerProfile";
        field.Type = TType.Struct;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        PlayerProfile.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (PlayerKingdom != null && __isset.playerKingdom) {
        field.Name = "playerKingdom";
        field.Type = TType.Struct;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        PlayerKingdom.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (ResPropList != null && __isset.resPropList) {
        field.Name = "resPropList";
        field.Type = TType.List;
        field.ID = 7;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, ResPropList.Count));
          foreach (com.model.thrift.game.DProp _iter4 in ResPropList)
          {
            _iter4.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      StringBuilder __sb = new StringBuilder("MPlayerNamedOperation(");
      __sb.Append("OpType: ");
      __sb.Append(OpType);
      __sb.Append(",PlayerId: ");
      __sb.Append(PlayerId);
      __sb.Append(",ResName: ");
      __sb.Append(ResName);
      __sb.Append(",PlayerSex: ");
      __sb.Append(PlayerSex);
      __sb.Append(",PlayerProfile: ");
      __sb.Append((PlayerProfile == null) ? "<null>" : PlayerProfile.ToString());
      __sb.Append(",PlayerKingdom: ");
      __sb.Append((PlayerKingdom == null) ? "<null>" : PlayerKingdom.ToString());
      __sb.Append(",ResPropList: ");
      __sb.Append(ResPropList);
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
