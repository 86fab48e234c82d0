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
  /// The player's city: its bag, buildings, dungeons, the dungeons in fight, challenge state, monster HP, slot state and the waiting hero.
  /// </summary>
  #if !SILVERLIGHT
  [Serializable]
  #endif
  public class DCity : TBase
  {
    private string _id_I;
    private string _bagId;
    private List<string> _buildingList;
    private List<string> _dungeonList;
    private List<string> _fightDungeon;
    private int _challenageState;
    private Dictionary<string, double> _monsterHpMap;
    private int _slotType;
    private com.model.thrift.game.DHero _waitHero;
    private int _waitHeroType;
    private long _mark;

    public Isset __isset;
    #if !SILVERLIGHT
    [Serializable]
    #endif
    public struct Isset {
      public bool id_I;
      public bool bagId;
      public bool buildingList;
      public bool dungeonList;
      public bool fightDungeon;
      public bool challenageState;
      public bool monsterHpMap;
      public bool slotType;
      public bool waitHero;
      public bool waitHeroType;
      public bool mark;
    }

    public DCity() {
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

    public List<string> BuildingList
    {
      get
      {
        return _buildingList;
      }
      set
      {
        __isset.buildingList = true;
        this._buildingList = value;
      }
    }

    public List<string> DungeonList
    {
      get
      {
        return _dungeonList;
      }
      set
      {
        __isset.dungeonList = true;
        this._dungeonList = value;
      }
    }

    public List<string> FightDungeon
    {
      get
      {
        return _fightDungeon;
      }
      set
      {
        __isset.fightDungeon = true;
        this._fightDungeon = value;
      }
    }

    public int ChallenageState
    {
      get
      {
        return _challenageState;
      }
      set
      {
        __isset.challenageState = true;
        this._challenageState = value;
      }
    }

    public Dictionary<string, double> MonsterHpMap
    {
      get
      {
        return _monsterHpMap;
      }
      set
      {
        __isset.monsterHpMap = true;
        this._monsterHpMap = value;
      }
    }

    public int SlotType
    {
      get
      {
        return _slotType;
      }
      set
      {
        __isset.slotType = true;
        this._slotType = value;
      }
    }

    public com.model.thrift.game.DHero WaitHero
    {
      get
      {
        return _waitHero;
      }
      set
      {
        __isset.waitHero = true;
        this._waitHero = value;
      }
    }

    public int WaitHeroType
    {
      get
      {
        return _waitHeroType;
      }
      set
      {
        __isset.waitHeroType = true;
        this._waitHeroType = value;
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
              BagId = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.List) {
              {
                BuildingList = new List<string>();
                TList _list1 = iprot.ReadListBegin();
                for( int _i2 = 0; _i2 < _list1.Count; ++_i2)
                {
                  string _elem3;
                  _elem3 = iprot.ReadString();
                  BuildingList.Add(_elem3);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.List) {
              {
                DungeonList = new List<string>();
                TList _list4 = iprot.ReadListBegin();
                for( int _i5 = 0; _i5 < _list4.Count; ++_i5)
                {
                  string _elem6;
                  _elem6 = iprot.ReadString();
                  DungeonList.Add(_elem6);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.List) {
              {
                FightDungeon = new List<string>();
                TList _list7 = iprot.ReadListBegin();
                for( int _i8 = 0; _i8 < _list7.Count; ++_i8)
                {
                  string _elem9;
                  _elem9 = iprot.ReadString();
                  FightDungeon.Add(_elem9);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == TType.I32) {
              ChallenageState = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 7:
            if (field.Type == TType.Map) {
              {
                MonsterHpMap = new Dictionary<string, double>();
                TMap _map10 = iprot.ReadMapBegin();
                for( int _i11 = 0; _i11 < _map10.Count; ++_i11)
                {
                  string _key12;
                  double _val13;
                  _key12 = iprot.ReadString();
                  _val13 = iprot.ReadDouble();
                  MonsterHpMap[_key12] = _val13;
                }
                iprot.ReadMapEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 8:
            if (field.Type == TType.I32) {
              SlotType = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 9:
            if (field.Type == TType.Struct) {
              WaitHero = new com.model.thrift.game.DHero();
              WaitHero.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 10:
            if (field.Type == TType.I32) {
              WaitHeroType = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 11:
            if (field.Type == TType.I64) {
              Mark = iprot.ReadI64();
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
      TStruct struc = new TStruct("DCity");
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
      if (BagId != null && __isset.bagId) {
        field.Name = "bagId";
        field.Type = TType.String;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(BagId);
        oprot.WriteFieldEnd();
      }
      if (BuildingList != null && __isset.buildingList) {
        field.Name = "buildingList";
        field.Type = TType.List;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.String, BuildingList.Count));
          foreach (string _iter14 in BuildingList)
          {
            oprot.WriteString(_iter14);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (DungeonList != null && __isset.dungeonList) {
        field.Name = "dungeonList";
        field.Type = TType.List;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.String, DungeonList.Count));
          foreach (string _iter15 in DungeonList)
          {
            oprot.WriteString(_iter15);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (FightDungeon != null && __isset.fightDungeon) {
        field.Name = "fightDungeon";
        field.Type = TType.List;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.String, FightDungeon.Count));
          foreach (string _iter16 in FightDungeon)
          {
            oprot.WriteString(_iter16);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (__isset.challenageState) {
        field.Name = "challenageState";
        field.Type = TType.I32;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(ChallenageState);
        oprot.WriteFieldEnd();
      }
      if (MonsterHpMap != null && __isset.monsterHpMap) {
        field.Name = "monsterHpMap";
        field.Type = TType.Map;
        field.ID = 7;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteMapBegin(new TMap(TType.String, TType.Double, MonsterHpMap.Count));
          foreach (string _iter17 in MonsterHpMap.Keys)
          {
            oprot.WriteString(_iter17);
            oprot.WriteDouble(MonsterHpMap[_iter17]);
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (__isset.slotType) {
        field.Name = "slotType";
        field.Type = TType.I32;
        field.ID = 8;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(SlotType);
        oprot.WriteFieldEnd();
      }
      if (WaitHero != null && __isset.waitHero) {
        field.Name = "waitHero";
        field.Type = TType.Struct;
        field.ID = 9;
        oprot.WriteFieldBegin(field);
        WaitHero.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (__isset.waitHeroType) {
        field.Name = "waitHeroType";
        field.Type = TType.I32;
        field.ID = 10;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(WaitHeroType);
        oprot.WriteFieldEnd();
      }
      if (__isset.mark) {
        field.Name = "mark";
        field.Type = TType.I64;
        field.ID = 11;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(Mark);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      StringBuilder __sb = new StringBuilder("DCity(");
      __sb.Append("Id_I: ");
      __sb.Append(Id_I);
      __sb.Append(",BagId: ");
      __sb.Append(BagId);
      __sb.Append(",BuildingList: ");
      __sb.Append(BuildingList);
      __sb.Append(",DungeonList: ");
      __sb.Append(DungeonList);
      __sb.Append(",FightDungeon: ");
      __sb.Append(FightDungeon);
      __sb.Append(",ChallenageState: ");
      __sb.Append(ChallenageState);
      __sb.Append(",MonsterHpMap: ");
      __sb.Append(MonsterHpMap);
      __sb.Append(",SlotType: ");
      __sb.Append(SlotType);
      __sb.Append(",WaitHero: ");
      __sb.Append((WaitHero == null) ? "<null>" : WaitHero.ToString());
      __sb.Append(",WaitHeroType: ");
      __sb.Append(WaitHeroType);
      __sb.Append(",Mark: ");
      __sb.Append(Mark);
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
