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
  /// Operation codes of MPlayerProfileOperation.OpType; each value must stay equal to the server's.
  /// </summary>
  public static class MPlayerProfileOperationConstants {
    public static int FULL_POWER = 1;
    public static int GIVE_MONEY = 2;
    public static int GIVE_POWER = 3;
    public static int RESET_SKILL_POINT = 4;
    public static int WORSHIP = 5;
  }
  /// <summary>
  /// Ruler profile operations: buying a full bar of power or a gold refill, using a power prop, buying back
  /// skill points, and worshipping a top-three ruler for an award.
  /// </summary>
  #if !SILVERLIGHT
  [Serializable]
  #endif
  public class MPlayerProfileOperation : TBase
  {
    private int _opType;
    private string _playerId;
    private int _worshipType;
    private string _bagId;
    private com.model.thrift.game.DPlayerProfile _playerProfile;
    private com.model.thrift.game.DVip _vipData;
    private com.model.thrift.game.DKingdom _resKingdom;
    private com.fennodex.framework.message.common.AwardWrapper _awardWrp;
    private Dictionary<string, byte[]> _extension;

    public Isset __isset;
    #if !SILVERLIGHT
    [Serializable]
    #endif
    public struct Isset {
      public bool opType;
      public bool playerId;
      public bool worshipType;
      public bool bagId;
      public bool playerProfile;
      public bool vipData;
      public bool resKingdom;
      public bool awardWrp;
      public bool extension;
    }

    public MPlayerProfileOperation() {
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

    public int WorshipType
    {
      get
      {
        return _worshipType;
      }
      set
      {
        __isset.worshipType = true;
        this._worshipType = value;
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

    public com.model.thrift.game.DVip VipData
    {
      get
      {
        return _vipData;
      }
      set
      {
        __isset.vipData = true;
        this._vipData = value;
      }
    }

    public com.model.thrift.game.DKingdom ResKingdom
    {
      get
      {
        return _resKingdom;
      }
      set
      {
        __isset.resKingdom = true;
        this._resKingdom = value;
      }
    }

    public com.fennodex.framework.message.common.AwardWrapper AwardWrp
    {
      get
      {
        return _awardWrp;
      }
      set
      {
        __isset.awardWrp = true;
        this._awardWrp = value;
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
            if (field.Type == TType.I32) {
              WorshipType = iprot.ReadI32();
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
              PlayerProfile = new com.model.thrift.game.DPlayerProfile();
              PlayerProfile.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == TType.Struct) {
              VipData = new com.model.thrift.game.DVip();
              VipData.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 7:
            if (field.Type == TType.Struct) {
              ResKingdom = new com.model.thrift.game.DKingdom();
              ResKingdom.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 8:
            if (field.Type == TType.Struct) {
              AwardWrp = new com.fennodex.framework.message.common.AwardWrapper();
              AwardWrp.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 1000:
            if (field.Type == TType.Map) {
              {
                Extension = new Dictionary<string, byte[]>();
                TMap _map1 = iprot.ReadMapBegin();
                for( int _i2 = 0; _i2 < _map1.Count; ++_i2)
                {
                  string _key3;
                  byte[] _val4;
                  _key3 = iprot.ReadString();
                  _val4 = iprot.ReadBinary();
                  Extension[_key3] = _val4;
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
      TStruct struc = new TStruct("MPlayerProfileOperation");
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
      if (__isset.worshipType) {
        field.Name = "worshipType";
        field.Type = TType.I32;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(WorshipType);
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
      if (PlayerProfile != null && __isset.playerProfile) {
        field.Name = "playerProfile";
        field.Type = TType.Struct;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        PlayerProfile.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (VipData != null && __isset.vipData) {
        field.Name = "vipData";
        field.Type = TType.Struct;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        VipData.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (ResKingdom != null && __isset.resKingdom) {
        field.Name = "resKingdom";
        field.Type = TType.Struct;
        field.ID = 7;
        oprot.WriteFieldBegin(field);
        ResKingdom.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (AwardWrp != null && __isset.awardWrp) {
        field.Name = "awardWrp";
        field.Type = TType.Struct;
        field.ID = 8;
        oprot.WriteFieldBegin(field);
        AwardWrp.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (Extension != null && __isset.extension) {
        field.Name = "extension";
        field.Type = TType.Map;
        field.ID = 1000;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteMapBegin(new TMap(TType.String, TType.String, Extension.Count));
          foreach (string _iter5 in Extension.Keys)
          {
            oprot.WriteString(_iter5);
            oprot.WriteBinary(Extension[_iter5]);
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      StringBuilder __sb = new StringBuilder("MPlayerProfileOperation(");
      __sb.Append("OpType: ");
      __sb.Append(OpType);
      __sb.Append(",PlayerId: ");
      __sb.Append(PlayerId);
      __sb.Append(",WorshipType: ");
      __sb.Append(WorshipType);
      __sb.Append(",BagId: ");
      __sb.Append(BagId);
      __sb.Append(",PlayerProfile: ");
      __sb.Append((PlayerProfile == null) ? "<null>" : PlayerProfile.ToString());
      __sb.Append(",VipData: ");
      __sb.Append((VipData == null) ? "<null>" : VipData.ToString());
      __sb.Append(",ResKingdom: ");
      __sb.Append((ResKingdom == null) ? "<null>" : ResKingdom.ToString());
      __sb.Append(",AwardWrp: ");
      __sb.Append((AwardWrp == null) ? "<null>" : AwardWrp.ToString());
      __sb.Append(",Extension: ");
      __sb.Append(Extension);
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
