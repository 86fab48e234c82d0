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
  /// One dungeon layer: spec id, layer, state, fight and challenge state, heroes inside, monster index, reward boxes and collected totals.
  /// </summary>
  #if !SILVERLIGHT
  [Serializable]
  #endif
  public class DDungeon : TBase
  {
    private string _id_I;
    private string _refId;
    private int _layer;
    private int _state;
    private int _fightState;
    private int _challenageState;
    private List<com.model.thrift.game.DDungeonHero> _heros;
    private int _monsterIdx;
    private int _boxNum;
    private bool _refreshBox;
    private long _mark;
    private Dictionary<string, long> _totalCollect;
    private List<int> _boxType;

    public Isset __isset;
    #if !SILVERLIGHT
    [Serializable]
    #endif
    public struct Isset {
      public bool id_I;
      public bool refId;
      public bool layer;
      public bool state;
      public bool fightState;
      public bool challenageState;
      public bool heros;
      public bool monsterIdx;
      public bool boxNum;
      public bool refreshBox;
      public bool mark;
      public bool totalCollect;
      public bool boxType;
    }

    public DDungeon() {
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

    public int Layer
    {
      get
      {
        return _layer;
      }
      set
      {
        __isset.layer = true;
        this._layer = value;
      }
    }

    public int State
    {
      get
      {
        return _state;
      }
      set
      {
        __isset.state = true;
        this._state = value;
      }
    }

    public int FightState
    {
      get
      {
        return _fightState;
      }
      set
      {
        __isset.fightState = true;
        this._fightState = value;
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

    public List<com.model.thrift.game.DDungeonHero> Heros
    {
      get
      {
        return _heros;
      }
      set
      {
        __isset.heros = true;
        this._heros = value;
      }
    }

    public int MonsterIdx
    {
      get
      {
        return _monsterIdx;
      }
      set
      {
        __isset.monsterIdx = true;
        this._monsterIdx = value;
      }
    }

    public int BoxNum
    {
      get
      {
        return _boxNum;
      }
      set
      {
        __isset.boxNum = true;
        this._boxNum = value;
      }
    }

    public bool RefreshBox
    {
      get
      {
        return _refreshBox;
      }
      set
      {
        __isset.refreshBox = true;
        this._refreshBox = value;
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

    public Dictionary<string, long> TotalCollect
    {
      get
      {
        return _totalCollect;
      }
      set
      {
        __isset.totalCollect = true;
        this._totalCollect = value;
      }
    }

    public List<int> BoxType
    {
      get
      {
        return _boxType;
      }
      set
      {
        __isset.boxType = true;
        this._boxType = value;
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
              RefId = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.I32) {
              Layer = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.I32) {
              State = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.I32) {
              FightState = iprot.ReadI32();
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
            if (field.Type == TType.List) {
              {
                Heros = new List<com.model.thrift.game.DDungeonHero>();
                TList _list1 = iprot.ReadListBegin();
                for( int _i2 = 0; _i2 < _list1.Count; ++_i2)
                {
                  com.model.thrift.game.DDungeonHero _elem3;
                  _elem3 = new com.model.thrift.game.DDungeonHero();
                  _elem3.Read(iprot);
                  Heros.Add(_elem3);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 8:
            if (field.Type == TType.I32) {
              MonsterIdx = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 9:
            if (field.Type == TType.I32) {
              BoxNum = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 10:
            if (field.Type == TType.Bool) {
              RefreshBox = iprot.ReadBool();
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
          case 12:
            if (field.Type == TType.Map) {
              {
                TotalCollect = new Dictionary<string, long>();
                TMap _map4 = iprot.ReadMapBegin();
                for( int _i5 = 0; _i5 < _map4.Count; ++_i5)
                {
                  string _key6;
                  long _val7;
                  _key6 = iprot.ReadString();
                  _val7 = iprot.ReadI64();
                  TotalCollect[_key6] = _val7;
                }
                iprot.ReadMapEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 13:
            if (field.Type == TType.List) {
              {
                BoxType = new List<int>();
                TList _list = iprot.ReadListBegin();
                for( int _i = 0; _i < _list.Count; ++_i)
                {
                  BoxType.Add(iprot.ReadI32());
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
      TStruct struc = new TStruct("DDungeon");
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
      if (RefId != null && __isset.refId) {
        field.Name = "refId";
        field.Type = TType.String;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(RefId);
        oprot.WriteFieldEnd();
      }
      if (__isset.layer) {
        field.Name = "layer";
        field.Type = TType.I32;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Layer);
        oprot.WriteFieldEnd();
      }
      if (__isset.state) {
        field.Name = "state";
        field.Type = TType.I32;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(State);
        oprot.WriteFieldEnd();
      }
      if (__isset.fightState) {
        field.Name = "fightState";
        field.Type = TType.I32;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(FightState);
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
      if (Heros != null && __isset.heros) {
        field.Name = "heros";
        field.Type = TType.List;
        field.ID = 7;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, Heros.Count));
          foreach (com.model.thrift.game.DDungeonHero _iter8 in Heros)
          {
            _iter8.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (__isset.monsterIdx) {
        field.Name = "monsterIdx";
        field.Type = TType.I32;
        field.ID = 8;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(MonsterIdx);
        oprot.WriteFieldEnd();
      }
      if (__isset.boxNum) {
        field.Name = "boxNum";
        field.Type = TType.I32;
        field.ID = 9;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(BoxNum);
        oprot.WriteFieldEnd();
      }
      if (__isset.refreshBox) {
        field.Name = "refreshBox";
        field.Type = TType.Bool;
        field.ID = 10;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(RefreshBox);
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
      if (TotalCollect != null && __isset.totalCollect) {
        field.Name = "totalCollect";
        field.Type = TType.Map;
        field.ID = 12;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteMapBegin(new TMap(TType.String, TType.I64, TotalCollect.Count));
          foreach (string _iter9 in TotalCollect.Keys)
          {
            oprot.WriteString(_iter9);
            oprot.WriteI64(TotalCollect[_iter9]);
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (BoxType != null && __isset.boxType) {
        field.Name = "boxType";
        field.Type = TType.List;
        field.ID = 13;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.I32, BoxType.Count));
          foreach (int _iter in BoxType)
          {
            oprot.WriteI32(_iter);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      StringBuilder __sb = new StringBuilder("DDungeon(");
      __sb.Append("Id_I: ");
      __sb.Append(Id_I);
      __sb.Append(",RefId: ");
      __sb.Append(RefId);
      __sb.Append(",Layer: ");
      __sb.Append(Layer);
      __sb.Append(",State: ");
      __sb.Append(State);
      __sb.Append(",FightState: ");
      __sb.Append(FightState);
      __sb.Append(",ChallenageState: ");
      __sb.Append(ChallenageState);
      __sb.Append(",Heros: ");
      __sb.Append(Heros);
      __sb.Append(",MonsterIdx: ");
      __sb.Append(MonsterIdx);
      __sb.Append(",BoxNum: ");
      __sb.Append(BoxNum);
      __sb.Append(",RefreshBox: ");
      __sb.Append(RefreshBox);
      __sb.Append(",Mark: ");
      __sb.Append(Mark);
      __sb.Append(",TotalCollect: ");
      __sb.Append(TotalCollect);
      __sb.Append(",BoxType: ");
      __sb.Append(BoxType);
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
