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
  /// A guild operation: its info, name, announcement, members and the guild data the reply brings.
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
    private com.model.thrift.game.DGuildBattle _guildBattle;
    private List<com.model.thrift.game.DGuardian> _guardianList;
    private com.model.thrift.game.DGuild _resGuild;
    private com.model.thrift.game.DGuild _resEnemyGuild;
    private com.model.thrift.game.DGuildMember _resGuildMember;
    private com.model.thrift.game.DGuardian _resGuardian;
    private List<com.model.thrift.game.DGuardian> _resGuardianList;
    private List<com.model.thrift.game.DGuildBattleStrongPoint> _resGuildBattleStrongPointList;
    private List<com.model.thrift.game.DProp> _resPropList;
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
      public bool guildBattle;
      public bool guardianList;
      public bool resGuild;
      public bool resEnemyGuild;
      public bool resGuildMember;
      public bool resGuardian;
      public bool resGuardianList;
      public bool resGuildBattleStrongPointList;
      public bool resPropList;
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

    public com.model.thrift.game.DGuildBattle GuildBattle
    {
      get
      {
        return _guildBattle;
      }
      set
      {
        __isset.guildBattle = true;
        this._guildBattle = value;
      }
    }

    public List<com.model.thrift.game.DGuardian> GuardianList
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

    public com.model.thrift.game.DGuild ResGuild
    {
      get
      {
        return _resGuild;
      }
      set
      {
        __isset.resGuild = true;
        this._resGuild = value;
      }
    }

    public com.model.thrift.game.DGuild ResEnemyGuild
    {
      get
      {
        return _resEnemyGuild;
      }
      set
      {
        __isset.resEnemyGuild = true;
        this._resEnemyGuild = value;
      }
    }

    public com.model.thrift.game.DGuildMember ResGuildMember
    {
      get
      {
        return _resGuildMember;
      }
      set
      {
        __isset.resGuildMember = true;
        this._resGuildMember = value;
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

    public List<com.model.thrift.game.DGuardian> ResGuardianList
    {
      get
      {
        return _resGuardianList;
      }
      set
      {
        __isset.resGuardianList = true;
        this._resGuardianList = value;
      }
    }

    public List<com.model.thrift.game.DGuildBattleStrongPoint> ResGuildBattleStrongPointList
    {
      get
      {
        return _resGuildBattleStrongPointList;
      }
      set
      {
        __isset.resGuildBattleStrongPointList = true;
        this._resGuildBattleStrongPointList = value;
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
          case 10:
            if (field.Type == TType.Struct) {
              GuildBattle = new com.model.thrift.game.DGuildBattle();
              GuildBattle.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 11:
            if (field.Type == TType.List) {
              {
                GuardianList = new List<com.model.thrift.game.DGuardian>();
                TList _list10 = iprot.ReadListBegin();
                for( int _i11 = 0; _i11 < _list10.Count; ++_i11)
                {
                  com.model.thrift.game.DGuardian _elem12;
                  _elem12 = new com.model.thrift.game.DGuardian();
                  _elem12.Read(iprot);
                  GuardianList.Add(_elem12);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 12:
            if (field.Type == TType.Struct) {
              ResGuild = new com.model.thrift.game.DGuild();
              ResGuild.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 13:
            if (field.Type == TType.Struct) {
              ResEnemyGuild = new com.model.thrift.game.DGuild();
              ResEnemyGuild.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 14:
            if (field.Type == TType.Struct) {
              ResGuildMember = new com.model.thrift.game.DGuildMember();
              ResGuildMember.Read(iprot);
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
          case 16:
            if (field.Type == TType.List) {
              {
                ResGuardianList = new List<com.model.thrift.game.DGuardian>();
                TList _list13 = iprot.ReadListBegin();
                for( int _i14 = 0; _i14 < _list13.Count; ++_i14)
                {
                  com.model.thrift.game.DGuardian _elem15;
                  _elem15 = new com.model.thrift.game.DGuardian();
                  _elem15.Read(iprot);
                  ResGuardianList.Add(_elem15);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 17:
            if (field.Type == TType.List) {
              {
                ResGuildBattleStrongPointList = new List<com.model.thrift.game.DGuildBattleStrongPoint>();
                TList _list16 = iprot.ReadListBegin();
                for( int _i17 = 0; _i17 < _list16.Count; ++_i17)
                {
                  com.model.thrift.game.DGuildBattleStrongPoint _elem18;
                  _elem18 = new com.model.thrift.game.DGuildBattleStrongPoint();
                  _elem18.Read(iprot);
                  ResGuildBattleStrongPointList.Add(_elem18);
                }
                iprot.ReadListEnd();
              }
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
          case 1000:
            if (field.Type == TType.Map) {
              {
                Extension = new Dictionary<string, byte[]>();
                TMap _map22 = iprot.ReadMapBegin();
                for( int _i23 = 0; _i23 < _map22.Count; ++_i23)
                {
                  string _key24;
                  byte[] _val25;
                  _key24 = iprot.ReadString();
                  _val25 = iprot.ReadBinary();
                  Extension[_key24] = _val25;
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
          foreach (com.model.thrift.game.DGuild _iter26 in GuildList)
          {
            _iter26.Write(oprot);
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
          foreach (com.model.thrift.game.DGuildMember _iter27 in MemberList)
          {
            _iter27.Write(oprot);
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
          foreach (com.model.thrift.game.DGuildMember _iter28 in ApplicantList)
          {
            _iter28.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (GuildBattle != null && __isset.guildBattle) {
        field.Name = "guildBattle";
        field.Type = TType.Struct;
        field.ID = 10;
        oprot.WriteFieldBegin(field);
        GuildBattle.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (GuardianList != null && __isset.guardianList) {
        field.Name = "guardianList";
        field.Type = TType.List;
        field.ID = 11;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, GuardianList.Count));
          foreach (com.model.thrift.game.DGuardian _iter29 in GuardianList)
          {
            _iter29.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (ResGuild != null && __isset.resGuild) {
        field.Name = "resGuild";
        field.Type = TType.Struct;
        field.ID = 12;
        oprot.WriteFieldBegin(field);
        ResGuild.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (ResEnemyGuild != null && __isset.resEnemyGuild) {
        field.Name = "resEnemyGuild";
        field.Type = TType.Struct;
        field.ID = 13;
        oprot.WriteFieldBegin(field);
        ResEnemyGuild.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (ResGuildMember != null && __isset.resGuildMember) {
        field.Name = "resGuildMember";
        field.Type = TType.Struct;
        field.ID = 14;
        oprot.WriteFieldBegin(field);
        ResGuildMember.Write(oprot);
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
      if (ResGuardianList != null && __isset.resGuardianList) {
        field.Name = "resGuardianList";
        field.Type = TType.List;
        field.ID = 16;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, ResGuardianList.Count));
          foreach (com.model.thrift.game.DGuardian _iter30 in ResGuardianList)
          {
            _iter30.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (ResGuildBattleStrongPointList != null && __isset.resGuildBattleStrongPointList) {
        field.Name = "resGuildBattleStrongPointList";
        field.Type = TType.List;
        field.ID = 17;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, ResGuildBattleStrongPointList.Count));
          foreach (com.model.thrift.game.DGuildBattleStrongPoint _iter31 in ResGuildBattleStrongPointList)
          {
            _iter31.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (ResPropList != null && __isset.resPropList) {
        field.Name = "resPropList";
        field.Type = TType.List;
        field.ID = 18;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, ResPropList.Count));
          foreach (com.model.thrift.game.DProp _iter32 in ResPropList)
          {
            _iter32.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (Extension != null && __isset.extension) {
        field.Name = "extension";
        field.Type = TType.Map;
        field.ID = 1000;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteMapBegin(new TMap(TType.String, TType.String, Extension.Count));
          foreach (string _iter33 in Extension.Keys)
          {
            oprot.WriteString(_iter33);
            oprot.WriteBinary(Extension[_iter33]);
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
      __sb.Append(",GuildBattle: ");
      __sb.Append((GuildBattle == null) ? "<null>" : GuildBattle.ToString());
      __sb.Append(",GuardianList: ");
      __sb.Append(GuardianList);
      __sb.Append(",ResGuild: ");
      __sb.Append((ResGuild == null) ? "<null>" : ResGuild.ToString());
      __sb.Append(",ResEnemyGuild: ");
      __sb.Append((ResEnemyGuild == null) ? "<null>" : ResEnemyGuild.ToString());
      __sb.Append(",ResGuildMember: ");
      __sb.Append((ResGuildMember == null) ? "<null>" : ResGuildMember.ToString());
      __sb.Append(",ResGuardian: ");
      __sb.Append((ResGuardian == null) ? "<null>" : ResGuardian.ToString());
      __sb.Append(",ResGuardianList: ");
      __sb.Append(ResGuardianList);
      __sb.Append(",ResGuildBattleStrongPointList: ");
      __sb.Append(ResGuildBattleStrongPointList);
      __sb.Append(",ResPropList: ");
      __sb.Append(ResPropList);
      __sb.Append(",Extension: ");
      __sb.Append(Extension);
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
