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
  /// One strong point in a guild battle: its state and timers, the current winner and its defence, and each guild's occupy time.
  /// </summary>
  #if !SILVERLIGHT
  [Serializable]
  #endif
  public class DGuildBattleStrongPoint : TBase
  {
    private string _refId;
    private int _pointState;
    private long _changeStateTime;
    private string _winnerId;
    private com.model.thrift.game.DGuildMember _winner;
    private Dictionary<string, long> _guildOccupyTime;
    private long _heroDefenseTime;
    private List<com.model.thrift.game.DHero> _heroTeam;
    private com.model.thrift.game.DGuardian _battleGuardian;
    private double _npcHp;
    private string _id_I;
    private long _mark;

    public Isset __isset;
    #if !SILVERLIGHT
    [Serializable]
    #endif
    public struct Isset {
      public bool refId;
      public bool pointState;
      public bool changeStateTime;
      public bool winnerId;
      public bool winner;
      public bool guildOccupyTime;
      public bool heroDefenseTime;
      public bool heroTeam;
      public bool battleGuardian;
      public bool npcHp;
      public bool id_I;
      public bool mark;
    }

    public DGuildBattleStrongPoint() {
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

    public int PointState
    {
      get
      {
        return _pointState;
      }
      set
      {
        __isset.pointState = true;
        this._pointState = value;
      }
    }

    public long ChangeStateTime
    {
      get
      {
        return _changeStateTime;
      }
      set
      {
        __isset.changeStateTime = true;
        this._changeStateTime = value;
      }
    }

    public string WinnerId
    {
      get
      {
        return _winnerId;
      }
      set
      {
        __isset.winnerId = true;
        this._winnerId = value;
      }
    }

    public com.model.thrift.game.DGuildMember Winner
    {
      get
      {
        return _winner;
      }
      set
      {
        __isset.winner = true;
        this._winner = value;
      }
    }

    public Dictionary<string, long> GuildOccupyTime
    {
      get
      {
        return _guildOccupyTime;
      }
      set
      {
        __isset.guildOccupyTime = true;
        this._guildOccupyTime = value;
      }
    }

    public long HeroDefenseTime
    {
      get
      {
        return _heroDefenseTime;
      }
      set
      {
        __isset.heroDefenseTime = true;
        this._heroDefenseTime = value;
      }
    }

    public List<com.model.thrift.game.DHero> HeroTeam
    {
      get
      {
        return _heroTeam;
      }
      set
      {
        __isset.heroTeam = true;
        this._heroTeam = value;
      }
    }

    public com.model.thrift.game.DGuardian BattleGuardian
    {
      get
      {
        return _battleGuardian;
      }
      set
      {
        __isset.battleGuardian = true;
        this._battleGuardian = value;
      }
    }

    public double NpcHp
    {
      get
      {
        return _npcHp;
      }
      set
      {
        __isset.npcHp = true;
        this._npcHp = value;
      }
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
              RefId = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.I32) {
              PointState = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.I64) {
              ChangeStateTime = iprot.ReadI64();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.String) {
              WinnerId = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.Struct) {
              Winner = new com.model.thrift.game.DGuildMember();
              Winner.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == TType.Map) {
              {
                GuildOccupyTime = new Dictionary<string, long>();
                TMap _map1 = iprot.ReadMapBegin();
                for( int _i2 = 0; _i2 < _map1.Count; ++_i2)
                {
                  string _key3;
                  long _val4;
                  _key3 = iprot.ReadString();
                  _val4 = iprot.ReadI64();
                  GuildOccupyTime[_key3] = _val4;
                }
                iprot.ReadMapEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 7:
            if (field.Type == TType.I64) {
              HeroDefenseTime = iprot.ReadI64();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 8:
            if (field.Type == TType.List) {
              {
                HeroTeam = new List<com.model.thrift.game.DHero>();
                TList _list5 = iprot.ReadListBegin();
                for( int _i6 = 0; _i6 < _list5.Count; ++_i6)
                {
                  com.model.thrift.game.DHero _elem7;
                  _elem7 = new com.model.thrift.game.DHero();
                  _elem7.Read(iprot);
                  HeroTeam.Add(_elem7);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 9:
            if (field.Type == TType.Struct) {
              BattleGuardian = new com.model.thrift.game.DGuardian();
              BattleGuardian.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 10:
            if (field.Type == TType.Double) {
              NpcHp = iprot.ReadDouble();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 11:
            if (field.Type == TType.String) {
              Id_I = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 12:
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
      TStruct struc = new TStruct("DGuildBattleStrongPoint");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (RefId != null && __isset.refId) {
        field.Name = "refId";
        field.Type = TType.String;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(RefId);
        oprot.WriteFieldEnd();
      }
      if (__isset.pointState) {
        field.Name = "pointState";
        field.Type = TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(PointState);
        oprot.WriteFieldEnd();
      }
      if (__isset.changeStateTime) {
        field.Name = "changeStateTime";
        field.Type = TType.I64;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(ChangeStateTime);
        oprot.WriteFieldEnd();
      }
      if (WinnerId != null && __isset.winnerId) {
        field.Name = "winnerId";
        field.Type = TType.String;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(WinnerId);
        oprot.WriteFieldEnd();
      }
      if (Winner != null && __isset.winner) {
        field.Name = "winner";
        field.Type = TType.Struct;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        Winner.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (GuildOccupyTime != null && __isset.guildOccupyTime) {
        field.Name = "guildOccupyTime";
        field.Type = TType.Map;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteMapBegin(new TMap(TType.String, TType.I64, GuildOccupyTime.Count));
          foreach (string _iter8 in GuildOccupyTime.Keys)
          {
            oprot.WriteString(_iter8);
            oprot.WriteI64(GuildOccupyTime[_iter8]);
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (__isset.heroDefenseTime) {
        field.Name = "heroDefenseTime";
        field.Type = TType.I64;
        field.ID = 7;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(HeroDefenseTime);
        oprot.WriteFieldEnd();
      }
      if (HeroTeam != null && __isset.heroTeam) {
        field.Name = "heroTeam";
        field.Type = TType.List;
        field.ID = 8;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, HeroTeam.Count));
          foreach (com.model.thrift.game.DHero _iter9 in HeroTeam)
          {
            _iter9.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (BattleGuardian != null && __isset.battleGuardian) {
        field.Name = "battleGuardian";
        field.Type = TType.Struct;
        field.ID = 9;
        oprot.WriteFieldBegin(field);
        BattleGuardian.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (__isset.npcHp) {
        field.Name = "npcHp";
        field.Type = TType.Double;
        field.ID = 10;
        oprot.WriteFieldBegin(field);
        oprot.WriteDouble(NpcHp);
        oprot.WriteFieldEnd();
      }
      if (Id_I != null && __isset.id_I) {
        field.Name = "id_I";
        field.Type = TType.String;
        field.ID = 11;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Id_I);
        oprot.WriteFieldEnd();
      }
      if (__isset.mark) {
        field.Name = "mark";
        field.Type = TType.I64;
        field.ID = 12;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(Mark);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      StringBuilder __sb = new StringBuilder("DGuildBattleStrongPoint(");
      __sb.Append("RefId: ");
      __sb.Append(RefId);
      __sb.Append(",PointState: ");
      __sb.Append(PointState);
      __sb.Append(",ChangeStateTime: ");
      __sb.Append(ChangeStateTime);
      __sb.Append(",WinnerId: ");
      __sb.Append(WinnerId);
      __sb.Append(",Winner: ");
      __sb.Append((Winner == null) ? "<null>" : Winner.ToString());
      __sb.Append(",GuildOccupyTime: ");
      __sb.Append(GuildOccupyTime);
      __sb.Append(",HeroDefenseTime: ");
      __sb.Append(HeroDefenseTime);
      __sb.Append(",HeroTeam: ");
      __sb.Append(HeroTeam);
      __sb.Append(",BattleGuardian: ");
      __sb.Append((BattleGuardian == null) ? "<null>" : BattleGuardian.ToString());
      __sb.Append(",NpcHp: ");
      __sb.Append(NpcHp);
      __sb.Append(",Id_I: ");
      __sb.Append(Id_I);
      __sb.Append(",Mark: ");
      __sb.Append(Mark);
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
