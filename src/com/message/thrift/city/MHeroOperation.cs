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
  /// Hero operations (OpType, see MHeroOperationConstants): equipment, placing a hero in a building
  /// or expelling it, skill upgrades, breaking through, star-ups, revival, rebirth and the
  /// illustrated-book rewards; the reply carries the changed hero and whatever the operation used
  /// up or gave.
  /// </summary>
  #if !SILVERLIGHT
  [Serializable]
  #endif
  public class MHeroOperation : TBase
  {
    private int _opType;
    private string _heroId;
    private string _bagId;
    private string _cityId;
    private string _equipId;
    private string _skillId;
    private int _awakeSkillNum;
    private bool _isActiveSkill;
    private int _pos;
    private int _rePos;
    private int _bedPos;
    private bool _isHome;
    private com.model.thrift.game.DHero _resHero;
    private com.model.thrift.game.DPlayerProfile _resPlayerProfile;
    private com.model.thrift.game.DBag _resBag;
    private com.model.thrift.game.DCity _resCity;
    private com.model.thrift.game.DBuilding _resBuilding;
    private com.model.thrift.game.DBuilding _building;
    private com.model.thrift.game.DEquip _equip;
    private com.model.thrift.game.DDungeon _reDungeon;
    private com.model.thrift.game.DKingdom _resKingdom;
    private List<com.model.thrift.game.DChip> _resChipList;
    private List<com.model.thrift.game.DProp> _resPropList;
    private List<com.model.thrift.game.DGem> _resGemList;
    private List<com.model.thrift.game.DFood> _resFoodList;
    private com.model.thrift.game.DFood _resFood;
    private com.fennodex.framework.message.common.AwardWrapper _award;
    private Dictionary<string, byte[]> _extension;

    public Isset __isset;
    #if !SILVERLIGHT
    [Serializable]
    #endif
    public struct Isset {
      public bool opType;
      public bool heroId;
      public bool bagId;
      public bool cityId;
      public bool equipId;
      public bool skillId;
      public bool awakeSkillNum;
      public bool isActiveSkill;
      public bool pos;
      public bool rePos;
      public bool bedPos;
      public bool isHome;
      public bool resHero;
      public bool resPlayerProfile;
      public bool resBag;
      public bool resCity;
      public bool resBuilding;
      public bool building;
      public bool equip;
      public bool reDungeon;
      public bool resKingdom;
      public bool resChipList;
      public bool resPropList;
      public bool resGemList;
      public bool resFoodList;
      public bool resFood;
      public bool award;
      public bool extension;
    }

    public MHeroOperation() {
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

    public string HeroId
    {
      get
      {
        return _heroId;
      }
      set
      {
        __isset.heroId = true;
        this._heroId = value;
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

    public string SkillId
    {
      get
      {
        return _skillId;
      }
      set
      {
        __isset.skillId = true;
        this._skillId = value;
      }
    }

    public int AwakeSkillNum
    {
      get
      {
        return _awakeSkillNum;
      }
      set
      {
        __isset.awakeSkillNum = true;
        this._awakeSkillNum = value;
      }
    }

    public bool IsActiveSkill
    {
      get
      {
        return _isActiveSkill;
      }
      set
      {
        __isset.isActiveSkill = true;
        this._isActiveSkill = value;
      }
    }

    public int Pos
    {
      get
      {
        return _pos;
      }
      set
      {
        __isset.pos = true;
        this._pos = value;
      }
    }

    public int RePos
    {
      get
      {
        return _rePos;
      }
      set
      {
        __isset.rePos = true;
        this._rePos = value;
      }
    }

    public int BedPos
    {
      get
      {
        return _bedPos;
      }
      set
      {
        __isset.bedPos = true;
        this._bedPos = value;
      }
    }

    public bool IsHome
    {
      get
      {
        return _isHome;
      }
      set
      {
        __isset.isHome = true;
        this._isHome = value;
      }
    }

    public com.model.thrift.game.DHero ResHero
    {
      get
      {
        return _resHero;
      }
      set
      {
        __isset.resHero = true;
        this._resHero = value;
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

    public com.model.thrift.game.DBuilding ResBuilding
    {
      get
      {
        return _resBuilding;
      }
      set
      {
        __isset.resBuilding = true;
        this._resBuilding = value;
      }
    }

    public com.model.thrift.game.DBuilding Building
    {
      get
      {
        return _building;
      }
      set
      {
        __isset.building = true;
        this._building = value;
      }
    }

    public com.model.thrift.game.DEquip Equip
    {
      get
      {
        return _equip;
      }
      set
      {
        __isset.equip = true;
        this._equip = value;
      }
    }

    public com.model.thrift.game.DDungeon ReDungeon
    {
      get
      {
        return _reDungeon;
      }
      set
      {
        __isset.reDungeon = true;
        this._reDungeon = value;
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

    public List<com.model.thrift.game.DChip> ResChipList
    {
      get
      {
        return _resChipList;
      }
      set
      {
        __isset.resChipList = true;
        this._resChipList = value;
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

    public List<com.model.thrift.game.DGem> ResGemList
    {
      get
      {
        return _resGemList;
      }
      set
      {
        __isset.resGemList = true;
        this._resGemList = value;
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

    public com.model.thrift.game.DFood ResFood
    {
      get
      {
        return _resFood;
      }
      set
      {
        __isset.resFood = true;
        this._resFood = value;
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
              HeroId = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.String) {
              BagId = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.String) {
              CityId = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.String) {
              EquipId = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == TType.String) {
              SkillId = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 7:
            if (field.Type == TType.I32) {
              AwakeSkillNum = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 8:
            if (field.Type == TType.Bool) {
              IsActiveSkill = iprot.ReadBool();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 9:
            if (field.Type == TType.I32) {
              Pos = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 10:
            if (field.Type == TType.I32) {
              RePos = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 11:
            if (field.Type == TType.I32) {
              BedPos = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 12:
            if (field.Type == TType.Bool) {
              IsHome = iprot.ReadBool();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 13:
            if (field.Type == TType.Struct) {
              ResHero = new com.model.thrift.game.DHero();
              ResHero.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 14:
            if (field.Type == TType.Struct) {
              ResPlayerProfile = new com.model.thrift.game.DPlayerProfile();
              ResPlayerProfile.Read(iprot);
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
              ResBuilding = new com.model.thrift.game.DBuilding();
              ResBuilding.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 18:
            if (field.Type == TType.Struct) {
              Building = new com.model.thrift.game.DBuilding();
              Building.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 19:
            if (field.Type == TType.Struct) {
              Equip = new com.model.thrift.game.DEquip();
              Equip.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 20:
            if (field.Type == TType.Struct) {
              ReDungeon = new com.model.thrift.game.DDungeon();
              ReDungeon.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 21:
            if (field.Type == TType.Struct) {
              ResKingdom = new com.model.thrift.game.DKingdom();
              ResKingdom.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 22:
            if (field.Type == TType.List) {
              {
                ResChipList = new List<com.model.thrift.game.DChip>();
                TList _list1 = iprot.ReadListBegin();
                for( int _i2 = 0; _i2 < _list1.Count; ++_i2)
                {
                  com.model.thrift.game.DChip _elem3;
                  _elem3 = new com.model.thrift.game.DChip();
                  _elem3.Read(iprot);
                  ResChipList.Add(_elem3);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 23:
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
          case 24:
            if (field.Type == TType.List) {
              {
                ResGemList = new List<com.model.thrift.game.DGem>();
                TList _list7 = iprot.ReadListBegin();
                for( int _i8 = 0; _i8 < _list7.Count; ++_i8)
                {
                  com.model.thrift.game.DGem _elem9;
                  _elem9 = new com.model.thrift.game.DGem();
                  _elem9.Read(iprot);
                  ResGemList.Add(_elem9);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 25:
            if (field.Type == TType.List) {
              {
                ResFoodList = new List<com.model.thrift.game.DFood>();
                TList _list10 = iprot.ReadListBegin();
                for( int _i11 = 0; _i11 < _list10.Count; ++_i11)
                {
                  com.model.thrift.game.DFood _elem12;
                  _elem12 = new com.model.thrift.game.DFood();
                  _elem12.Read(iprot);
                  ResFoodList.Add(_elem12);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 26:
            if (field.Type == TType.Struct) {
              ResFood = new com.model.thrift.game.DFood();
              ResFood.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 27:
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
                TMap _map13 = iprot.ReadMapBegin();
                for( int _i14 = 0; _i14 < _map13.Count; ++_i14)
                {
                  string _key15;
                  byte[] _val16;
                  _key15 = iprot.ReadString();
                  _val16 = iprot.ReadBinary();
                  Extension[_key15] = _val16;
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
      TStruct struc = new TStruct("MHeroOperation");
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
      if (HeroId != null && __isset.heroId) {
        field.Name = "heroId";
        field.Type = TType.String;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(HeroId);
        oprot.WriteFieldEnd();
      }
      if (BagId != null && __isset.bagId) {
        field.Name = "bagId";
        field.Type = TType.String;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(BagId);
        oprot.WriteFieldEnd();
      }
      if (CityId != null && __isset.cityId) {
        field.Name = "cityId";
        field.Type = TType.String;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(CityId);
        oprot.WriteFieldEnd();
      }
      if (EquipId != null && __isset.equipId) {
        field.Name = "equipId";
        field.Type = TType.String;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(EquipId);
        oprot.WriteFieldEnd();
      }
      if (SkillId != null && __isset.skillId) {
        field.Name = "skillId";
        field.Type = TType.String;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(SkillId);
        oprot.WriteFieldEnd();
      }
      if (__isset.awakeSkillNum) {
        field.Name = "awakeSkillNum";
        field.Type = TType.I32;
        field.ID = 7;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(AwakeSkillNum);
        oprot.WriteFieldEnd();
      }
      if (__isset.isActiveSkill) {
        field.Name = "isActiveSkill";
        field.Type = TType.Bool;
        field.ID = 8;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(IsActiveSkill);
        oprot.WriteFieldEnd();
      }
      if (__isset.pos) {
        field.Name = "pos";
        field.Type = TType.I32;
        field.ID = 9;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Pos);
        oprot.WriteFieldEnd();
      }
      if (__isset.rePos) {
        field.Name = "rePos";
        field.Type = TType.I32;
        field.ID = 10;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(RePos);
        oprot.WriteFieldEnd();
      }
      if (__isset.bedPos) {
        field.Name = "bedPos";
        field.Type = TType.I32;
        field.ID = 11;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(BedPos);
        oprot.WriteFieldEnd();
      }
      if (__isset.isHome) {
        field.Name = "isHome";
        field.Type = TType.Bool;
        field.ID = 12;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(IsHome);
        oprot.WriteFieldEnd();
      }
      if (ResHero != null && __isset.resHero) {
        field.Name = "resHero";
        field.Type = TType.Struct;
        field.ID = 13;
        oprot.WriteFieldBegin(field);
        ResHero.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (ResPlayerProfile != null && __isset.resPlayerProfile) {
        field.Name = "resPlayerProfile";
        field.Type = TType.Struct;
        field.ID = 14;
        oprot.WriteFieldBegin(field);
        ResPlayerProfile.Write(oprot);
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
      if (ResBuilding != null && __isset.resBuilding) {
        field.Name = "resBuilding";
        field.Type = TType.Struct;
        field.ID = 17;
        oprot.WriteFieldBegin(field);
        ResBuilding.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (Building != null && __isset.building) {
        field.Name = "building";
        field.Type = TType.Struct;
        field.ID = 18;
        oprot.WriteFieldBegin(field);
        Building.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (Equip != null && __isset.equip) {
        field.Name = "equip";
        field.Type = TType.Struct;
        field.ID = 19;
        oprot.WriteFieldBegin(field);
        Equip.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (ReDungeon != null && __isset.reDungeon) {
        field.Name = "reDungeon";
        field.Type = TType.Struct;
        field.ID = 20;
        oprot.WriteFieldBegin(field);
        ReDungeon.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (ResKingdom != null && __isset.resKingdom) {
        field.Name = "resKingdom";
        field.Type = TType.Struct;
        field.ID = 21;
        oprot.WriteFieldBegin(field);
        ResKingdom.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (ResChipList != null && __isset.resChipList) {
        field.Name = "resChipList";
        field.Type = TType.List;
        field.ID = 22;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, ResChipList.Count));
          foreach (com.model.thrift.game.DChip _iter17 in ResChipList)
          {
            _iter17.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (ResPropList != null && __isset.resPropList) {
        field.Name = "resPropList";
        field.Type = TType.List;
        field.ID = 23;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, ResPropList.Count));
          foreach (com.model.thrift.game.DProp _iter18 in ResPropList)
          {
            _iter18.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (ResGemList != null && __isset.resGemList) {
        field.Name = "resGemList";
        field.Type = TType.List;
        field.ID = 24;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, ResGemList.Count));
          foreach (com.model.thrift.game.DGem _iter19 in ResGemList)
          {
            _iter19.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (ResFoodList != null && __isset.resFoodList) {
        field.Name = "resFoodList";
        field.Type = TType.List;
        field.ID = 25;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, ResFoodList.Count));
          foreach (com.model.thrift.game.DFood _iter20 in ResFoodList)
          {
            _iter20.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (ResFood != null && __isset.resFood) {
        field.Name = "resFood";
        field.Type = TType.Struct;
        field.ID = 26;
        oprot.WriteFieldBegin(field);
        ResFood.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (Award != null && __isset.award) {
        field.Name = "award";
        field.Type = TType.Struct;
        field.ID = 27;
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
          foreach (string _iter21 in Extension.Keys)
          {
            oprot.WriteString(_iter21);
            oprot.WriteBinary(Extension[_iter21]);
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      StringBuilder __sb = new StringBuilder("MHeroOperation(");
      __sb.Append("OpType: ");
      __sb.Append(OpType);
      __sb.Append(",HeroId: ");
      __sb.Append(HeroId);
      __sb.Append(",BagId: ");
      __sb.Append(BagId);
      __sb.Append(",CityId: ");
      __sb.Append(CityId);
      __sb.Append(",EquipId: ");
      __sb.Append(EquipId);
      __sb.Append(",SkillId: ");
      __sb.Append(SkillId);
      __sb.Append(",AwakeSkillNum: ");
      __sb.Append(AwakeSkillNum);
      __sb.Append(",IsActiveSkill: ");
      __sb.Append(IsActiveSkill);
      __sb.Append(",Pos: ");
      __sb.Append(Pos);
      __sb.Append(",RePos: ");
      __sb.Append(RePos);
      __sb.Append(",BedPos: ");
      __sb.Append(BedPos);
      __sb.Append(",IsHome: ");
      __sb.Append(IsHome);
      __sb.Append(",ResHero: ");
      __sb.Append((ResHero == null) ? "<null>" : ResHero.ToString());
      __sb.Append(",ResPlayerProfile: ");
      __sb.Append((ResPlayerProfile == null) ? "<null>" : ResPlayerProfile.ToString());
      __sb.Append(",ResBag: ");
      __sb.Append((ResBag == null) ? "<null>" : ResBag.ToString());
      __sb.Append(",ResCity: ");
      __sb.Append((ResCity == null) ? "<null>" : ResCity.ToString());
      __sb.Append(",ResBuilding: ");
      __sb.Append((ResBuilding == null) ? "<null>" : ResBuilding.ToString());
      __sb.Append(",Building: ");
      __sb.Append((Building == null) ? "<null>" : Building.ToString());
      __sb.Append(",Equip: ");
      __sb.Append((Equip == null) ? "<null>" : Equip.ToString());
      __sb.Append(",ReDungeon: ");
      __sb.Append((ReDungeon == null) ? "<null>" : ReDungeon.ToString());
      __sb.Append(",ResKingdom: ");
      __sb.Append((ResKingdom == null) ? "<null>" : ResKingdom.ToString());
      __sb.Append(",ResChipList: ");
      __sb.Append(ResChipList);
      __sb.Append(",ResPropList: ");
      __sb.Append(ResPropList);
      __sb.Append(",ResGemList: ");
      __sb.Append(ResGemList);
      __sb.Append(",ResFoodList: ");
      __sb.Append(ResFoodList);
      __sb.Append(",ResFood: ");
      __sb.Append((ResFood == null) ? "<null>" : ResFood.ToString());
      __sb.Append(",Award: ");
      __sb.Append((Award == null) ? "<null>" : Award.ToString());
      __sb.Append(",Extension: ");
      __sb.Append(Extension);
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
