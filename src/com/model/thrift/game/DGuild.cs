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
  /// A guild: identity, level and experience, texts, members and applicants, technology levels, guardians, battle id and time-limited tasks.
  /// </summary>
  #if !SILVERLIGHT
  [Serializable]
  #endif
  public class DGuild : TBase
  {
    private string _id_I;
    private string _name_K;
    private string _icon;
    private int _lv;
    private double _exp;
    private string _announcement;
    private string _declaration;
    private string _masterName;
    private List<string> _memberList;
    private List<string> _applicantList;
    private int _maxMemberNum;
    private List<int> _skillLvList;
    private List<string> _logList;
    private string _curGuardianRefId;
    private int _curGuardianLv;
    private int _curGuardianOrderEtc;
    private Dictionary<string, string> _guardianList;
    private List<int> _cultivateConsume;
    private int _resurgenceNum;
    private string _guildBattleId_K;
    private List<string> _haveIconList;
    private int _ranking;
    private List<com.model.thrift.game.DTask> _timeLimitTaskList;
    private long _mark;

    public Isset __isset;
    #if !SILVERLIGHT
    [Serializable]
    #endif
    public struct Isset {
      public bool id_I;
      public bool name_K;
      public bool icon;
      public bool lv;
      public bool exp;
      public bool announcement;
      public bool declaration;
      public bool masterName;
      public bool memberList;
      public bool applicantList;
      public bool maxMemberNum;
      public bool skillLvList;
      public bool logList;
      public bool curGuardianRefId;
      public bool curGuardianLv;
      public bool curGuardianOrderEtc;
      public bool guardianList;
      public bool cultivateConsume;
      public bool resurgenceNum;
      public bool guildBattleId_K;
      public bool haveIconList;
      public bool ranking;
      public bool timeLimitTaskList;
      public bool mark;
    }

    public DGuild() {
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

    public string Name_K
    {
      get
      {
        return _name_K;
      }
      set
      {
        __isset.name_K = true;
        this._name_K = value;
      }
    }

    public string Icon
    {
      get
      {
        return _icon;
      }
      set
      {
        __isset.icon = true;
        this._icon = value;
      }
    }

    public int Lv
    {
      get
      {
        return _lv;
      }
      set
      {
        __isset.lv = true;
        this._lv = value;
      }
    }

    public double Exp
    {
      get
      {
        return _exp;
      }
      set
      {
        __isset.exp = true;
        this._exp = value;
      }
    }

    public string Announcement
    {
      get
      {
        return _announcement;
      }
      set
      {
        __isset.announcement = true;
        this._announcement = value;
      }
    }

    public string Declaration
    {
      get
      {
        return _declaration;
      }
      set
      {
        __isset.declaration = true;
        this._declaration = value;
      }
    }

    public string MasterName
    {
      get
      {
        return _masterName;
      }
      set
      {
        __isset.masterName = true;
        this._masterName = value;
      }
    }

    public List<string> MemberList
    {
      get
      {
        return _memberList;
      }
      set
      {
        __isset.memberList = true;
        this._memberList = value;
      }
    }

    public List<string> ApplicantList
    {
      get
      {
        return _applicantList;
      }
      set
      {
        __isset.applicantList = true;
        this._applicantList = value;
      }
    }

    public int MaxMemberNum
    {
      get
      {
        return _maxMemberNum;
      }
      set
      {
        __isset.maxMemberNum = true;
        this._maxMemberNum = value;
      }
    }

    public List<int> SkillLvList
    {
      get
      {
        return _skillLvList;
      }
      set
      {
        __isset.skillLvList = true;
        this._skillLvList = value;
      }
    }

    public List<string> LogList
    {
      get
      {
        return _logList;
      }
      set
      {
        __isset.logList = true;
        this._logList = value;
      }
    }

    public string CurGuardianRefId
    {
      get
      {
        return _curGuardianRefId;
      }
      set
      {
        __isset.curGuardianRefId = true;
        this._curGuardianRefId = value;
      }
    }

    public int CurGuardianLv
    {
      get
      {
        return _curGuardianLv;
      }
      set
      {
        __isset.curGuardianLv = true;
        this._curGuardianLv = value;
      }
    }

    public int CurGuardianOrderEtc
    {
      get
      {
        return _curGuardianOrderEtc;
      }
      set
      {
        __isset.curGuardianOrderEtc = true;
        this._curGuardianOrderEtc = value;
      }
    }

    public Dictionary<string, string> GuardianList
    {
      get
      {
        return _guardianList;
      }
      set
      {
        __isset.guardianList = true;
        this._guardianList = value;
      }
    }

    public List<int> CultivateConsume
    {
      get
      {
        return _cultivateConsume;
      }
      set
      {
        __isset.cultivateConsume = true;
        this._cultivateConsume = value;
      }
    }

    public int ResurgenceNum
    {
      get
      {
        return _resurgenceNum;
      }
      set
      {
        __isset.resurgenceNum = true;
        this._resurgenceNum = value;
      }
    }

    public string GuildBattleId_K
    {
      get
      {
        return _guildBattleId_K;
      }
      set
      {
        __isset.guildBattleId_K = true;
        this._guildBattleId_K = value;
      }
    }

    public List<string> HaveIconList
    {
      get
      {
        return _haveIconList;
      }
      set
      {
        __isset.haveIconList = true;
        this._haveIconList = value;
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

    public List<com.model.thrift.game.DTask> TimeLimitTaskList
    {
      get
      {
        return _timeLimitTaskList;
      }
      set
      {
        __isset.timeLimitTaskList = true;
        this._timeLimitTaskList = value;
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
              Name_K = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.String) {
              Icon = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.I32) {
              Lv = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.Double) {
              Exp = iprot.ReadDouble();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == TType.String) {
              Announcement = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 7:
            if (field.Type == TType.String) {
              Declaration = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 8:
            if (field.Type == TType.String) {
              MasterName = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 9:
            if (field.Type == TType.List) {
              {
                MemberList = new List<string>();
                TList _list1 = iprot.ReadListBegin();
                for( int _i2 = 0; _i2 < _list1.Count; ++_i2)
                {
                  string _elem3;
                  _elem3 = iprot.ReadString();
                  MemberList.Add(_elem3);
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
                ApplicantList = new List<string>();
                TList _list4 = iprot.ReadListBegin();
                for( int _i5 = 0; _i5 < _list4.Count; ++_i5)
                {
                  string _elem6;
                  _elem6 = iprot.ReadString();
                  ApplicantList.Add(_elem6);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 11:
            if (field.Type == TType.I32) {
              MaxMemberNum = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 12:
            if (field.Type == TType.List) {
              {
                SkillLvList = new List<int>();
                TList _list7 = iprot.ReadListBegin();
                for( int _i8 = 0; _i8 < _list7.Count; ++_i8)
                {
                  int _elem9;
                  _elem9 = iprot.ReadI32();
                  SkillLvList.Add(_elem9);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 13:
            if (field.Type == TType.List) {
              {
                LogList = new List<string>();
                TList _list10 = iprot.ReadListBegin();
                for( int _i11 = 0; _i11 < _list10.Count; ++_i11)
                {
                  string _elem12;
                  _elem12 = iprot.ReadString();
                  LogList.Add(_elem12);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 14:
            if (field.Type == TType.String) {
              CurGuardianRefId = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 15:
            if (field.Type == TType.I32) {
              CurGuardianLv = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 16:
            if (field.Type == TType.I32) {
              CurGuardianOrderEtc = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 17:
            if (field.Type == TType.Map) {
              {
                GuardianList = new Dictionary<string, string>();
                TMap _map13 = iprot.ReadMapBegin();
                for( int _i14 = 0; _i14 < _map13.Count; ++_i14)
                {
                  string _key15;
                  string _val16;
                  _key15 = iprot.ReadString();
                  _val16 = iprot.ReadString();
                  GuardianList[_key15] = _val16;
                }
                iprot.ReadMapEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 18:
            if (field.Type == TType.List) {
              {
                CultivateConsume = new List<int>();
                TList _list17 = iprot.ReadListBegin();
                for( int _i18 = 0; _i18 < _list17.Count; ++_i18)
                {
                  int _elem19;
                  _elem19 = iprot.ReadI32();
                  CultivateConsume.Add(_elem19);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 19:
            if (field.Type == TType.I32) {
              ResurgenceNum = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 20:
            if (field.Type == TType.String) {
              GuildBattleId_K = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 21:
            if (field.Type == TType.List) {
              {
                HaveIconList = new List<string>();
                TList _list20 = iprot.ReadListBegin();
                for( int _i21 = 0; _i21 < _list20.Count; ++_i21)
                {
                  string _elem22;
                  _elem22 = iprot.ReadString();
                  HaveIconList.Add(_elem22);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 22:
            if (field.Type == TType.I32) {
              Ranking = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 23:
            if (field.Type == TType.List) {
              {
                TimeLimitTaskList = new List<com.model.thrift.game.DTask>();
                TList _list23 = iprot.ReadListBegin();
                for( int _i24 = 0; _i24 < _list23.Count; ++_i24)
                {
                  com.model.thrift.game.DTask _elem25;
                  _elem25 = new com.model.thrift.game.DTask();
                  _elem25.Read(iprot);
                  TimeLimitTaskList.Add(_elem25);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 24:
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
      TStruct struc = new TStruct("DGuild");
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
      if (Name_K != null && __isset.name_K) {
        field.Name = "name_K";
        field.Type = TType.String;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Name_K);
        oprot.WriteFieldEnd();
      }
      if (Icon != null && __isset.icon) {
        field.Name = "icon";
        field.Type = TType.String;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Icon);
        oprot.WriteFieldEnd();
      }
      if (__isset.lv) {
        field.Name = "lv";
        field.Type = TType.I32;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Lv);
        oprot.WriteFieldEnd();
      }
      if (__isset.exp) {
        field.Name = "exp";
        field.Type = TType.Double;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteDouble(Exp);
        oprot.WriteFieldEnd();
      }
      if (Announcement != null && __isset.announcement) {
        field.Name = "announcement";
        field.Type = TType.String;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Announcement);
        oprot.WriteFieldEnd();
      }
      if (Declaration != null && __isset.declaration) {
        field.Name = "declaration";
        field.Type = TType.String;
        field.ID = 7;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Declaration);
        oprot.WriteFieldEnd();
      }
      if (MasterName != null && __isset.masterName) {
        field.Name = "masterName";
        field.Type = TType.String;
        field.ID = 8;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(MasterName);
        oprot.WriteFieldEnd();
      }
      if (MemberList != null && __isset.memberList) {
        field.Name = "memberList";
        field.Type = TType.List;
        field.ID = 9;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.String, MemberList.Count));
          foreach (string _iter26 in MemberList)
          {
            oprot.WriteString(_iter26);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (ApplicantList != null && __isset.applicantList) {
        field.Name = "applicantList";
        field.Type = TType.List;
        field.ID = 10;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.String, ApplicantList.Count));
          foreach (string _iter27 in ApplicantList)
          {
            oprot.WriteString(_iter27);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (__isset.maxMemberNum) {
        field.Name = "maxMemberNum";
        field.Type = TType.I32;
        field.ID = 11;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(MaxMemberNum);
        oprot.WriteFieldEnd();
      }
      if (SkillLvList != null && __isset.skillLvList) {
        field.Name = "skillLvList";
        field.Type = TType.List;
        field.ID = 12;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.I32, SkillLvList.Count));
          foreach (int _iter28 in SkillLvList)
          {
            oprot.WriteI32(_iter28);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (LogList != null && __isset.logList) {
        field.Name = "logList";
        field.Type = TType.List;
        field.ID = 13;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.String, LogList.Count));
          foreach (string _iter29 in LogList)
          {
            oprot.WriteString(_iter29);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (CurGuardianRefId != null && __isset.curGuardianRefId) {
        field.Name = "curGuardianRefId";
        field.Type = TType.String;
        field.ID = 14;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(CurGuardianRefId);
        oprot.WriteFieldEnd();
      }
      if (__isset.curGuardianLv) {
        field.Name = "curGuardianLv";
        field.Type = TType.I32;
        field.ID = 15;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(CurGuardianLv);
        oprot.WriteFieldEnd();
      }
      if (__isset.curGuardianOrderEtc) {
        field.Name = "curGuardianOrderEtc";
        field.Type = TType.I32;
        field.ID = 16;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(CurGuardianOrderEtc);
        oprot.WriteFieldEnd();
      }
      if (GuardianList != null && __isset.guardianList) {
        field.Name = "guardianList";
        field.Type = TType.Map;
        field.ID = 17;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteMapBegin(new TMap(TType.String, TType.String, GuardianList.Count));
          foreach (string _iter30 in GuardianList.Keys)
          {
            oprot.WriteString(_iter30);
            oprot.WriteString(GuardianList[_iter30]);
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (CultivateConsume != null && __isset.cultivateConsume) {
        field.Name = "cultivateConsume";
        field.Type = TType.List;
        field.ID = 18;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.I32, CultivateConsume.Count));
          foreach (int _iter31 in CultivateConsume)
          {
            oprot.WriteI32(_iter31);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (__isset.resurgenceNum) {
        field.Name = "resurgenceNum";
        field.Type = TType.I32;
        field.ID = 19;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(ResurgenceNum);
        oprot.WriteFieldEnd();
      }
      if (GuildBattleId_K != null && __isset.guildBattleId_K) {
        field.Name = "guildBattleId_K";
        field.Type = TType.String;
        field.ID = 20;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(GuildBattleId_K);
        oprot.WriteFieldEnd();
      }
      if (HaveIconList != null && __isset.haveIconList) {
        field.Name = "haveIconList";
        field.Type = TType.List;
        field.ID = 21;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.String, HaveIconList.Count));
          foreach (string _iter32 in HaveIconList)
          {
            oprot.WriteString(_iter32);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (__isset.ranking) {
        field.Name = "ranking";
        field.Type = TType.I32;
        field.ID = 22;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Ranking);
        oprot.WriteFieldEnd();
      }
      if (TimeLimitTaskList != null && __isset.timeLimitTaskList) {
        field.Name = "timeLimitTaskList";
        field.Type = TType.List;
        field.ID = 23;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, TimeLimitTaskList.Count));
          foreach (com.model.thrift.game.DTask _iter33 in TimeLimitTaskList)
          {
            _iter33.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (__isset.mark) {
        field.Name = "mark";
        field.Type = TType.I64;
        field.ID = 24;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(Mark);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      StringBuilder __sb = new StringBuilder("DGuild(");
      __sb.Append("Id_I: ");
      __sb.Append(Id_I);
      __sb.Append(",Name_K: ");
      __sb.Append(Name_K);
      __sb.Append(",Icon: ");
      __sb.Append(Icon);
      __sb.Append(",Lv: ");
      __sb.Append(Lv);
      __sb.Append(",Exp: ");
      __sb.Append(Exp);
      __sb.Append(",Announcement: ");
      __sb.Append(Announcement);
      __sb.Append(",Declaration: ");
      __sb.Append(Declaration);
      __sb.Append(",MasterName: ");
      __sb.Append(MasterName);
      __sb.Append(",MemberList: ");
      __sb.Append(MemberList);
      __sb.Append(",ApplicantList: ");
      __sb.Append(ApplicantList);
      __sb.Append(",MaxMemberNum: ");
      __sb.Append(MaxMemberNum);
      __sb.Append(",SkillLvList: ");
      __sb.Append(SkillLvList);
      __sb.Append(",LogList: ");
      __sb.Append(LogList);
      __sb.Append(",CurGuardianRefId: ");
      __sb.Append(CurGuardianRefId);
      __sb.Append(",CurGuardianLv: ");
      __sb.Append(CurGuardianLv);
      __sb.Append(",CurGuardianOrderEtc: ");
      __sb.Append(CurGuardianOrderEtc);
      __sb.Append(",GuardianList: ");
      __sb.Append(GuardianList);
      __sb.Append(",CultivateConsume: ");
      __sb.Append(CultivateConsume);
      __sb.Append(",ResurgenceNum: ");
      __sb.Append(ResurgenceNum);
      __sb.Append(",GuildBattleId_K: ");
      __sb.Append(GuildBattleId_K);
      __sb.Append(",HaveIconList: ");
      __sb.Append(HaveIconList);
      __sb.Append(",Ranking: ");
      __sb.Append(Ranking);
      __sb.Append(",TimeLimitTaskList: ");
      __sb.Append(TimeLimitTaskList);
      __sb.Append(",Mark: ");
      __sb.Append(Mark);
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
