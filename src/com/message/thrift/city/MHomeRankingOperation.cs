using System;
using System.Text;
using System.Collections.Generic;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;

namespace com.message.thrift.city
{
  public static class MHomeRankingOperationConstants {

    public static int GET_INFO = 1;

  }

  #if !SILVERLIGHT
  [Serializable]
  #endif
  public class MHomeRankingOperation : TBase
  {
    private int _opType;
    private com.model.thrift.game.DVip _resVipData;
    private com.model.thrift.game.DPlayerProfile _resPlayerProfile;
    private com.model.thrift.game.DKingdom _resKingdom;
    private List<com.model.thrift.game.DKingdom> _resKingdomList;
    private com.model.thrift.game.DKingSeasonRanking _seasonRanking;
    private com.model.thrift.game.DVipRanking _vipRanking;
    private List<com.model.thrift.game.DGuild> _resGuildList;
    private Dictionary<string, byte[]> _extension;

    public int OpType {
      get {
        return _opType;
      }
      set {
        __isset.opType = true;
        this._opType = value;
      }
    }

    public com.model.thrift.game.DVip ResVipData {
      get {
        return _resVipData;
      }
      set {
        __isset.resVipData = true;
        this._resVipData = value;
      }
    }

    public com.model.thrift.game.DPlayerProfile ResPlayerProfile {
      get {
        return _resPlayerProfile;
      }
      set {
        __isset.resPlayerProfile = true;
        this._resPlayerProfile = value;
      }
    }

    public com.model.thrift.game.DKingdom ResKingdom {
      get {
        return _resKingdom;
      }
      set {
        __isset.resKingdom = true;
        this._resKingdom = value;
      }
    }

    public List<com.model.thrift.game.DKingdom> ResKingdomList {
      get {
        return _resKingdomList;
      }
      set {
        __isset.resKingdomList = true;
        this._resKingdomList = value;
      }
    }

    public com.model.thrift.game.DKingSeasonRanking SeasonRanking {
      get {
        return _seasonRanking;
      }
      set {
        __isset.seasonRanking = true;
        this._seasonRanking = value;
      }
    }

    public com.model.thrift.game.DVipRanking VipRanking {
      get {
        return _vipRanking;
      }
      set {
        __isset.vipRanking = true;
        this._vipRanking = value;
      }
    }

    public List<com.model.thrift.game.DGuild> ResGuildList {
      get {
        return _resGuildList;
      }
      set {
        __isset.resGuildList = true;
        this._resGuildList = value;
      }
    }

    public Dictionary<string, byte[]> Extension {
      get {
        return _extension;
      }
      set {
        __isset.extension = true;
        this._extension = value;
      }
    }


    public Isset __isset;
    #if !SILVERLIGHT
    [Serializable]
    #endif
    public struct Isset {
      public bool opType;
      public bool resVipData;
      public bool resPlayerProfile;
      public bool resKingdom;
      public bool resKingdomList;
      public bool seasonRanking;
      public bool vipRanking;
      public bool resGuildList;
      public bool extension;
    }

    public MHomeRankingOperation() {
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
          case 101:
            if (field.Type == TType.Struct) {
              ResVipData = new com.model.thrift.game.DVip();
              ResVipData.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 102:
            if (field.Type == TType.Struct) {
              ResPlayerProfile = new com.model.thrift.game.DPlayerProfile();
              ResPlayerProfile.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 103:
            if (field.Type == TType.Struct) {
              ResKingdom = new com.model.thrift.game.DKingdom();
              ResKingdom.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 104:
            if (field.Type == TType.List) {
              {
                ResKingdomList = new List<com.model.thrift.game.DKingdom>();
                TList _list300 = iprot.ReadListBegin();
                for( int _i301 = 0; _i301 < _list300.Count; ++_i301)
                {
                  com.model.thrift.game.DKingdom _elem302;
                  _elem302 = new com.model.thrift.game.DKingdom();
                  _elem302.Read(iprot);
                  ResKingdomList.Add(_elem302);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 105:
            if (field.Type == TType.Struct) {
              SeasonRanking = new com.model.thrift.game.DKingSeasonRanking();
              SeasonRanking.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 106:
            if (field.Type == TType.Struct) {
              VipRanking = new com.model.thrift.game.DVipRanking();
              VipRanking.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 107:
            if (field.Type == TType.List) {
              {
                ResGuildList = new List<com.model.thrift.game.DGuild>();
                TList _list303 = iprot.ReadListBegin();
                for( int _i304 = 0; _i304 < _list303.Count; ++_i304)
                {
                  com.model.thrift.game.DGuild _elem305;
                  _elem305 = new com.model.thrift.game.DGuild();
                  _elem305.Read(iprot);
                  ResGuildList.Add(_elem305);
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
                TMap _map306 = iprot.ReadMapBegin();
                for( int _i307 = 0; _i307 < _map306.Count; ++_i307)
                {
                  string _key308;
                  byte[] _val309;
                  _key308 = iprot.ReadString();
                  _val309 = iprot.ReadBinary();
                  Extension[_key308] = _val309;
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
      TStruct struc = new TStruct("MHomeRankingOperation");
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
      if (ResVipData != null && __isset.resVipData) {
        field.Name = "resVipData";
        field.Type = TType.Struct;
        field.ID = 101;
        oprot.WriteFieldBegin(field);
        ResVipData.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (ResPlayerProfile != null && __isset.resPlayerProfile) {
        field.Name = "resPlayerProfile";
        field.Type = TType.Struct;
        field.ID = 102;
        oprot.WriteFieldBegin(field);
        ResPlayerProfile.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (ResKingdom != null && __isset.resKingdom) {
        field.Name = "resKingdom";
        field.Type = TType.Struct;
        field.ID = 103;
        oprot.WriteFieldBegin(field);
        ResKingdom.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (ResKingdomList != null && __isset.resKingdomList) {
        field.Name = "resKingdomList";
        field.Type = TType.List;
        field.ID = 104;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, ResKingdomList.Count));
          foreach (com.model.thrift.game.DKingdom _iter310 in ResKingdomList)
          {
            _iter310.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (SeasonRanking != null && __isset.seasonRanking) {
        field.Name = "seasonRanking";
        field.Type = TType.Struct;
        field.ID = 105;
        oprot.WriteFieldBegin(field);
        SeasonRanking.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (VipRanking != null && __isset.vipRanking) {
        field.Name = "vipRanking";
        field.Type = TType.Struct;
        field.ID = 106;
        oprot.WriteFieldBegin(field);
        VipRanking.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (ResGuildList != null && __isset.resGuildList) {
        field.Name = "resGuildList";
        field.Type = TType.List;
        field.ID = 107;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, ResGuildList.Count));
          foreach (com.model.thrift.game.DGuild _iter311 in ResGuildList)
          {
            _iter311.Write(oprot);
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
          foreach (string _iter312 in Extension.Keys)
          {
            oprot.WriteString(_iter312);
            oprot.WriteBinary(Extension[_iter312]);
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      StringBuilder __sb = new StringBuilder("MHomeRankingOperation(");
      __sb.Append("OpType: ");
      __sb.Append(OpType);
      __sb.Append(",ResVipData: ");
      __sb.Append(ResVipData== null ? "<null>" : ResVipData.ToString());
      __sb.Append(",ResPlayerProfile: ");
      __sb.Append(ResPlayerProfile== null ? "<null>" : ResPlayerProfile.ToString());
      __sb.Append(",ResKingdom: ");
      __sb.Append(ResKingdom== null ? "<null>" : ResKingdom.ToString());
      __sb.Append(",ResKingdomList: ");
      __sb.Append(ResKingdomList);
      __sb.Append(",SeasonRanking: ");
      __sb.Append(SeasonRanking== null ? "<null>" : SeasonRanking.ToString());
      __sb.Append(",VipRanking: ");
      __sb.Append(VipRanking== null ? "<null>" : VipRanking.ToString());
      __sb.Append(",ResGuildList: ");
      __sb.Append(ResGuildList);
      __sb.Append(",Extension: ");
      __sb.Append(Extension);
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
