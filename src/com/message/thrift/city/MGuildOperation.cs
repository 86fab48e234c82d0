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
  /// Operation codes of MGuildOperation.OpType; each value must stay equal to the server's.
  /// </summary>
  public static class MGuildOperationConstants {
    public static int GET_INFO = 1;
    public static int CREATE_GUILD = 2;
    public static int OPEN_GUILD = 3;
    public static int FIND_GUILD = 4;
    public static int RAND_GUILD = 5;
    public static int APPLY_JOIN = 6;
    public static int ACCEPT_APPLY = 7;
    public static int REFUSE_APPLY = 8;
    public static int GET_APPLICANT_LIST = 9;
    public static int QUIT_GUILD = 10;
    public static int DELETE_MEMBER = 11;
    public static int CHANGE_RANK = 12;
    public static int TRANS_MASTER = 13;
    public static int APPLAY_MASTER = 14;
    public static int CHANGE_NAME = 15;
    public static int SET_ANNOUNCEMENT = 16;
    public static int SET_GUILD = 17;
    public static int SIGN_IN = 18;
    public static int UP_TECHNOLOGY = 19;
    public static int UPDATE_GUILD = 20;
    public static int OPEN_TASK_UI = 21;
    public static int GET_TASK = 22;
    public static int GIVE_UP_TASK = 23;
    public static int COMPELITE_TASK = 24;
  }
  /// <summary>
  /// A guild operation: its info, name, announcement, members, applicants, tasks, technology and
  /// icon, and the guild, member, player and award data the reply brings.
  /// </summary>
  #if !SILVERLIGHT
  [Serializable]
  #endif
  public class MGuildOperation : TBase
  {
    private int _opType;
    private string _guildId;
    private string _guildName;
    private int _announcementType;
    private string _announcement;
    private com.model.thrift.game.DGuild _guild;
    private List<com.model.thrift.game.DGuild> _guildList;
    private List<com.model.thrift.game.DGuildMember> _memberList;
    private List<com.model.thrift.game.DGuildMember> _applicantList;
    private com.model.thrift.game.DGuardian _resGuardian;
    private List<com.model.thrift.game.DProp> _resPropList;
    private string _playerId;
    private string _memberId;
    private string _taskId;
    private int _rank;
    private string _mailContent;
    private string _icon;
    private int _skillType;
    private int _upSkillType;
    private int _clientGuildSkillLv;
    private int _haveSkillUp;
    private com.model.thrift.game.DGuildMember _resMember;
    private com.model.thrift.game.DPlayerProfile _rePlayer;
    private com.model.thrift.game.DGuildBattle _resGuildBattle;
    private List<com.model.thrift.game.DKingdom> _resKingdomList;
    private com.fennodex.framework.message.common.AwardWrapper _award;
    private com.fennodex.framework.message.common.AwardWrapper _consume;
    private Dictionary<string, byte[]> _extension;

    public Isset __isset;
    #if !SILVERLIGHT
    [Serializable]
    #endif
    public struct Isset {
      public bool opType;
      public bool guildId;
      public bool guildName;
      public bool announcementType;
      public bool announcement;
      public bool guild;
      public bool guildList;
      public bool memberList;
      public bool applicantList;
      public bool resGuardian;
      public bool resPropList;
      public bool playerId;
      public bool memberId;
      public bool taskId;
      public bool rank;
      public bool mailContent;
      public bool icon;
      public bool skillType;
      public bool upSkillType;
      public bool clientGuildSkillLv;
      public bool haveSkillUp;
      public bool resMember;
      public bool rePlayer;
      public bool resGuildBattle;
      public bool resKingdomList;
      public bool award;
      public bool consume;
      public bool extension;
    }

    public MGuildOperation() {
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

    public string GuildId
    {
      get
      {
        return _guildId;
      }
      set
      {
        __isset.guildId = true;
        this._guildId = value;
      }
    }

    public string GuildName
    {
      get
      {
        return _guildName;
      }
      set
      {
        __isset.guildName = true;
        this._guildName = value;
      }
    }

    public int AnnouncementType
    {
      get
      {
        return _announcementType;
      }
      set
      {
        __isset.announcementType = true;
        this._announcementType = value;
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

    public com.model.thrift.game.DGuild Guild
    {
      get
      {
        return _guild;
      }
      set
      {
        __isset.guild = true;
        this._guild = value;
      }
    }

    public List<com.model.thrift.game.DGuild> GuildList
    {
      get
      {
        return _guildList;
      }
      set
      {
        __isset.guildList = true;
        this._guildList = value;
      }
    }

    public List<com.model.thrift.game.DGuildMember> MemberList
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

    public List<com.model.thrift.game.DGuildMember> ApplicantList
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

    public com.model.thrift.game.DGuardian ResGuardian
    {
      get
      {
        return _resGuardian;
      }
      set
      {
        __isset.resGuardian = true;
        this._resGuardian = value;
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

    public string PlayerId
    {
      get
      {
        return _playerId;
      }
      set
      {
        __isset.playerId = true;
        this._playerId = value;
      }
    }

    public string MemberId
    {
      get
      {
        return _memberId;
      }
      set
      {
        __isset.memberId = true;
        this._memberId = value;
      }
    }

    public string TaskId
    {
      get
      {
        return _taskId;
      }
      set
      {
        __isset.taskId = true;
        this._taskId = value;
      }
    }

    public int Rank
    {
      get
      {
        return _rank;
      }
      set
      {
        __isset.rank = true;
        this._rank = value;
      }
    }

    public string MailContent
    {
      get
      {
        return _mailContent;
      }
      set
      {
        __isset.mailContent = true;
        this._mailContent = value;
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

    public int SkillType
    {
      get
      {
        return _skillType;
      }
      set
      {
        __isset.skillType = true;
        this._skillType = value;
      }
    }

    public int UpSkillType
    {
      get
      {
        return _upSkillType;
      }
      set
      {
        __isset.upSkillType = true;
        this._upSkillType = value;
      }
    }

    public int ClientGuildSkillLv
    {
      get
      {
        return _clientGuildSkillLv;
      }
      set
      {
        __isset.clientGuildSkillLv = true;
        this._clientGuildSkillLv = value;
      }
    }

    public int HaveSkillUp
    {
      get
      {
        return _haveSkillUp;
      }
      set
      {
        __isset.haveSkillUp = true;
        this._haveSkillUp = value;
      }
    }

    public com.model.thrift.game.DGuildMember ResMember
    {
      get
      {
        return _resMember;
      }
      set
      {
        __isset.resMember = true;
        this._resMember = value;
      }
    }

    public com.model.thrift.game.DPlayerProfile RePlayer
    {
      get
      {
        return _rePlayer;
      }
      set
      {
        __isset.rePlayer = true;
        this._rePlayer = value;
      }
    }

    public com.model.thrift.game.DGuildBattle ResGuildBattle
    {
      get
      {
        return _resGuildBattle;
      }
      set
      {
        __isset.resGuildBattle = true;
        this._resGuildBattle = value;
      }
    }

    public List<com.model.thrift.game.DKingdom> ResKingdomList
    {
      get
      {
        return _resKingdomList;
      }
      set
      {
        __isset.resKingdomList = true;
        this._resKingdomList = value;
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

    public com.fennodex.framework.message.common.AwardWrapper Consume
    {
      get
      {
        return _consume;
      }
      set
      {
        __isset.consume = true;
        this._consume = value;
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
              GuildId = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.String) {
              GuildName = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.I32) {
              AnnouncementType = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.String) {
              Announcement = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == TType.Struct) {
              Guild = new com.model.thrift.game.DGuild();
              Guild.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 7:
            if (field.Type == TType.List) {
              {
                GuildList = new List<com.model.thrift.game.DGuild>();
                TList _list1 = iprot.ReadListBegin();
                for( int _i2 = 0; _i2 < _list1.Count; ++_i2)
                {
                  com.model.thrift.game.DGuild _elem3;
                  _elem3 = new com.model.thrift.game.DGuild();
                  _elem3.Read(iprot);
                  GuildList.Add(_elem3);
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
                MemberList = new List<com.model.thrift.game.DGuildMember>();
                TList _list4 = iprot.ReadListBegin();
                for( int _i5 = 0; _i5 < _list4.Count; ++_i5)
                {
                  com.model.thrift.game.DGuildMember _elem6;
                  _elem6 = new com.model.thrift.game.DGuildMember();
                  _elem6.Read(iprot);
                  MemberList.Add(_elem6);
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
                ApplicantList = new List<com.model.thrift.game.DGuildMember>();
                TList _list7 = iprot.ReadListBegin();
                for( int _i8 = 0; _i8 < _list7.Count; ++_i8)
                {
                  com.model.thrift.game.DGuildMember _elem9;
                  _elem9 = new com.model.thrift.game.DGuildMember();
                  _elem9.Read(iprot);
                  ApplicantList.Add(_elem9);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 15:
            if (field.Type == TType.Struct) {
              ResGuardian = new com.model.thrift.game.DGuardian();
              ResGuardian.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 18:
            if (field.Type == TType.List) {
              {
                ResPropList = new List<com.model.thrift.game.DProp>();
                TList _list19 = iprot.ReadListBegin();
                for( int _i20 = 0; _i20 < _list19.Count; ++_i20)
                {
                  com.model.thrift.game.DProp _elem21;
                  _elem21 = new com.model.thrift.game.DProp();
                  _elem21.Read(iprot);
                  ResPropList.Add(_elem21);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 19:
            if (field.Type == TType.String) {
              PlayerId = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 20:
            if (field.Type == TType.String) {
              MemberId = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 21:
            if (field.Type == TType.String) {
              TaskId = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 22:
            if (field.Type == TType.I32) {
              Rank = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 23:
            if (field.Type == TType.String) {
              MailContent = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 24:
            if (field.Type == TType.String) {
              Icon = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 25:
            if (field.Type == TType.I32) {
              SkillType = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 26:
            if (field.Type == TType.I32) {
              UpSkillType = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 27:
            if (field.Type == TType.I32) {
              ClientGuildSkillLv = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 28:
            if (field.Type == TType.I32) {
              HaveSkillUp = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 29:
            if (field.Type == TType.Struct) {
              ResMember = new com.model.thrift.game.DGuildMember();
              ResMember.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 30:
            if (field.Type == TType.Struct) {
              RePlayer = new com.model.thrift.game.DPlayerProfile();
              RePlayer.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 31:
            if (field.Type == TType.Struct) {
              ResGuildBattle = new com.model.thrift.game.DGuildBattle();
              ResGuildBattle.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 32:
            if (field.Type == TType.List) {
              {
                ResKingdomList = new List<com.model.thrift.game.DKingdom>();
                TList _list22 = iprot.ReadListBegin();
                for( int _i23 = 0; _i23 < _list22.Count; ++_i23)
                {
                  com.model.thrift.game.DKingdom _elem24;
                  _elem24 = new com.model.thrift.game.DKingdom();
                  _elem24.Read(iprot);
                  ResKingdomList.Add(_elem24);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 33:
            if (field.Type == TType.Struct) {
              Award = new com.fennodex.framework.message.common.AwardWrapper();
              Award.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 34:
            if (field.Type == TType.Struct) {
              Consume = new com.fennodex.framework.message.common.AwardWrapper();
              Consume.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 1000:
            if (field.Type == TType.Map) {
              {
                Extension = new Dictionary<string, byte[]>();
                TMap _map25 = iprot.ReadMapBegin();
                for( int _i26 = 0; _i26 < _map25.Count; ++_i26)
                {
                  string _key27;
                  byte[] _val28;
                  _key27 = iprot.ReadString();
                  _val28 = iprot.ReadBinary();
                  Extension[_key27] = _val28;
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
      TStruct struc = new TStruct("MGuildOperation");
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
      if (GuildId != null && __isset.guildId) {
        field.Name = "guildId";
        field.Type = TType.String;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(GuildId);
        oprot.WriteFieldEnd();
      }
      if (GuildName != null && __isset.guildName) {
        field.Name = "guildName";
        field.Type = TType.String;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(GuildName);
        oprot.WriteFieldEnd();
      }
      if (__isset.announcementType) {
        field.Name = "announcementType";
        field.Type = TType.I32;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(AnnouncementType);
        oprot.WriteFieldEnd();
      }
      if (Announcement != null && __isset.announcement) {
        field.Name = "announcement";
        field.Type = TType.String;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Announcement);
        oprot.WriteFieldEnd();
      }
      if (Guild != null && __isset.guild) {
        field.Name = "guild";
        field.Type = TType.Struct;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        Guild.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (GuildList != null && __isset.guildList) {
        field.Name = "guildList";
        field.Type = TType.List;
        field.ID = 7;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, GuildList.Count));
          foreach (com.model.thrift.game.DGuild _iter29 in GuildList)
          {
            _iter29.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (MemberList != null && __isset.memberList) {
        field.Name = "memberList";
        field.Type = TType.List;
        field.ID = 8;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, MemberList.Count));
          foreach (com.model.thrift.game.DGuildMember _iter30 in MemberList)
          {
            _iter30.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (ApplicantList != null && __isset.applicantList) {
        field.Name = "applicantList";
        field.Type = TType.List;
        field.ID = 9;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, ApplicantList.Count));
          foreach (com.model.thrift.game.DGuildMember _iter31 in ApplicantList)
          {
            _iter31.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (ResGuardian != null && __isset.resGuardian) {
        field.Name = "resGuardian";
        field.Type = TType.Struct;
        field.ID = 15;
        oprot.WriteFieldBegin(field);
        ResGuardian.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (ResPropList != null && __isset.resPropList) {
        field.Name = "resPropList";
        field.Type = TType.List;
        field.ID = 18;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, ResPropList.Count));
          foreach (com.model.thrift.game.DProp _iter35 in ResPropList)
          {
            _iter35.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (PlayerId != null && __isset.playerId) {
        field.Name = "playerId";
        field.Type = TType.String;
        field.ID = 19;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(PlayerId);
        oprot.WriteFieldEnd();
      }
      if (MemberId != null && __isset.memberId) {
        field.Name = "memberId";
        field.Type = TType.String;
        field.ID = 20;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(MemberId);
        oprot.WriteFieldEnd();
      }
      if (TaskId != null && __isset.taskId) {
        field.Name = "taskId";
        field.Type = TType.String;
        field.ID = 21;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(TaskId);
        oprot.WriteFieldEnd();
      }
      if (__isset.rank) {
        field.Name = "rank";
        field.Type = TType.I32;
        field.ID = 22;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Rank);
        oprot.WriteFieldEnd();
      }
      if (MailContent != null && __isset.mailContent) {
        field.Name = "mailContent";
        field.Type = TType.String;
        field.ID = 23;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(MailContent);
        oprot.WriteFieldEnd();
      }
      if (Icon != null && __isset.icon) {
        field.Name = "icon";
        field.Type = TType.String;
        field.ID = 24;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Icon);
        oprot.WriteFieldEnd();
      }
      if (__isset.skillType) {
        field.Name = "skillType";
        field.Type = TType.I32;
        field.ID = 25;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(SkillType);
        oprot.WriteFieldEnd();
      }
      if (__isset.upSkillType) {
        field.Name = "upSkillType";
        field.Type = TType.I32;
        field.ID = 26;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(UpSkillType);
        oprot.WriteFieldEnd();
      }
      if (__isset.clientGuildSkillLv) {
        field.Name = "clientGuildSkillLv";
        field.Type = TType.I32;
        field.ID = 27;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(ClientGuildSkillLv);
        oprot.WriteFieldEnd();
      }
      if (__isset.haveSkillUp) {
        field.Name = "haveSkillUp";
        field.Type = TType.I32;
        field.ID = 28;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(HaveSkillUp);
        oprot.WriteFieldEnd();
      }
      if (ResMember != null && __isset.resMember) {
        field.Name = "resMember";
        field.Type = TType.Struct;
        field.ID = 29;
        oprot.WriteFieldBegin(field);
        ResMember.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (RePlayer != null && __isset.rePlayer) {
        field.Name = "rePlayer";
        field.Type = TType.Struct;
        field.ID = 30;
        oprot.WriteFieldBegin(field);
        RePlayer.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (ResGuildBattle != null && __isset.resGuildBattle) {
        field.Name = "resGuildBattle";
        field.Type = TType.Struct;
        field.ID = 31;
        oprot.WriteFieldBegin(field);
        ResGuildBattle.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (ResKingdomList != null && __isset.resKingdomList) {
        field.Name = "resKingdomList";
        field.Type = TType.List;
        field.ID = 32;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, ResKingdomList.Count));
          foreach (com.model.thrift.game.DKingdom _iter36 in ResKingdomList)
          {
            _iter36.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (Award != null && __isset.award) {
        field.Name = "award";
        field.Type = TType.Struct;
        field.ID = 33;
        oprot.WriteFieldBegin(field);
        Award.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (Consume != null && __isset.consume) {
        field.Name = "consume";
        field.Type = TType.Struct;
        field.ID = 34;
        oprot.WriteFieldBegin(field);
        Consume.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (Extension != null && __isset.extension) {
        field.Name = "extension";
        field.Type = TType.Map;
        field.ID = 1000;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteMapBegin(new TMap(TType.String, TType.String, Extension.Count));
          foreach (string _iter37 in Extension.Keys)
          {
            oprot.WriteString(_iter37);
            oprot.WriteBinary(Extension[_iter37]);
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      StringBuilder __sb = new StringBuilder("MGuildOperation(");
      __sb.Append("OpType: ");
      __sb.Append(OpType);
      __sb.Append(",GuildId: ");
      __sb.Append(GuildId);
      __sb.Append(",GuildName: ");
      __sb.Append(GuildName);
      __sb.Append(",AnnouncementType: ");
      __sb.Append(AnnouncementType);
      __sb.Append(",Announcement: ");
      __sb.Append(Announcement);
      __sb.Append(",Guild: ");
      __sb.Append((Guild == null) ? "<null>" : Guild.ToString());
      __sb.Append(",GuildList: ");
      __sb.Append(GuildList);
      __sb.Append(",MemberList: ");
      __sb.Append(MemberList);
      __sb.Append(",ApplicantList: ");
      __sb.Append(ApplicantList);
      __sb.Append(",ResGuardian: ");
      __sb.Append((ResGuardian == null) ? "<null>" : ResGuardian.ToString());
      __sb.Append(",ResPropList: ");
      __sb.Append(ResPropList);
      __sb.Append(",PlayerId: ");
      __sb.Append(PlayerId);
      __sb.Append(",MemberId: ");
      __sb.Append(MemberId);
      __sb.Append(",TaskId: ");
      __sb.Append(TaskId);
      __sb.Append(",Rank: ");
      __sb.Append(Rank);
      __sb.Append(",MailContent: ");
      __sb.Append(MailContent);
      __sb.Append(",Icon: ");
      __sb.Append(Icon);
      __sb.Append(",SkillType: ");
      __sb.Append(SkillType);
      __sb.Append(",UpSkillType: ");
      __sb.Append(UpSkillType);
      __sb.Append(",ClientGuildSkillLv: ");
      __sb.Append(ClientGuildSkillLv);
      __sb.Append(",HaveSkillUp: ");
      __sb.Append(HaveSkillUp);
      __sb.Append(",ResMember: ");
      __sb.Append((ResMember == null) ? "<null>" : ResMember.ToString());
      __sb.Append(",RePlayer: ");
      __sb.Append((RePlayer == null) ? "<null>" : RePlayer.ToString());
      __sb.Append(",ResGuildBattle: ");
      __sb.Append((ResGuildBattle == null) ? "<null>" : ResGuildBattle.ToString());
      __sb.Append(",ResKingdomList: ");
      __sb.Append(ResKingdomList);
      __sb.Append(",Award: ");
      __sb.Append((Award == null) ? "<null>" : Award.ToString());
      __sb.Append(",Consume: ");
      __sb.Append((Consume == null) ? "<null>" : Consume.ToString());
      __sb.Append(",Extension: ");
      __sb.Append(Extension);
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
