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
  /// Operation codes of MShopOperation.OpType; each value must stay equal to the server's.
  /// </summary>
  public static class MShopOperationConstants {
    public static int BUY_EQUIP = 1;
    public static int REFRESH_EQUIP = 2;
    public static int SUMMON_EQUIP = 3;
    public static int EXCHANGE_BLACK_DIAMOND = 4;
  }
  /// <summary>
  /// Shop operations: buys an item of a shop, refreshes a shop's list, runs a shop draw or exchanges a
  /// premium-currency item; returns the goods won, the shop, bag, city, profile and vip.
  /// </summary>
  #if !SILVERLIGHT
  [Serializable]
  #endif
  public class MShopOperation : TBase
  {
    private int _opType;
    private string _cityId;
    private string _shopType;
    private string _equipId;
    private string _summonType;
    private string _awardId;
    private int _num;
    private int _awardNum;
    private com.model.thrift.game.DEquip _resEquip;
    private com.model.thrift.game.DMedica _reMedica;
    private com.model.thrift.game.DProp _resProp;
    private com.model.thrift.game.DGem _resGem;
    private com.model.thrift.game.DChip _resHeroChip;
    private com.model.thrift.game.DChip _resEquipChip;
    private com.model.thrift.game.DBag _resBag;
    private com.model.thrift.game.DCity _resCity;
    private com.model.thrift.game.DShop _resShop;
    private com.model.thrift.game.DPlayerProfile _resPlayerProfile;
    private com.model.thrift.game.DVip _resVip;
    private com.fennodex.framework.message.common.AwardWrapper _award;
    private Dictionary<string, byte[]> _extension;

    public Isset __isset;
    #if !SILVERLIGHT
    [Serializable]
    #endif
    public struct Isset {
      public bool opType;
      public bool cityId;
      public bool shopType;
      public bool equipId;
      public bool summonType;
      public bool awardId;
      public bool num;
      public bool awardNum;
      public bool resEquip;
      public bool reMedica;
      public bool resProp;
      public bool resGem;
      public bool resHeroChip;
      public bool resEquipChip;
      public bool resBag;
      public bool resCity;
      public bool resShop;
      public bool resPlayerProfile;
      public bool resVip;
      public bool award;
      public bool extension;
    }

    public MShopOperation() {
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

    public string CityId
    {
      get
      {
        return _cityId;
      }
      set
      {
        __isset.cityId = true;
        this._cityId = value;
      }
    }

    public string ShopType
    {
      get
      {
        return _shopType;
      }
      set
      {
        __isset.shopType = true;
        this._shopType = value;
      }
    }

    public string EquipId
    {
      get
      {
        return _equipId;
      }
      set
      {
        __isset.equipId = true;
        this._equipId = value;
      }
    }

    public string SummonType
    {
      get
      {
        return _summonType;
      }
      set
      {
        __isset.summonType = true;
        this._summonType = value;
      }
    }

    public string AwardId
    {
      get
      {
        return _awardId;
      }
      set
      {
        __isset.awardId = true;
        this._awardId = value;
      }
    }

    public int Num
    {
      get
      {
        return _num;
      }
      set
      {
        __isset.num = true;
        this._num = value;
      }
    }

    public int AwardNum
    {
      get
      {
        return _awardNum;
      }
      set
      {
        __isset.awardNum = true;
        this._awardNum = value;
      }
    }

    public com.model.thrift.game.DEquip ResEquip
    {
      get
      {
        return _resEquip;
      }
      set
      {
        __isset.resEquip = true;
        this._resEquip = value;
      }
    }

    public com.model.thrift.game.DMedica ReMedica
    {
      get
      {
        return _reMedica;
      }
      set
      {
        __isset.reMedica = true;
        this._reMedica = value;
      }
    }

    public com.model.thrift.game.DProp ResProp
    {
      get
      {
        return _resProp;
      }
      set
      {
        __isset.resProp = true;
        this._resProp = value;
      }
    }

    public com.model.thrift.game.DGem ResGem
    {
      get
      {
        return _resGem;
      }
      set
      {
        __isset.resGem = true;
        this._resGem = value;
      }
    }

    public com.model.thrift.game.DChip ResHeroChip
    {
      get
      {
        return _resHeroChip;
      }
      set
      {
        __isset.resHeroChip = true;
        this._resHeroChip = value;
      }
    }

    public com.model.thrift.game.DChip ResEquipChip
    {
      get
      {
        return _resEquipChip;
      }
      set
      {
        __isset.resEquipChip = true;
        this._resEquipChip = value;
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

    public com.model.thrift.game.DCity ResCity
    {
      get
      {
        return _resCity;
      }
      set
      {
        __isset.resCity = true;
        this._resCity = value;
      }
    }

    public com.model.thrift.game.DShop ResShop
    {
      get
      {
        return _resShop;
      }
      set
      {
        __isset.resShop = true;
        this._resShop = value;
      }
    }

    public com.model.thrift.game.DPlayerProfile ResPlayerProfile
    {
      get
      {
        return _resPlayerProfile;
      }
      set
      {
        __isset.resPlayerProfile = true;
        this._resPlayerProfile = value;
      }
    }

    public com.model.thrift.game.DVip ResVip
    {
      get
      {
        return _resVip;
      }
      set
      {
        __isset.resVip = true;
        this._resVip = value;
      }
    }

    public com.fennodex.framework.message.common.AwardWrapper Award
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
              CityId = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.String) {
              ShopType = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.String) {
              EquipId = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.String) {
              SummonType = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == TType.String) {
              AwardId = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 7:
            if (field.Type == TType.I32) {
              Num = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 8:
            if (field.Type == TType.I32) {
              AwardNum = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 9:
            if (field.Type == TType.Struct) {
              ResEquip = new com.model.thrift.game.DEquip();
              ResEquip.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 10:
            if (field.Type == TType.Struct) {
              ReMedica = new com.model.thrift.game.DMedica();
              ReMedica.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 11:
            if (field.Type == TType.Struct) {
              ResProp = new com.model.thrift.game.DProp();
              ResProp.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 12:
            if (field.Type == TType.Struct) {
              ResGem = new com.model.thrift.game.DGem();
              ResGem.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 13:
            if (field.Type == TType.Struct) {
              ResHeroChip = new com.model.thrift.game.DChip();
              ResHeroChip.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 14:
            if (field.Type == TType.Struct) {
              ResEquipChip = new com.model.thrift.game.DChip();
              ResEquipChip.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 15:
            if (field.Type == TType.Struct) {
              ResBag = new com.model.thrift.game.DBag();
              ResBag.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 16:
            if (field.Type == TType.Struct) {
              ResCity = new com.model.thrift.game.DCity();
              ResCity.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 17:
            if (field.Type == TType.Struct) {
              ResShop = new com.model.thrift.game.DShop();
              ResShop.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 18:
            if (field.Type == TType.Struct) {
              ResPlayerProfile = new com.model.thrift.game.DPlayerProfile();
              ResPlayerProfile.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 19:
            if (field.Type == TType.Struct) {
              ResVip = new com.model.thrift.game.DVip();
              ResVip.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 20:
            if (field.Type == TType.Struct) {
              Award = new com.fennodex.framework.message.common.AwardWrapper();
              Award.Read(iprot);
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
      TStruct struc = new TStruct("MShopOperation");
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
      if (CityId != null && __isset.cityId) {
        field.Name = "cityId";
        field.Type = TType.String;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(CityId);
        oprot.WriteFieldEnd();
      }
      if (ShopType != null && __isset.shopType) {
        field.Name = "shopType";
        field.Type = TType.String;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(ShopType);
        oprot.WriteFieldEnd();
      }
      if (EquipId != null && __isset.equipId) {
        field.Name = "equipId";
        field.Type = TType.String;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(EquipId);
        oprot.WriteFieldEnd();
      }
      if (SummonType != null && __isset.summonType) {
        field.Name = "summonType";
        field.Type = TType.String;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(SummonType);
        oprot.WriteFieldEnd();
      }
      if (AwardId != null && __isset.awardId) {
        field.Name = "awardId";
        field.Type = TType.String;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(AwardId);
        oprot.WriteFieldEnd();
      }
      if (__isset.num) {
        field.Name = "num";
        field.Type = TType.I32;
        field.ID = 7;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Num);
        oprot.WriteFieldEnd();
      }
      if (__isset.awardNum) {
        field.Name = "awardNum";
        field.Type = TType.I32;
        field.ID = 8;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(AwardNum);
        oprot.WriteFieldEnd();
      }
      if (ResEquip != null && __isset.resEquip) {
        field.Name = "resEquip";
        field.Type = TType.Struct;
        field.ID = 9;
        oprot.WriteFieldBegin(field);
        ResEquip.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (ReMedica != null && __isset.reMedica) {
        field.Name = "reMedica";
        field.Type = TType.Struct;
        field.ID = 10;
        oprot.WriteFieldBegin(field);
        ReMedica.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (ResProp != null && __isset.resProp) {
        field.Name = "resProp";
        field.Type = TType.Struct;
        field.ID = 11;
        oprot.WriteFieldBegin(field);
        ResProp.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (ResGem != null && __isset.resGem) {
        field.Name = "resGem";
        field.Type = TType.Struct;
        field.ID = 12;
        oprot.WriteFieldBegin(field);
        ResGem.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (ResHeroChip != null && __isset.resHeroChip) {
        field.Name = "resHeroChip";
        field.Type = TType.Struct;
        field.ID = 13;
        oprot.WriteFieldBegin(field);
        ResHeroChip.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (ResEquipChip != null && __isset.resEquipChip) {
        field.Name = "resEquipChip";
        field.Type = TType.Struct;
        field.ID = 14;
        oprot.WriteFieldBegin(field);
        ResEquipChip.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (ResBag != null && __isset.resBag) {
        field.Name = "resBag";
        field.Type = TType.Struct;
        field.ID = 15;
        oprot.WriteFieldBegin(field);
        ResBag.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (ResCity != null && __isset.resCity) {
        field.Name = "resCity";
        field.Type = TType.Struct;
        field.ID = 16;
        oprot.WriteFieldBegin(field);
        ResCity.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (ResShop != null && __isset.resShop) {
        field.Name = "resShop";
        field.Type = TType.Struct;
        field.ID = 17;
        oprot.WriteFieldBegin(field);
        ResShop.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (ResPlayerProfile != null && __isset.resPlayerProfile) {
        field.Name = "resPlayerProfile";
        field.Type = TType.Struct;
        field.ID = 18;
        oprot.WriteFieldBegin(field);
        ResPlayerProfile.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (ResVip != null && __isset.resVip) {
        field.Name = "resVip";
        field.Type = TType.Struct;
        field.ID = 19;
        oprot.WriteFieldBegin(field);
        ResVip.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (Award != null && __isset.award) {
        field.Name = "award";
        field.Type = TType.Struct;
        field.ID = 20;
        oprot.WriteFieldBegin(field);
        Award.Write(oprot);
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
      StringBuilder __sb = new StringBuilder("MShopOperation(");
      __sb.Append("OpType: ");
      __sb.Append(OpType);
      __sb.Append(",CityId: ");
      __sb.Append(CityId);
      __sb.Append(",ShopType: ");
      __sb.Append(ShopType);
      __sb.Append(",EquipId: ");
      __sb.Append(EquipId);
      __sb.Append(",SummonType: ");
      __sb.Append(SummonType);
      __sb.Append(",AwardId: ");
      __sb.Append(AwardId);
      __sb.Append(",Num: ");
      __sb.Append(Num);
      __sb.Append(",AwardNum: ");
      __sb.Append(AwardNum);
      __sb.Append(",ResEquip: ");
      __sb.Append((ResEquip == null) ? "<null>" : ResEquip.ToString());
      __sb.Append(",ReMedica: ");
      __sb.Append((ReMedica == null) ? "<null>" : ReMedica.ToString());
      __sb.Append(",ResProp: ");
      __sb.Append((ResProp == null) ? "<null>" : ResProp.ToString());
      __sb.Append(",ResGem: ");
      __sb.Append((ResGem == null) ? "<null>" : ResGem.ToString());
      __sb.Append(",ResHeroChip: ");
      __sb.Append((ResHeroChip == null) ? "<null>" : ResHeroChip.ToString());
      __sb.Append(",ResEquipChip: ");
      __sb.Append((ResEquipChip == null) ? "<null>" : ResEquipChip.ToString());
      __sb.Append(",ResBag: ");
      __sb.Append((ResBag == null) ? "<null>" : ResBag.ToString());
      __sb.Append(",ResCity: ");
      __sb.Append((ResCity == null) ? "<null>" : ResCity.ToString());
      __sb.Append(",ResShop: ");
      __sb.Append((ResShop == null) ? "<null>" : ResShop.ToString());
      __sb.Append(",ResPlayerProfile: ");
      __sb.Append((ResPlayerProfile == null) ? "<null>" : ResPlayerProfile.ToString());
      __sb.Append(",ResVip: ");
      __sb.Append((ResVip == null) ? "<null>" : ResVip.ToString());
      __sb.Append(",Award: ");
      __sb.Append((Award == null) ? "<null>" : Award.ToString());
      __sb.Append(",Extension: ");
      __sb.Append(Extension);
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
