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
  /// One hero instance owned by a player: ids, level, experience, skills, equipment, buffs, health/rage state and assignment.
  /// </summary>
  #if !SILVERLIGHT
  [Serializable]
  #endif
  public class DHero : TBase
  {
    private string _id_I;
    private string _ownerId_K;
    private string _refId;
    private int _level;
    private long _curExp;
    private int _star;
    private int _qhLevel;
    private int _starUpStep;
    private int _fightForce;
    private long _mark;
    private string _dungeonId;
    private string _homeId;
    private string _foodStoveId;
    private List<com.model.thrift.game.DEquip> _equip;
    private int _activeSkillLv;
    private int _passiveSkillLv;
    private int _hideSkillLv;
    private List<int> _awakenSkillOpenLv;
    private List<double> _battleBuff;
    private List<int> _elementBuff;
    private List<double> _extendBuff;
    private double _buildingBuff;
    private double _remainHpPercent;
    private double _remainMpPercent;
    private double _remainWildHpPercent;
    private double _remainWildMpPercent;
    private int _occupyState;
    private bool _tiredState;
    private long _recoverTime;
    private bool _stoneSetted;
    private int _suit;
    private Dictionary<string, long> _materials;
    private long _tempTime;

    public Isset __isset;
    #if !SILVERLIGHT
    [Serializable]
    #endif
    public struct Isset {
      public bool id_I;
      public bool ownerId_K;
      public bool refId;
      public bool level;
      public bool curExp;
      public bool star;
      public bool qhLevel;
      public bool starUpStep;
      public bool fightForce;
      public bool mark;
      public bool dungeonId;
      public bool homeId;
      public bool foodStoveId;
      public bool equip;
      public bool activeSkillLv;
      public bool passiveSkillLv;
      public bool hideSkillLv;
      public bool awakenSkillOpenLv;
      public bool battleBuff;
      public bool elementBuff;
      public bool extendBuff;
      public bool buildingBuff;
      public bool remainHpPercent;
      public bool remainMpPercent;
      public bool remainWildHpPercent;
      public bool remainWildMpPercent;
      public bool occupyState;
      public bool tiredState;
      public bool recoverTime;
      public bool stoneSetted;
      public bool suit;
      public bool materials;
      public bool tempTime;
    }

    public DHero() {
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

    public string OwnerId_K
    {
      get
      {
        return _ownerId_K;
      }
      set
      {
        __isset.ownerId_K = true;
        this._ownerId_K = value;
      }
    }

    public string RefId
    {
      get
      {
        return _refId;
      }
      set
      {
        __isset.refId = true;
        this._refId = value;
      }
    }

    public int Level
    {
      get
      {
        return _level;
      }
      set
      {
        __isset.level = true;
        this._level = value;
      }
    }

    public long CurExp
    {
      get
      {
        return _curExp;
      }
      set
      {
        __isset.curExp = true;
        this._curExp = value;
      }
    }

    public int Star
    {
      get
      {
        return _star;
      }
      set
      {
        __isset.star = true;
        this._star = value;
      }
    }

    public int QhLevel
    {
      get
      {
        return _qhLevel;
      }
      set
      {
        __isset.qhLevel = true;
        this._qhLevel = value;
      }
    }

    public int StarUpStep
    {
      get
      {
        return _starUpStep;
      }
      set
      {
        __isset.starUpStep = true;
        this._starUpStep = value;
      }
    }

    public int FightForce
    {
      get
      {
        return _fightForce;
      }
      set
      {
        __isset.fightForce = true;
        this._fightForce = value;
      }
    }

    public long Mark
    {
      get
      {
        return _mark;
      }
      set
      {
        __isset.mark = true;
        this._mark = value;
      }
    }

    public string DungeonId
    {
      get
      {
        return _dungeonId;
      }
      set
      {
        __isset.dungeonId = true;
        this._dungeonId = value;
      }
    }

    public string HomeId
    {
      get
      {
        return _homeId;
      }
      set
      {
        __isset.homeId = true;
        this._homeId = value;
      }
    }

    public string FoodStoveId
    {
      get
      {
        return _foodStoveId;
      }
      set
      {
        __isset.foodStoveId = true;
        this._foodStoveId = value;
      }
    }

    public List<com.model.thrift.game.DEquip> Equip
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

    public int ActiveSkillLv
    {
      get
      {
        return _activeSkillLv;
      }
      set
      {
        __isset.activeSkillLv = true;
        this._activeSkillLv = value;
      }
    }

    public int PassiveSkillLv
    {
      get
      {
        return _passiveSkillLv;
      }
      set
      {
        __isset.passiveSkillLv = true;
        this._passiveSkillLv = value;
      }
    }

    public int HideSkillLv
    {
      get
      {
        return _hideSkillLv;
      }
      set
      {
        __isset.hideSkillLv = true;
        this._hideSkillLv = value;
      }
    }

    public List<int> AwakenSkillOpenLv
    {
      get
      {
        return _awakenSkillOpenLv;
      }
      set
      {
        __isset.awakenSkillOpenLv = true;
        this._awakenSkillOpenLv = value;
      }
    }

    public List<double> BattleBuff
    {
      get
      {
        return _battleBuff;
      }
      set
      {
        __isset.battleBuff = true;
        this._battleBuff = value;
      }
    }

    public List<int> ElementBuff
    {
      get
      {
        return _elementBuff;
      }
      set
      {
        __isset.elementBuff = true;
        this._elementBuff = value;
      }
    }

    public List<double> ExtendBuff
    {
      get
      {
        return _extendBuff;
      }
      set
      {
        __isset.extendBuff = true;
        this._extendBuff = value;
      }
    }

    public double BuildingBuff
    {
      get
      {
        return _buildingBuff;
      }
      set
      {
        __isset.buildingBuff = true;
        this._buildingBuff = value;
      }
    }

    public double RemainHpPercent
    {
      get
      {
        return _remainHpPercent;
      }
      set
      {
        __isset.remainHpPercent = true;
        this._remainHpPercent = value;
      }
    }

    public double RemainMpPercent
    {
      get
      {
        return _remainMpPercent;
      }
      set
      {
        __isset.remainMpPercent = true;
        this._remainMpPercent = value;
      }
    }

    public double RemainWildHpPercent
    {
      get
      {
        return _remainWildHpPercent;
      }
      set
      {
        __isset.remainWildHpPercent = true;
        this._remainWildHpPercent = value;
      }
    }

    public double RemainWildMpPercent
    {
      get
      {
        return _remainWildMpPercent;
      }
      set
      {
        __isset.remainWildMpPercent = true;
        this._remainWildMpPercent = value;
      }
    }

    public int OccupyState
    {
      get
      {
        return _occupyState;
      }
      set
      {
        __isset.occupyState = true;
        this._occupyState = value;
      }
    }

    public bool TiredState
    {
      get
      {
        return _tiredState;
      }
      set
      {
        __isset.tiredState = true;
        this._tiredState = value;
      }
    }

    public long RecoverTime
    {
      get
      {
        return _recoverTime;
      }
      set
      {
        __isset.recoverTime = true;
        this._recoverTime = value;
      }
    }

    public bool StoneSetted
    {
      get
      {
        return _stoneSetted;
      }
      set
      {
        __isset.stoneSetted = true;
        this._stoneSetted = value;
      }
    }

    public int Suit
    {
      get
      {
        return _suit;
      }
      set
      {
        __isset.suit = true;
        this._suit = value;
      }
    }

    public Dictionary<string, long> Materials
    {
      get
      {
        return _materials;
      }
      set
      {
        __isset.materials = true;
        this._materials = value;
      }
    }

    public long TempTime
    {
      get
      {
        return _tempTime;
      }
      set
      {
        __isset.tempTime = true;
        this._tempTime = value;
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
              OwnerId_K = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.String) {
              RefId = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.I32) {
              Level = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.I64) {
              CurExp = iprot.ReadI64();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == TType.I32) {
              Star = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 7:
            if (field.Type == TType.I32) {
              QhLevel = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 8:
            if (field.Type == TType.I32) {
              StarUpStep = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 9:
            if (field.Type == TType.I32) {
              FightForce = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 10:
            if (field.Type == TType.I64) {
              Mark = iprot.ReadI64();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 11:
            if (field.Type == TType.String) {
              DungeonId = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 12:
            if (field.Type == TType.String) {
              HomeId = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 13:
            if (field.Type == TType.String) {
              FoodStoveId = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 14:
            if (field.Type == TType.List) {
              {
                Equip = new List<com.model.thrift.game.DEquip>();
                TList _list1 = iprot.ReadListBegin();
                for( int _i2 = 0; _i2 < _list1.Count; ++_i2)
                {
                  com.model.thrift.game.DEquip _elem3;
                  _elem3 = new com.model.thrift.game.DEquip();
                  _elem3.Read(iprot);
                  Equip.Add(_elem3);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 15:
            if (field.Type == TType.I32) {
              ActiveSkillLv = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 16:
            if (field.Type == TType.I32) {
              PassiveSkillLv = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 17:
            if (field.Type == TType.I32) {
              HideSkillLv = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 18:
            if (field.Type == TType.List) {
              {
                AwakenSkillOpenLv = new List<int>();
                TList _list4 = iprot.ReadListBegin();
                for( int _i5 = 0; _i5 < _list4.Count; ++_i5)
                {
                  int _elem6;
                  _elem6 = iprot.ReadI32();
                  AwakenSkillOpenLv.Add(_elem6);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 19:
            if (field.Type == TType.List) {
              {
                BattleBuff = new List<double>();
                TList _list7 = iprot.ReadListBegin();
                for( int _i8 = 0; _i8 < _list7.Count; ++_i8)
                {
                  double _elem9;
                  _elem9 = iprot.ReadDouble();
                  BattleBuff.Add(_elem9);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 20:
            if (field.Type == TType.List) {
              {
                ElementBuff = new List<int>();
                TList _list10 = iprot.ReadListBegin();
                for( int _i11 = 0; _i11 < _list10.Count; ++_i11)
                {
                  int _elem12;
                  _elem12 = iprot.ReadI32();
                  ElementBuff.Add(_elem12);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 21:
            if (field.Type == TType.List) {
              {
                ExtendBuff = new List<double>();
                TList _list13 = iprot.ReadListBegin();
                for( int _i14 = 0; _i14 < _list13.Count; ++_i14)
                {
                  double _elem15;
                  _elem15 = iprot.ReadDouble();
                  ExtendBuff.Add(_elem15);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 22:
            if (field.Type == TType.Double) {
              BuildingBuff = iprot.ReadDouble();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 23:
            if (field.Type == TType.Double) {
              RemainHpPercent = iprot.ReadDouble();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 24:
            if (field.Type == TType.Double) {
              RemainMpPercent = iprot.ReadDouble();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 25:
            if (field.Type == TType.Double) {
              RemainWildHpPercent = iprot.ReadDouble();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 26:
            if (field.Type == TType.Double) {
              RemainWildMpPercent = iprot.ReadDouble();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 27:
            if (field.Type == TType.I32) {
              OccupyState = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 28:
            if (field.Type == TType.Bool) {
              TiredState = iprot.ReadBool();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 29:
            if (field.Type == TType.I64) {
              RecoverTime = iprot.ReadI64();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 30:
            if (field.Type == TType.Bool) {
              StoneSetted = iprot.ReadBool();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 31:
            if (field.Type == TType.I32) {
              Suit = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 32:
            if (field.Type == TType.Map) {
              {
                Materials = new Dictionary<string, long>();
                TMap _map16 = iprot.ReadMapBegin();
                for( int _i17 = 0; _i17 < _map16.Count; ++_i17)
                {
                  string _key18;
                  long _val19;
                  _key18 = iprot.ReadString();
                  _val19 = iprot.ReadI64();
                  Materials[_key18] = _val19;
                }
                iprot.ReadMapEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 33:
            if (field.Type == TType.I64) {
              TempTime = iprot.ReadI64();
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
      TStruct struc = new TStruct("DHero");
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
      if (OwnerId_K != null && __isset.ownerId_K) {
        field.Name = "ownerId_K";
        field.Type = TType.String;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(OwnerId_K);
        oprot.WriteFieldEnd();
      }
      if (RefId != null && __isset.refId) {
        field.Name = "refId";
        field.Type = TType.String;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(RefId);
        oprot.WriteFieldEnd();
      }
      if (__isset.level) {
        field.Name = "level";
        field.Type = TType.I32;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Level);
        oprot.WriteFieldEnd();
      }
      if (__isset.curExp) {
        field.Name = "curExp";
        field.Type = TType.I64;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(CurExp);
        oprot.WriteFieldEnd();
      }
      if (__isset.star) {
        field.Name = "star";
        field.Type = TType.I32;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Star);
        oprot.WriteFieldEnd();
      }
      if (__isset.qhLevel) {
        field.Name = "qhLevel";
        field.Type = TType.I32;
        field.ID = 7;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(QhLevel);
        oprot.WriteFieldEnd();
      }
      if (__isset.starUpStep) {
        field.Name = "starUpStep";
        field.Type = TType.I32;
        field.ID = 8;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(StarUpStep);
        oprot.WriteFieldEnd();
      }
      if (__isset.fightForce) {
        field.Name = "fightForce";
        field.Type = TType.I32;
        field.ID = 9;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(FightForce);
        oprot.WriteFieldEnd();
      }
      if (__isset.mark) {
        field.Name = "mark";
        field.Type = TType.I64;
        field.ID = 10;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(Mark);
        oprot.WriteFieldEnd();
      }
      if (DungeonId != null && __isset.dungeonId) {
        field.Name = "dungeonId";
        field.Type = TType.String;
        field.ID = 11;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(DungeonId);
        oprot.WriteFieldEnd();
      }
      if (HomeId != null && __isset.homeId) {
        field.Name = "homeId";
        field.Type = TType.String;
        field.ID = 12;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(HomeId);
        oprot.WriteFieldEnd();
      }
      if (FoodStoveId != null && __isset.foodStoveId) {
        field.Name = "foodStoveId";
        field.Type = TType.String;
        field.ID = 13;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(FoodStoveId);
        oprot.WriteFieldEnd();
      }
      if (Equip != null && __isset.equip) {
        field.Name = "equip";
        field.Type = TType.List;
        field.ID = 14;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, Equip.Count));
          foreach (com.model.thrift.game.DEquip _iter20 in Equip)
          {
            _iter20.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (__isset.activeSkillLv) {
        field.Name = "activeSkillLv";
        field.Type = TType.I32;
        field.ID = 15;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(ActiveSkillLv);
        oprot.WriteFieldEnd();
      }
      if (__isset.passiveSkillLv) {
        field.Name = "passiveSkillLv";
        field.Type = TType.I32;
        field.ID = 16;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(PassiveSkillLv);
        oprot.WriteFieldEnd();
      }
      if (__isset.hideSkillLv) {
        field.Name = "hideSkillLv";
        field.Type = TType.I32;
        field.ID = 17;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(HideSkillLv);
        oprot.WriteFieldEnd();
      }
      if (AwakenSkillOpenLv != null && __isset.awakenSkillOpenLv) {
        field.Name = "awakenSkillOpenLv";
        field.Type = TType.List;
        field.ID = 18;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.I32, AwakenSkillOpenLv.Count));
          foreach (int _iter21 in AwakenSkillOpenLv)
          {
            oprot.WriteI32(_iter21);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (BattleBuff != null && __isset.battleBuff) {
        field.Name = "battleBuff";
        field.Type = TType.List;
        field.ID = 19;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Double, BattleBuff.Count));
          foreach (double _iter22 in BattleBuff)
          {
            oprot.WriteDouble(_iter22);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (ElementBuff != null && __isset.elementBuff) {
        field.Name = "elementBuff";
        field.Type = TType.List;
        field.ID = 20;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.I32, ElementBuff.Count));
          foreach (int _iter23 in ElementBuff)
          {
            oprot.WriteI32(_iter23);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (ExtendBuff != null && __isset.extendBuff) {
        field.Name = "extendBuff";
        field.Type = TType.List;
        field.ID = 21;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Double, ExtendBuff.Count));
          foreach (double _iter24 in ExtendBuff)
          {
            oprot.WriteDouble(_iter24);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (__isset.buildingBuff) {
        field.Name = "buildingBuff";
        field.Type = TType.Double;
        field.ID = 22;
        oprot.WriteFieldBegin(field);
        oprot.WriteDouble(BuildingBuff);
        oprot.WriteFieldEnd();
      }
      if (__isset.remainHpPercent) {
        field.Name = "remainHpPercent";
        field.Type = TType.Double;
        field.ID = 23;
        oprot.WriteFieldBegin(field);
        oprot.WriteDouble(RemainHpPercent);
        oprot.WriteFieldEnd();
      }
      if (__isset.remainMpPercent) {
        field.Name = "remainMpPercent";
        field.Type = TType.Double;
        field.ID = 24;
        oprot.WriteFieldBegin(field);
        oprot.WriteDouble(RemainMpPercent);
        oprot.WriteFieldEnd();
      }
      if (__isset.remainWildHpPercent) {
        field.Name = "remainWildHpPercent";
        field.Type = TType.Double;
        field.ID = 25;
        oprot.WriteFieldBegin(field);
        oprot.WriteDouble(RemainWildHpPercent);
        oprot.WriteFieldEnd();
      }
      if (__isset.remainWildMpPercent) {
        field.Name = "remainWildMpPercent";
        field.Type = TType.Double;
        field.ID = 26;
        oprot.WriteFieldBegin(field);
        oprot.WriteDouble(RemainWildMpPercent);
        oprot.WriteFieldEnd();
      }
      if (__isset.occupyState) {
        field.Name = "occupyState";
        field.Type = TType.I32;
        field.ID = 27;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(OccupyState);
        oprot.WriteFieldEnd();
      }
      if (__isset.tiredState) {
        field.Name = "tiredState";
        field.Type = TType.Bool;
        field.ID = 28;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(TiredState);
        oprot.WriteFieldEnd();
      }
      if (__isset.recoverTime) {
        field.Name = "recoverTime";
        field.Type = TType.I64;
        field.ID = 29;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(RecoverTime);
        oprot.WriteFieldEnd();
      }
      if (__isset.stoneSetted) {
        field.Name = "stoneSetted";
        field.Type = TType.Bool;
        field.ID = 30;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(StoneSetted);
        oprot.WriteFieldEnd();
      }
      if (__isset.suit) {
        field.Name = "suit";
        field.Type = TType.I32;
        field.ID = 31;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Suit);
        oprot.WriteFieldEnd();
      }
      if (Materials != null && __isset.materials) {
        field.Name = "materials";
        field.Type = TType.Map;
        field.ID = 32;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteMapBegin(new TMap(TType.String, TType.I64, Materials.Count));
          foreach (string _iter25 in Materials.Keys)
          {
            oprot.WriteString(_iter25);
            oprot.WriteI64(Materials[_iter25]);
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (__isset.tempTime) {
        field.Name = "tempTime";
        field.Type = TType.I64;
        field.ID = 33;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(TempTime);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      StringBuilder __sb = new StringBuilder("DHero(");
      __sb.Append("Id_I: ");
      __sb.Append(Id_I);
      __sb.Append(",OwnerId_K: ");
      __sb.Append(OwnerId_K);
      __sb.Append(",RefId: ");
      __sb.Append(RefId);
      __sb.Append(",Level: ");
      __sb.Append(Level);
      __sb.Append(",CurExp: ");
      __sb.Append(CurExp);
      __sb.Append(",Star: ");
      __sb.Append(Star);
      __sb.Append(",QhLevel: ");
      __sb.Append(QhLevel);
      __sb.Append(",StarUpStep: ");
      __sb.Append(StarUpStep);
      __sb.Append(",FightForce: ");
      __sb.Append(FightForce);
      __sb.Append(",Mark: ");
      __sb.Append(Mark);
      __sb.Append(",DungeonId: ");
      __sb.Append(DungeonId);
      __sb.Append(",HomeId: ");
      __sb.Append(HomeId);
      __sb.Append(",FoodStoveId: ");
      __sb.Append(FoodStoveId);
      __sb.Append(",Equip: ");
      __sb.Append(Equip);
      __sb.Append(",ActiveSkillLv: ");
      __sb.Append(ActiveSkillLv);
      __sb.Append(",PassiveSkillLv: ");
      __sb.Append(PassiveSkillLv);
      __sb.Append(",HideSkillLv: ");
      __sb.Append(HideSkillLv);
      __sb.Append(",AwakenSkillOpenLv: ");
      __sb.Append(AwakenSkillOpenLv);
      __sb.Append(",BattleBuff: ");
      __sb.Append(BattleBuff);
      __sb.Append(",ElementBuff: ");
      __sb.Append(ElementBuff);
      __sb.Append(",ExtendBuff: ");
      __sb.Append(ExtendBuff);
      __sb.Append(",BuildingBuff: ");
      __sb.Append(BuildingBuff);
      __sb.Append(",RemainHpPercent: ");
      __sb.Append(RemainHpPercent);
      __sb.Append(",RemainMpPercent: ");
      __sb.Append(RemainMpPercent);
      __sb.Append(",RemainWildHpPercent: ");
      __sb.Append(RemainWildHpPercent);
      __sb.Append(",RemainWildMpPercent: ");
      __sb.Append(RemainWildMpPercent);
      __sb.Append(",OccupyState: ");
      __sb.Append(OccupyState);
      __sb.Append(",TiredState: ");
      __sb.Append(TiredState);
      __sb.Append(",RecoverTime: ");
      __sb.Append(RecoverTime);
      __sb.Append(",StoneSetted: ");
      __sb.Append(StoneSetted);
      __sb.Append(",Suit: ");
      __sb.Append(Suit);
      __sb.Append(",Materials: ");
      __sb.Append(Materials);
      __sb.Append(",TempTime: ");
      __sb.Append(TempTime);
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
