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
  /// Operation codes of MBagOperation.OpType; each value must stay equal to the server's.
  /// </summary>
  public static class MBagOperationConstants {
    public static int ADD_BAG_NUM = 1;
    public static int SLOT = 2;
  }
  /// <summary>
  /// Bag operations: buys more room for a bag (equipment bag or meal bag) and slots an owned food, gem,
  /// medicine or prop into the bag; returns the bag, the profile and the changed stacks.
  /// </summary>
  #if !SILVERLIGHT
  [Serializable]
  #endif
  public class MBagOperation : TBase
  {
    private int _opType;
    private string _bagId;
    private string _bagRefId;
    private string _slotAwardId;
    private com.model.thrift.game.DBag _resBag;
    private com.model.thrift.game.DPlayerProfile _playerProfile;
    private com.model.thrift.game.DFood _food;
    private com.model.thrift.game.DGem _gem;
    private com.model.thrift.game.DMedica _medica;
    private com.model.thrift.game.DProp _prop;
    private List<com.model.thrift.game.DFood> _resFoodList;
    private List<com.model.thrift.game.DProp> _resPropList;
    private Dictionary<string, byte[]> _extension;

    public Isset __isset;
    #if !SILVERLIGHT
    [Serializable]
    #endif
    public struct Isset {
      public bool opType;
      public bool bagId;
      public bool bagRefId;
      public bool slotAwardId;
      public bool resBag;
      public bool playerProfile;
      public bool food;
      public bool gem;
      public bool medica;
      public bool prop;
      public bool resFoodList;
      public bool resPropList;
      public bool extension;
    }

    public MBagOperation() {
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

    public string BagRefId
    {
      get
      {
        return _bagRefId;
      }
      set
      {
        __isset.bagRefId = true;
        this._bagRefId = value;
      }
    }

    public string SlotAwardId
    {
      get
      {
        return _slotAwardId;
      }
      set
      {
        __isset.slotAwardId = true;
        this._slotAwardId = value;
      }
    }

    public com.model.thrift.game.DBag ResBag
    {
      get
      {
        return _resBag;
      }
      set
      {
        __isset.resBag = true;
        this._resBag = value;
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

    public com.model.thrift.game.DFood Food
    {
      get
      {
        return _food;
      }
      set
      {
        __isset.food = true;
        this._food = value;
      }
    }

    public com.model.thrift.game.DGem Gem
    {
      get
      {
        return _gem;
      }
      set
      {
        __isset.gem = true;
        this._gem = value;
      }
    }

    public com.model.thrift.game.DMedica Medica
    {
      get
      {
        return _medica;
      }
      set
      {
        __isset.medica = true;
        this._medica = value;
      }
    }

    public com.model.thrift.game.DProp Prop
    {
      get
      {
        return _prop;
      }
      set
      {
        __isset.prop = true;
        this._prop = value;
      }
    }

    public List<com.model.thrift.game.DFood> ResFoodList
    {
      get
      {
        return _resFoodList;
      }
      set
      {
        __isset.resFoodList = true;
        this._resFoodList = value;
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
              BagId = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.String) {
              BagRefId = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.String) {
              SlotAwardId = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.Struct) {
              ResBag = new com.model.thrift.game.DBag();
              ResBag.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == TType.Struct) {
              PlayerProfile = new com.model.thrift.game.DPlayerProfile();
              PlayerProfile.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 7:
            if (field.Type == TType.Struct) {
              Food = new com.model.thrift.game.DFood();
              Food.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 8:
            if (field.Type == TType.Struct) {
              Gem = new com.model.thrift.game.DGem();
              Gem.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 9:
            if (field.Type == TType.Struct) {
              Medica = new com.model.thrift.game.DMedica();
              Medica.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 10:
            if (field.Type == TType.Struct) {
              Prop = new com.model.thrift.game.DProp();
              Prop.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 11:
            if (field.Type == TType.List) {
              {
                ResFoodList = new List<com.model.thrift.game.DFood>();
                TList _list1 = iprot.ReadListBegin();
                for( int _i2 = 0; _i2 < _list1.Count; ++_i2)
                {
                  com.model.thrift.game.DFood _elem3;
                  _elem3 = new com.model.thrift.game.DFood();
                  _elem3.Read(iprot);
                  ResFoodList.Add(_elem3);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 12:
            if (field.Type == TType.List) {
              {
                ResPropList = new List<com.model.thrift.game.DProp>();
                TList _list4 = iprot.ReadListBegin();
                for( int _i5 = 0; _i5 < _list4.Count; ++_i5)
                {
                  com.model.thrift.game.DProp _elem6;
                  _elem6 = new com.model.thrift.game.DProp();
                  _elem6.Read(iprot);
                  ResPropList.Add(_elem6);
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
      TStruct struc = new TStruct("MBagOperation");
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
      if (BagId != null && __isset.bagId) {
        field.Name = "bagId";
        field.Type = TType.String;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(BagId);
        oprot.WriteFieldEnd();
      }
      if (BagRefId != null && __isset.bagRefId) {
        field.Name = "bagRefId";
        field.Type = TType.String;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(BagRefId);
        oprot.WriteFieldEnd();
      }
      if (SlotAwardId != null && __isset.slotAwardId) {
        field.Name = "slotAwardId";
        field.Type = TType.String;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(SlotAwardId);
        oprot.WriteFieldEnd();
      }
      if (ResBag != null && __isset.resBag) {
        field.Name = "resBag";
        field.Type = TType.Struct;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        ResBag.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (PlayerProfile != null && __isset.playerProfile) {
        field.Name = "playerProfile";
        field.Type = TType.Struct;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        PlayerProfile.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (Food != null && __isset.food) {
        field.Name = "food";
        field.Type = TType.Struct;
        field.ID = 7;
        oprot.WriteFieldBegin(field);
        Food.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (Gem != null && __isset.gem) {
        field.Name = "gem";
        field.Type = TType.Struct;
        field.ID = 8;
        oprot.WriteFieldBegin(field);
        Gem.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (Medica != null && __isset.medica) {
        field.Name = "medica";
        field.Type = TType.Struct;
        field.ID = 9;
        oprot.WriteFieldBegin(field);
        Medica.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (Prop != null && __isset.prop) {
        field.Name = "prop";
        field.Type = TType.Struct;
        field.ID = 10;
        oprot.WriteFieldBegin(field);
        Prop.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (ResFoodList != null && __isset.resFoodList) {
        field.Name = "resFoodList";
        field.Type = TType.List;
        field.ID = 11;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, ResFoodList.Count));
          foreach (com.model.thrift.game.DFood _iter11 in ResFoodList)
          {
            _iter11.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (ResPropList != null && __isset.resPropList) {
        field.Name = "resPropList";
        field.Type = TType.List;
        field.ID = 12;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, ResPropList.Count));
          foreach (com.model.thrift.game.DProp _iter12 in ResPropList)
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
      StringBuilder __sb = new StringBuilder("MBagOperation(");
      __sb.Append("OpType: ");
      __sb.Append(OpType);
      __sb.Append(",BagId: ");
      __sb.Append(BagId);
      __sb.Append(",BagRefId: ");
      __sb.Append(BagRefId);
      __sb.Append(",SlotAwardId: ");
      __sb.Append(SlotAwardId);
      __sb.Append(",ResBag: ");
      __sb.Append((ResBag == null) ? "<null>" : ResBag.ToString());
      __sb.Append(",PlayerProfile: ");
      __sb.Append((PlayerProfile == null) ? "<null>" : PlayerProfile.ToString());
      __sb.Append(",Food: ");
      __sb.Append((Food == null) ? "<null>" : Food.ToString());
      __sb.Append(",Gem: ");
      __sb.Append((Gem == null) ? "<null>" : Gem.ToString());
      __sb.Append(",Medica: ");
      __sb.Append((Medica == null) ? "<null>" : Medica.ToString());
      __sb.Append(",Prop: ");
      __sb.Append((Prop == null) ? "<null>" : Prop.ToString());
      __sb.Append(",ResFoodList: ");
      __sb.Append(ResFoodList);
      __sb.Append(",ResPropList: ");
      __sb.Append(ResPropList);
      __sb.Append(",Extension: ");
      __sb.Append(Extension);
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
