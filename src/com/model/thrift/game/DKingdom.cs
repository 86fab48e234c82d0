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
  /// A player's kingdom ruler: identity, portrait, title, skills, equipment, season team, battle stats and ranking data.
  /// </summary>
  #if !SILVERLIGHT
  [Serializable]
  #endif
  public class DKingdom : TBase
  {
    private string _id_I;
    private string _name;
    private int _level;
    private int _kingdomImage;
    private string _curTitle;
    private List<string> _skillList;
    private List<string> _skillAllList;
    private List<com.model.thrift.game.DEquip> _equipList;
    private List<com.model.thrift.game.DHero> _seasonTeamList;
    private List<string> _kingFightTeam;
    private List<double> _kingBattleProperty;
    private List<int> _buffList;
    private Dictionary<string, string> _fetterHave;
    private Dictionary<string, string> _kingSuit;
    private int _kingFighting;
    private int _kingCompetitionNum;
    private long _kingCompetitionTime;
    private int _challengeNum;
    private int _dungeonLayer;
    private int _dungeonDifficulty;
    private int _dungeonRanking;
    private long _lastPveTime;
    private int _integration;
    private int _ranking;
    private int _rankState;
    private int _worshipNum;
    private long _mark;
    private List<com.model.thrift.game.DHero> _pveBattleArray;

    public Isset __isset;
    #if !SILVERLIGHT
    [Serializable]
    #endif
    public struct Isset {
      public bool id_I;
      public bool name;
      public bool level;
      public bool kingdomImage;
      public bool curTitle;
      public bool skillList;
      public bool skillAllList;
      public bool equipList;
      public bool seasonTeamList;
      public bool kingFightTeam;
      public bool kingBattleProperty;
      public bool buffList;
      public bool fetterHave;
      public bool kingSuit;
      public bool kingFighting;
      public bool kingCompetitionNum;
      public bool kingCompetitionTime;
      public bool challengeNum;
      public bool dungeonLayer;
      public bool dungeonDifficulty;
      public bool dungeonRanking;
      public bool lastPveTime;
      public bool integration;
      public bool ranking;
      public bool rankState;
      public bool worshipNum;
      public bool mark;
      public bool pveBattleArray;
    }

    public DKingdom() {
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

    public int KingdomImage
    {
      get
      {
        return _kingdomImage;
      }
      set
      {
        __isset.kingdomImage = true;
        this._kingdomImage = value;
      }
    }

    public string CurTitle
    {
      get
      {
        return _curTitle;
      }
      set
      {
        __isset.curTitle = true;
        this._curTitle = value;
      }
    }

    public List<string> SkillList
    {
      get
      {
        return _skillList;
      }
      set
      {
        __isset.skillList = true;
        this._skillList = value;
      }
    }

    public List<string> SkillAllList
    {
      get
      {
        return _skillAllList;
      }
      set
      {
        __isset.skillAllList = true;
        this._skillAllList = value;
      }
    }

    public List<com.model.thrift.game.DEquip> EquipList
    {
      get
      {
        return _equipList;
      }
      set
      {
        __isset.equipList = true;
        this._equipList = value;
      }
    }

    public List<com.model.thrift.game.DHero> SeasonTeamList
    {
      get
      {
        return _seasonTeamList;
      }
      set
      {
        __isset.seasonTeamList = true;
        this._seasonTeamList = value;
      }
    }

    public List<string> KingFightTeam
    {
      get
      {
        return _kingFightTeam;
      }
      set
      {
        __isset.kingFightTeam = true;
        this._kingFightTeam = value;
      }
    }

    public List<double> KingBattleProperty
    {
      get
      {
        return _kingBattleProperty;
      }
      set
      {
        __isset.kingBattleProperty = true;
        this._kingBattleProperty = value;
      }
    }

    public List<int> BuffList
    {
      get
      {
        return _buffList;
      }
      set
      {
        __isset.buffList = true;
        this._buffList = value;
      }
    }

    public Dictionary<string, string> FetterHave
    {
      get
      {
        return _fetterHave;
      }
      set
      {
        __isset.fetterHave = true;
        this._fetterHave = value;
      }
    }

    public Dictionary<string, string> KingSuit
    {
      get
      {
        return _kingSuit;
      }
      set
      {
        __isset.kingSuit = true;
        this._kingSuit = value;
      }
    }

    public int KingFighting
    {
      get
      {
        return _kingFighting;
      }
      set
      {
        __isset.kingFighting = true;
        this._kingFighting = value;
      }
    }

    public int KingCompetitionNum
    {
      get
      {
        return _kingCompetitionNum;
      }
      set
      {
        __isset.kingCompetitionNum = true;
        this._kingCompetitionNum = value;
      }
    }

    public long KingCompetitionTime
    {
      get
      {
        return _kingCompetitionTime;
      }
      set
      {
        __isset.kingCompetitionTime = true;
        this._kingCompetitionTime = value;
      }
    }

    public int ChallengeNum
    {
      get
      {
        return _challengeNum;
      }
      set
      {
        __isset.challengeNum = true;
        this._challengeNum = value;
      }
    }

    public int DungeonLayer
    {
      get
      {
        return _dungeonLayer;
      }
      set
      {
        __isset.dungeonLayer = true;
        this._dungeonLayer = value;
      }
    }

    public int DungeonDifficulty
    {
      get
      {
        return _dungeonDifficulty;
      }
      set
      {
        __isset.dungeonDifficulty = true;
        this._dungeonDifficulty = value;
      }
    }

    public int DungeonRanking
    {
      get
      {
        return _dungeonRanking;
      }
      set
      {
        __isset.dungeonRanking = true;
        this._dungeonRanking = value;
      }
    }

    public long LastPveTime
    {
      get
      {
        return _lastPveTime;
      }
      set
      {
        __isset.lastPveTime = true;
        this._lastPveTime = value;
      }
    }

    public int Integration
    {
      get
      {
        return _integration;
      }
      set
      {
        __isset.integration = true;
        this._integration = value;
      }
    }

    public int Ranking
    {
      get
      {
        return _ranking;
      }
      set
      {
        __isset.ranking = true;
        this._ranking = value;
      }
    }

    public int RankState
    {
      get
      {
        return _rankState;
      }
      set
      {
        __isset.rankState = true;
        this._rankState = value;
      }
    }

    public int WorshipNum
    {
      get
      {
        return _worshipNum;
      }
      set
      {
        __isset.worshipNum = true;
        this._worshipNum = value;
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

    public List<com.model.thrift.game.DHero> PveBattleArray
    {
      get
      {
        return _pveBattleArray;
      }
      set
      {
        __isset.pveBattleArray = true;
        this._pveBattleArray = value;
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
              Name = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.I32) {
              Level = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.I32) {
              KingdomImage = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.String) {
              CurTitle = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == TType.List) {
              {
                SkillList = new List<string>();
                TList _list1 = iprot.ReadListBegin();
                for( int _i2 = 0; _i2 < _list1.Count; ++_i2)
                {
                  string _elem3;
                  _elem3 = iprot.ReadString();
                  SkillList.Add(_elem3);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 7:
            if (field.Type == TType.List) {
              {
                SkillAllList = new List<string>();
                TList _list4 = iprot.ReadListBegin();
                for( int _i5 = 0; _i5 < _list4.Count; ++_i5)
                {
                  string _elem6;
                  _elem6 = iprot.ReadString();
                  SkillAllList.Add(_elem6);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 8:
            if (field.Type == TType.List) {
              {
                EquipList = new List<com.model.thrift.game.DEquip>();
                TList _list7 = iprot.ReadListBegin();
                for( int _i8 = 0; _i8 < _list7.Count; ++_i8)
                {
                  com.model.thrift.game.DEquip _elem9;
                  _elem9 = new com.model.thrift.game.DEquip();
                  _elem9.Read(iprot);
                  EquipList.Add(_elem9);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 9:
            if (field.Type == TType.List) {
              {
                SeasonTeamList = new List<com.model.thrift.game.DHero>();
                TList _list10 = iprot.ReadListBegin();
                for( int _i11 = 0; _i11 < _list10.Count; ++_i11)
                {
                  com.model.thrift.game.DHero _elem12;
                  _elem12 = new com.model.thrift.game.DHero();
                  _elem12.Read(iprot);
                  SeasonTeamList.Add(_elem12);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 10:
            if (field.Type == TType.List) {
              {
                KingFightTeam = new List<string>();
                TList _list13 = iprot.ReadListBegin();
                for( int _i14 = 0; _i14 < _list13.Count; ++_i14)
                {
                  string _elem15;
                  _elem15 = iprot.ReadString();
                  KingFightTeam.Add(_elem15);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 11:
            if (field.Type == TType.List) {
              {
                KingBattleProperty = new List<double>();
                TList _list16 = iprot.ReadListBegin();
                for( int _i17 = 0; _i17 < _list16.Count; ++_i17)
                {
                  double _elem18;
                  _elem18 = iprot.ReadDouble();
                  KingBattleProperty.Add(_elem18);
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
                BuffList = new List<int>();
                TList _list19 = iprot.ReadListBegin();
                for( int _i20 = 0; _i20 < _list19.Count; ++_i20)
                {
                  int _elem21;
                  _elem21 = iprot.ReadI32();
                  BuffList.Add(_elem21);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 13:
            if (field.Type == TType.Map) {
              {
                FetterHave = new Dictionary<string, string>();
                TMap _map22 = iprot.ReadMapBegin();
                for( int _i23 = 0; _i23 < _map22.Count; ++_i23)
                {
                  string _key24;
                  string _val25;
                  _key24 = iprot.ReadString();
                  _val25 = iprot.ReadString();
                  FetterHave[_key24] = _val25;
                }
                iprot.ReadMapEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 14:
            if (field.Type == TType.Map) {
              {
                KingSuit = new Dictionary<string, string>();
                TMap _map26 = iprot.ReadMapBegin();
                for( int _i27 = 0; _i27 < _map26.Count; ++_i27)
                {
                  string _key28;
                  string _val29;
                  _key28 = iprot.ReadString();
                  _val29 = iprot.ReadString();
                  KingSuit[_key28] = _val29;
                }
                iprot.ReadMapEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 15:
            if (field.Type == TType.I32) {
              KingFighting = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 16:
            if (field.Type == TType.I32) {
              KingCompetitionNum = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 17:
            if (field.Type == TType.I64) {
              KingCompetitionTime = iprot.ReadI64();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 18:
            if (field.Type == TType.I32) {
              ChallengeNum = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 19:
            if (field.Type == TType.I32) {
              DungeonLayer = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 20:
            if (field.Type == TType.I32) {
              DungeonDifficulty = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 21:
            if (field.Type == TType.I32) {
              DungeonRanking = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 22:
            if (field.Type == TType.I64) {
              LastPveTime = iprot.ReadI64();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 23:
            if (field.Type == TType.I32) {
              Integration = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 24:
            if (field.Type == TType.I32) {
              Ranking = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 25:
            if (field.Type == TType.I32) {
              RankState = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 26:
            if (field.Type == TType.I32) {
              WorshipNum = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 27:
            if (field.Type == TType.I64) {
              Mark = iprot.ReadI64();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 28:
            if (field.Type == TType.List) {
              {
                PveBattleArray = new List<com.model.thrift.game.DHero>();
                TList _list = iprot.ReadListBegin();
                for( int _i = 0; _i < _list.Count; ++_i)
                {
                  com.model.thrift.game.DHero _elem;
                  _elem = new com.model.thrift.game.DHero();
                  _elem.Read(iprot);
                  PveBattleArray.Add(_elem);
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
      TStruct struc = new TStruct("DKingdom");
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
      if (Name != null && __isset.name) {
        field.Name = "name";
        field.Type = TType.String;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Name);
        oprot.WriteFieldEnd();
      }
      if (__isset.level) {
        field.Name = "level";
        field.Type = TType.I32;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Level);
        oprot.WriteFieldEnd();
      }
      if (__isset.kingdomImage) {
        field.Name = "kingdomImage";
        field.Type = TType.I32;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(KingdomImage);
        oprot.WriteFieldEnd();
      }
      if (CurTitle != null && __isset.curTitle) {
        field.Name = "curTitle";
        field.Type = TType.String;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(CurTitle);
        oprot.WriteFieldEnd();
      }
      if (SkillList != null && __isset.skillList) {
        field.Name = "skillList";
        field.Type = TType.List;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.String, SkillList.Count));
          foreach (string _iter30 in SkillList)
          {
            oprot.WriteString(_iter30);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (SkillAllList != null && __isset.skillAllList) {
        field.Name = "skillAllList";
        field.Type = TType.List;
        field.ID = 7;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.String, SkillAllList.Count));
          foreach (string _iter31 in SkillAllList)
          {
            oprot.WriteString(_iter31);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (EquipList != null && __isset.equipList) {
        field.Name = "equipList";
        field.Type = TType.List;
        field.ID = 8;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, EquipList.Count));
          foreach (com.model.thrift.game.DEquip _iter32 in EquipList)
          {
            _iter32.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (SeasonTeamList != null && __isset.seasonTeamList) {
        field.Name = "seasonTeamList";
        field.Type = TType.List;
        field.ID = 9;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, SeasonTeamList.Count));
          foreach (com.model.thrift.game.DHero _iter33 in SeasonTeamList)
          {
            _iter33.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (KingFightTeam != null && __isset.kingFightTeam) {
        field.Name = "kingFightTeam";
        field.Type = TType.List;
        field.ID = 10;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.String, KingFightTeam.Count));
          foreach (string _iter34 in KingFightTeam)
          {
            oprot.WriteString(_iter34);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (KingBattleProperty != null && __isset.kingBattleProperty) {
        field.Name = "kingBattleProperty";
        field.Type = TType.List;
        field.ID = 11;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Double, KingBattleProperty.Count));
          foreach (double _iter35 in KingBattleProperty)
          {
            oprot.WriteDouble(_iter35);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (BuffList != null && __isset.buffList) {
        field.Name = "buffList";
        field.Type = TType.List;
        field.ID = 12;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.I32, BuffList.Count));
          foreach (int _iter36 in BuffList)
          {
            oprot.WriteI32(_iter36);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (FetterHave != null && __isset.fetterHave) {
        field.Name = "fetterHave";
        field.Type = TType.Map;
        field.ID = 13;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteMapBegin(new TMap(TType.String, TType.String, FetterHave.Count));
          foreach (string _iter37 in FetterHave.Keys)
          {
            oprot.WriteString(_iter37);
            oprot.WriteString(FetterHave[_iter37]);
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (KingSuit != null && __isset.kingSuit) {
        field.Name = "kingSuit";
        field.Type = TType.Map;
        field.ID = 14;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteMapBegin(new TMap(TType.String, TType.String, KingSuit.Count));
          foreach (string _iter38 in KingSuit.Keys)
          {
            oprot.WriteString(_iter38);
            oprot.WriteString(KingSuit[_iter38]);
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (__isset.kingFighting) {
        field.Name = "kingFighting";
        field.Type = TType.I32;
        field.ID = 15;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(KingFighting);
        oprot.WriteFieldEnd();
      }
      if (__isset.kingCompetitionNum) {
        field.Name = "kingCompetitionNum";
        field.Type = TType.I32;
        field.ID = 16;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(KingCompetitionNum);
        oprot.WriteFieldEnd();
      }
      if (__isset.kingCompetitionTime) {
        field.Name = "kingCompetitionTime";
        field.Type = TType.I64;
        field.ID = 17;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(KingCompetitionTime);
        oprot.WriteFieldEnd();
      }
      if (__isset.challengeNum) {
        field.Name = "challengeNum";
        field.Type = TType.I32;
        field.ID = 18;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(ChallengeNum);
        oprot.WriteFieldEnd();
      }
      if (__isset.dungeonLayer) {
        field.Name = "dungeonLayer";
        field.Type = TType.I32;
        field.ID = 19;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(DungeonLayer);
        oprot.WriteFieldEnd();
      }
      if (__isset.dungeonDifficulty) {
        field.Name = "dungeonDifficulty";
        field.Type = TType.I32;
        field.ID = 20;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(DungeonDifficulty);
        oprot.WriteFieldEnd();
      }
      if (__isset.dungeonRanking) {
        field.Name = "dungeonRanking";
        field.Type = TType.I32;
        field.ID = 21;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(DungeonRanking);
        oprot.WriteFieldEnd();
      }
      if (__isset.lastPveTime) {
        field.Name = "lastPveTime";
        field.Type = TType.I64;
        field.ID = 22;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(LastPveTime);
        oprot.WriteFieldEnd();
      }
      if (__isset.integration) {
        field.Name = "integration";
        field.Type = TType.I32;
        field.ID = 23;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Integration);
        oprot.WriteFieldEnd();
      }
      if (__isset.ranking) {
        field.Name = "ranking";
        field.Type = TType.I32;
        field.ID = 24;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Ranking);
        oprot.WriteFieldEnd();
      }
      if (__isset.rankState) {
        field.Name = "rankState";
        field.Type = TType.I32;
        field.ID = 25;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(RankState);
        oprot.WriteFieldEnd();
      }
      if (__isset.worshipNum) {
        field.Name = "worshipNum";
        field.Type = TType.I32;
        field.ID = 26;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(WorshipNum);
        oprot.WriteFieldEnd();
      }
      if (__isset.mark) {
        field.Name = "mark";
        field.Type = TType.I64;
        field.ID = 27;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(Mark);
        oprot.WriteFieldEnd();
      }
      if (PveBattleArray != null && __isset.pveBattleArray) {
        field.Name = "pveBattleArray";
        field.Type = TType.List;
        field.ID = 28;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, PveBattleArray.Count));
          foreach (com.model.thrift.game.DHero _iter in PveBattleArray)
          {
            _iter.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      StringBuilder __sb = new StringBuilder("DKingdom(");
      __sb.Append("Id_I: ");
      __sb.Append(Id_I);
      __sb.Append(",Name: ");
      __sb.Append(Name);
      __sb.Append(",Level: ");
      __sb.Append(Level);
      __sb.Append(",KingdomImage: ");
      __sb.Append(KingdomImage);
      __sb.Append(",CurTitle: ");
      __sb.Append(CurTitle);
      __sb.Append(",SkillList: ");
      __sb.Append(SkillList);
      __sb.Append(",SkillAllList: ");
      __sb.Append(SkillAllList);
      __sb.Append(",EquipList: ");
      __sb.Append(EquipList);
      __sb.Append(",SeasonTeamList: ");
      __sb.Append(SeasonTeamList);
      __sb.Append(",KingFightTeam: ");
      __sb.Append(KingFightTeam);
      __sb.Append(",KingBattleProperty: ");
      __sb.Append(KingBattleProperty);
      __sb.Append(",BuffList: ");
      __sb.Append(BuffList);
      __sb.Append(",FetterHave: ");
      __sb.Append(FetterHave);
      __sb.Append(",KingSuit: ");
      __sb.Append(KingSuit);
      __sb.Append(",KingFighting: ");
      __sb.Append(KingFighting);
      __sb.Append(",KingCompetitionNum: ");
      __sb.Append(KingCompetitionNum);
      __sb.Append(",KingCompetitionTime: ");
      __sb.Append(KingCompetitionTime);
      __sb.Append(",ChallengeNum: ");
      __sb.Append(ChallengeNum);
      __sb.Append(",DungeonLayer: ");
      __sb.Append(DungeonLayer);
      __sb.Append(",DungeonDifficulty: ");
      __sb.Append(DungeonDifficulty);
      __sb.Append(",DungeonRanking: ");
      __sb.Append(DungeonRanking);
      __sb.Append(",LastPveTime: ");
      __sb.Append(LastPveTime);
      __sb.Append(",Integration: ");
      __sb.Append(Integration);
      __sb.Append(",Ranking: ");
      __sb.Append(Ranking);
      __sb.Append(",RankState: ");
      __sb.Append(RankState);
      __sb.Append(",WorshipNum: ");
      __sb.Append(WorshipNum);
      __sb.Append(",Mark: ");
      __sb.Append(Mark);
      __sb.Append(",PveBattleArray: ");
      __sb.Append(PveBattleArray);
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
