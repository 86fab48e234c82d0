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
  /// A player's arena (PVP) record: name, rank, defending hero team and remaining challenges.
  /// </summary>
  #if !SILVERLIGHT
  [Serializable]
  #endif
  public class DArena : TBase
  {
    private string _name;
    private int _ranking_K;
    private List<com.model.thrift.game.DHero> _heroList;
    private int _challentNum;
    private int _fightingCapacity;

    public Isset __isset;
    #if !SILVERLIGHT
    [Serializable]
    #endif
    public struct Isset {
      public bool name;
      public bool ranking_K;
      public bool heroList;
      public bool challentNum;
      public bool fightingCapacity;
    }

    public DArena() {
    }

    public string Name
    {
      get
      {
        return _name;
      }
      set
      {
        __isset.name = true;
        this._name = value;
      }
    }

    public int Ranking_K
    {
      get
      {
        return _ranking_K;
      }
      set
      {
        __isset.ranking_K = true;
        this._ranking_K = value;
      }
    }

    public List<com.model.thrift.game.DHero> HeroList
    {
      get
      {
        return _heroList;
      }
      set
      {
        __isset.heroList = true;
        this._heroList = value;
      }
    }

    public int ChallentNum
    {
      get
      {
        return _challentNum;
      }
      set
      {
        __isset.challentNum = true;
        this._challentNum = value;
      }
    }

    public int FightingCapacity
    {
      get
      {
        return _fightingCapacity;
      }
      set
      {
        __isset.fightingCapacity = true;
        this._fightingCapacity = value;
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
              Name = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.I32) {
              Ranking_K = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.List) {
              {
                HeroList = new List<com.model.thrift.game.DHero>();
                TList _list1 = iprot.ReadListBegin();
                for( int _i2 = 0; _i2 < _list1.Count; ++_i2)
                {
                  com.model.thrift.game.DHero _elem3;
                  _elem3 = new com.model.thrift.game.DHero();
                  _elem3.Read(iprot);
                  HeroList.Add(_elem3);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.I32) {
              ChallentNum = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.I32) {
              FightingCapacity = iprot.ReadI32();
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
      TStruct struc = new TStruct("DArena");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (Name != null && __isset.name) {
        field.Name = "name";
        field.Type = TType.String;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Name);
        oprot.WriteFieldEnd();
      }
      if (__isset.ranking_K) {
        field.Name = "ranking_K";
        field.Type = TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Ranking_K);
        oprot.WriteFieldEnd();
      }
      if (HeroList != null && __isset.heroList) {
        field.Name = "heroList";
        field.Type = TType.List;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, HeroList.Count));
          foreach (com.model.thrift.game.DHero _iter4 in HeroList)
          {
            _iter4.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (__isset.challentNum) {
        field.Name = "challentNum";
        field.Type = TType.I32;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(ChallentNum);
        oprot.WriteFieldEnd();
      }
      if (__isset.fightingCapacity) {
        field.Name = "fightingCapacity";
        field.Type = TType.I32;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(FightingCapacity);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      StringBuilder __sb = new StringBuilder("DArena(");
      __sb.Append("Name: ");
      __sb.Append(Name);
      __sb.Append(",Ranking_K: ");
      __sb.Append(Ranking_K);
      __sb.Append(",HeroList: ");
      __sb.Append(HeroList);
      __sb.Append(",ChallentNum: ");
      __sb.Append(ChallentNum);
      __sb.Append(",FightingCapacity: ");
      __sb.Append(FightingCapacity);
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
