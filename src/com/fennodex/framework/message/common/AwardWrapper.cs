using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;

namespace com.fennodex.framework.message.common
{

  /// <summary>
  /// Rewards or costs applied to a player: updated profile and bag, item and hero lists, resource amounts, award ids and king experience.
  /// </summary>
  #if !SILVERLIGHT
  [Serializable]
  #endif
  public class AwardWrapper : TBase
  {
    private com.model.thrift.game.DPlayerProfile _playerProfile;
    private com.model.thrift.game.DBag _bagProfile;
    private List<com.model.thrift.game.DChip> _equipChipList;
    private List<com.model.thrift.game.DEquip> _equipList;
    private List<com.model.thrift.game.DGem> _gemList;
    private List<com.model.thrift.game.DMedica> _medicaList;
    private List<com.model.thrift.game.DProp> _propList;
    private List<com.model.thrift.game.DChip> _heroChipList;
    private List<com.model.thrift.game.DHero> _bagHeroList;
    private List<com.model.thrift.game.DFood> _foodList;
    private List<int> _res;
    private List<string> _awardIdList;
    private int _kingExp;

    public Isset __isset;
    #if !SILVERLIGHT
    [Serializable]
    #endif
    public struct Isset {
      public bool playerProfile;
      public bool bagProfile;
      public bool equipChipList;
      public bool equipList;
      public bool gemList;
      public bool medicaList;
      public bool propList;
      public bool heroChipList;
      public bool bagHeroList;
      public bool foodList;
      public bool res;
      public bool awardIdList;
      public bool kingExp;
    }

    public AwardWrapper() {
    }

    public com.model.thrift.game.DPlayerProfile PlayerProfile
    {
      get
      {
        return _playerProfile;
      }
      set
      {
        __isset.playerProfile = true;
        this._playerProfile = value;
      }
    }

    public com.model.thrift.game.DBag BagProfile
    {
      get
      {
        return _bagProfile;
      }
      set
      {
        __isset.bagProfile = true;
        this._bagProfile = value;
      }
    }

    public List<com.model.thrift.game.DChip> EquipChipList
    {
      get
      {
        return _equipChipList;
      }
      set
      {
        __isset.equipChipList = true;
        this._equipChipList = value;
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

    public List<com.model.thrift.game.DGem> GemList
    {
      get
      {
        return _gemList;
      }
      set
      {
        __isset.gemList = true;
        this._gemList = value;
      }
    }

    public List<com.model.thrift.game.DMedica> MedicaList
    {
      get
      {
        return _medicaList;
      }
      set
      {
        __isset.medicaList = true;
        this._medicaList = value;
      }
    }

    public List<com.model.thrift.game.DProp> PropList
    {
      get
      {
        return _propList;
      }
      set
      {
        __isset.propList = true;
        this._propList = value;
      }
    }

    public List<com.model.thrift.game.DChip> HeroChipList
    {
      get
      {
        return _heroChipList;
      }
      set
      {
        __isset.heroChipList = true;
        this._heroChipList = value;
      }
    }

    public List<com.model.thrift.game.DHero> BagHeroList
    {
      get
      {
        return _bagHeroList;
      }
      set
      {
        __isset.bagHeroList = true;
        this._bagHeroList = value;
      }
    }

    public List<com.model.thrift.game.DFood> FoodList
    {
      get
      {
        return _foodList;
      }
      set
      {
        __isset.foodList = true;
        this._foodList = value;
      }
    }

    public List<int> Res
    {
      get
      {
        return _res;
      }
      set
      {
        __isset.res = true;
        this._res = value;
      }
    }

    public List<string> AwardIdList
    {
      get
      {
        return _awardIdList;
      }
      set
      {
        __isset.awardIdList = true;
        this._awardIdList = value;
      }
    }

    public int KingExp
    {
      get
      {
        return _kingExp;
      }
      set
      {
        __isset.kingExp = true;
        this._kingExp = value;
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
            if (field.Type == TType.Struct) {
              PlayerProfile = new com.model.thrift.game.DPlayerProfile();
              PlayerProfile.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.Struct) {
              BagProfile = new com.model.thrift.game.DBag();
              BagProfile.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.List) {
              {
                EquipChipList = new List<com.model.thrift.game.DChip>();
                TList _list1 = iprot.ReadListBegin();
                for( int _i2 = 0; _i2 < _list1.Count; ++_i2)
                {
                  com.model.thrift.game.DChip _elem3;
                  _elem3 = new com.model.thrift.game.DChip();
                  _elem3.Read(iprot);
                  EquipChipList.Add(_elem3);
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
                EquipList = new List<com.model.thrift.game.DEquip>();
                TList _list4 = iprot.ReadListBegin();
                for( int _i5 = 0; _i5 < _list4.Count; ++_i5)
                {
                  com.model.thrift.game.DEquip _elem6;
                  _elem6 = new com.model.thrift.game.DEquip();
                  _elem6.Read(iprot);
                  EquipList.Add(_elem6);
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
                GemList = new List<com.model.thrift.game.DGem>();
                TList _list7 = iprot.ReadListBegin();
                for( int _i8 = 0; _i8 < _list7.Count; ++_i8)
                {
                  com.model.thrift.game.DGem _elem9;
                  _elem9 = new com.model.thrift.game.DGem();
                  _elem9.Read(iprot);
                  GemList.Add(_elem9);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == TType.List) {
              {
                MedicaList = new List<com.model.thrift.game.DMedica>();
                TList _list10 = iprot.ReadListBegin();
                for( int _i11 = 0; _i11 < _list10.Count; ++_i11)
                {
                  com.model.thrift.game.DMedica _elem12;
                  _elem12 = new com.model.thrift.game.DMedica();
                  _elem12.Read(iprot);
                  MedicaList.Add(_elem12);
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
                PropList = new List<com.model.thrift.game.DProp>();
                TList _list13 = iprot.ReadListBegin();
                for( int _i14 = 0; _i14 < _list13.Count; ++_i14)
                {
                  com.model.thrift.game.DProp _elem15;
                  _elem15 = new com.model.thrift.game.DProp();
                  _elem15.Read(iprot);
                  PropList.Add(_elem15);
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
                HeroChipList = new List<com.model.thrift.game.DChip>();
                TList _list16 = iprot.ReadListBegin();
                for( int _i17 = 0; _i17 < _list16.Count; ++_i17)
                {
                  com.model.thrift.game.DChip _elem18;
                  _elem18 = new com.model.thrift.game.DChip();
                  _elem18.Read(iprot);
                  HeroChipList.Add(_elem18);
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
                BagHeroList = new List<com.model.thrift.game.DHero>();
                TList _list19 = iprot.ReadListBegin();
                for( int _i20 = 0; _i20 < _list19.Count; ++_i20)
                {
                  com.model.thrift.game.DHero _elem21;
                  _elem21 = new com.model.thrift.game.DHero();
                  _elem21.Read(iprot);
                  BagHeroList.Add(_elem21);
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
                FoodList = new List<com.model.thrift.game.DFood>();
                TList _list22 = iprot.ReadListBegin();
                for( int _i23 = 0; _i23 < _list22.Count; ++_i23)
                {
                  com.model.thrift.game.DFood _elem24;
                  _elem24 = new com.model.thrift.game.DFood();
                  _elem24.Read(iprot);
                  FoodList.Add(_elem24);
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
                Res = new List<int>();
                TList _list25 = iprot.ReadListBegin();
                for( int _i26 = 0; _i26 < _list25.Count; ++_i26)
                {
                  int _elem27;
                  _elem27 = iprot.ReadI32();
                  Res.Add(_elem27);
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
                AwardIdList = new List<string>();
                TList _list28 = iprot.ReadListBegin();
                for( int _i29 = 0; _i29 < _list28.Count; ++_i29)
                {
                  string _elem30;
                  _elem30 = iprot.ReadString();
                  AwardIdList.Add(_elem30);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 13:
            if (field.Type == TType.I32) {
              KingExp = iprot.ReadI32();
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
      TStruct struc = new TStruct("AwardWrapper");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (PlayerProfile != null && __isset.playerProfile) {
        field.Name = "playerProfile";
        field.Type = TType.Struct;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        PlayerProfile.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (BagProfile != null && __isset.bagProfile) {
        field.Name = "bagProfile";
        field.Type = TType.Struct;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        BagProfile.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (EquipChipList != null && __isset.equipChipList) {
        field.Name = "equipChipList";
        field.Type = TType.List;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, EquipChipList.Count));
          foreach (com.model.thrift.game.DChip _iter31 in EquipChipList)
          {
            _iter31.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (EquipList != null && __isset.equipList) {
        field.Name = "equipList";
        field.Type = TType.List;
        field.ID = 4;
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
      if (GemList != null && __isset.gemList) {
        field.Name = "gemList";
        field.Type = TType.List;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, GemList.Count));
          foreach (com.model.thrift.game.DGem _iter33 in GemList)
          {
            _iter33.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (MedicaList != null && __isset.medicaList) {
        field.Name = "medicaList";
        field.Type = TType.List;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, MedicaList.Count));
          foreach (com.model.thrift.game.DMedica _iter34 in MedicaList)
          {
            _iter34.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (PropList != null && __isset.propList) {
        field.Name = "propList";
        field.Type = TType.List;
        field.ID = 7;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, PropList.Count));
          foreach (com.model.thrift.game.DProp _iter35 in PropList)
          {
            _iter35.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (HeroChipList != null && __isset.heroChipList) {
        field.Name = "heroChipList";
        field.Type = TType.List;
        field.ID = 8;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, HeroChipList.Count));
          foreach (com.model.thrift.game.DChip _iter36 in HeroChipList)
          {
            _iter36.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (BagHeroList != null && __isset.bagHeroList) {
        field.Name = "bagHeroList";
        field.Type = TType.List;
        field.ID = 9;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, BagHeroList.Count));
          foreach (com.model.thrift.game.DHero _iter37 in BagHeroList)
          {
            _iter37.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (FoodList != null && __isset.foodList) {
        field.Name = "foodList";
        field.Type = TType.List;
        field.ID = 10;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, FoodList.Count));
          foreach (com.model.thrift.game.DFood _iter38 in FoodList)
          {
            _iter38.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (Res != null && __isset.res) {
        field.Name = "res";
        field.Type = TType.List;
        field.ID = 11;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.I32, Res.Count));
          foreach (int _iter39 in Res)
          {
            oprot.WriteI32(_iter39);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (AwardIdList != null && __isset.awardIdList) {
        field.Name = "awardIdList";
        field.Type = TType.List;
        field.ID = 12;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.String, AwardIdList.Count));
          foreach (string _iter40 in AwardIdList)
          {
            oprot.WriteString(_iter40);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (__isset.kingExp) {
        field.Name = "kingExp";
        field.Type = TType.I32;
        field.ID = 13;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(KingExp);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      StringBuilder __sb = new StringBuilder("AwardWrapper(");
      __sb.Append("PlayerProfile: ");
      __sb.Append((PlayerProfile == null) ? "<null>" : PlayerProfile.ToString());
      __sb.Append(",BagProfile: ");
      __sb.Append((BagProfile == null) ? "<null>" : BagProfile.ToString());
      __sb.Append(",EquipChipList: ");
      __sb.Append(EquipChipList);
      __sb.Append(",EquipList: ");
      __sb.Append(EquipList);
      __sb.Append(",GemList: ");
      __sb.Append(GemList);
      __sb.Append(",MedicaList: ");
      __sb.Append(MedicaList);
      __sb.Append(",PropList: ");
      __sb.Append(PropList);
      __sb.Append(",HeroChipList: ");
      __sb.Append(HeroChipList);
      __sb.Append(",BagHeroList: ");
      __sb.Append(BagHeroList);
      __sb.Append(",FoodList: ");
      __sb.Append(FoodList);
      __sb.Append(",Res: ");
      __sb.Append(Res);
      __sb.Append(",AwardIdList: ");
      __sb.Append(AwardIdList);
      __sb.Append(",KingExp: ");
      __sb.Append(KingExp);
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
