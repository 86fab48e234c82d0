/*
 * Holds one VIP record and moves it to and from a Thrift protocol. The record has a string id, int
 * and long counters, two string lists, three string-to-int maps and a nested DKingdom. Every
 * property setter stores its value and raises the matching flag in __isset. Write emits a field
 * only when that flag is up, and for strings, lists, maps and the struct only when the value is
 * also non-null, so the flags decide what goes on the wire. Read walks incoming fields by numeric
 * id until the stop marker and assigns through the setters, so whatever it reads is flagged for a
 * later Write.
 */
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
  /// Thrift struct named DVip with 24 fields, ids 1 to 24. Read and Write must agree on each
  /// member's id and wire type, because Read skips a field whose type does not match its case.
  /// </summary>
  [Serializable]
  public class DVip : TBase
  {
    /// <summary>
    /// Field id 1. It has no default, so it stays null and is not written until it is given a
    /// non-null value.
    /// </summary>
    private string _id_I;
    /// <summary>
    /// These initializers repeat the constructor's defaults. Only the constructor also raises the
    /// __isset flags, and it does so for every scalar except _summonTimes and _freeRefreshTimes,
    /// which start at 0 but unflagged.
    /// </summary>
    private long _mark = 0L;
    private int _vipLevel = 0;
    private long _vipExp = 0L;
    private int _powerBuyTimes = 0;
    private int _goldBuyTimes = 0;
    private int _skyResetTimes = 0;
    private int _arenaBuyTimes = 0;
    private int _kingBuyTimes = 0;
    private int _DailyMoney = 0;
    /// <summary>
    /// Field id 11. It is null until set or read, and Write sends it only when it is both non-null
    /// and flagged, so an unassigned list is not sent even as an empty one.
    /// </summary>
    private List<string> _orderIdList;
    private int _vipBuySkillPointTimes = 0;
    private int _vipMonthCardDays = 0;
    private int _summonTimes = 0;
    private List<string> _purchasedProducts;
    private int _freeRefreshTimes = 0;
    /// <summary>
    /// Field id 17, mapping string keys to int counts. Like the maps with ids 20 and 24, it starts
    /// null, and Read builds a fresh Dictionary each time the field arrives.
    /// </summary>
    private Dictionary<string, int> _perShopFreeRefreshTimes;
    private int _trainTimes = 0;
    private int _buyTrainTimes = 0;
    private Dictionary<string, int> _purchasedProductsMark;
    /// <summary>
    /// Unlike the other counters, this one and _remainGuildBattleTimes start at 1 rather than 0. A
    /// Read that lacks ids 21 or 22 leaves them at 1, so decoding an empty struct yields
    /// RemainFoodWildTimes = 1.
    /// </summary>
    private int _remainFoodWildTimes = 1;
    private int _remainGuildBattleTimes = 1;
    /// <summary>
    /// Field id 23, a nested struct. It is null until set or read, and Write omits it while null.
    /// </summary>
    private DKingdom _kingdom;
    private Dictionary<string, int> _purchasedGiftsMark;

    /// <summary>
    /// Every property in this class follows one pattern. The getter returns the backing field as
    /// is, and the setter stores the value and raises its __isset flag, even when the value is null
    /// or equals the default.
    /// </summary>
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

    /// <summary>
    /// Mark and VipExp are long and travel as I64; the other counters are int and travel as I32.
    /// </summary>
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

    public int VipLevel
    {
      get
      {
        return _vipLevel;
      }
      set
      {
        __isset.vipLevel = true;
        this._vipLevel = value;
      }
    }

    public long VipExp
    {
      get
      {
        return _vipExp;
      }
      set
      {
        __isset.vipExp = true;
        this._vipExp = value;
      }
    }

    public int PowerBuyTimes
    {
      get
      {
        return _powerBuyTimes;
      }
      set
      {
        __isset.powerBuyTimes = true;
        this._powerBuyTimes = value;
      }
    }

    public int GoldBuyTimes
    {
      get
      {
        return _goldBuyTimes;
      }
      set
      {
        __isset.goldBuyTimes = true;
        this._goldBuyTimes = value;
      }
    }

    public int SkyResetTimes
    {
      get
      {
        return _skyResetTimes;
      }
      set
      {
        __isset.skyResetTimes = true;
        this._skyResetTimes = value;
      }
    }

    public int ArenaBuyTimes
    {
      get
      {
        return _arenaBuyTimes;
      }
      set
      {
        __isset.arenaBuyTimes = true;
        this._arenaBuyTimes = value;
      }
    }

    public int KingBuyTimes
    {
      get
      {
        return _kingBuyTimes;
      }
      set
      {
        __isset.kingBuyTimes = true;
        this._kingBuyTimes = value;
      }
    }

    public int DailyMoney
    {
      get
      {
        return _DailyMoney;
      }
      set
      {
        __isset.DailyMoney = true;
        this._DailyMoney = value;
      }
    }

    /// <summary>
    /// The getter hands out the stored list itself, so adding to it changes what Write sends. Only
    /// assigning the property raises the flag, so the list must have been assigned or read at least
    /// once before Write includes it.
    /// </summary>
    public List<string> OrderIdList
    {
      get
      {
        return _orderIdList;
      }
      set
      {
        __isset.orderIdList = true;
        this._orderIdList = value;
      }
    }

    public int VipBuySkillPointTimes
    {
      get
      {
        return _vipBuySkillPointTimes;
      }
      set
      {
        __isset.vipBuySkillPointTimes = true;
        this._vipBuySkillPointTimes = value;
      }
    }

    public int VipMonthCardDays
    {
      get
      {
        return _vipMonthCardDays;
      }
      set
      {
        __isset.vipMonthCardDays = true;
        this._vipMonthCardDays = value;
      }
    }

    public int SummonTimes
    {
      get
      {
        return _summonTimes;
      }
      set
      {
        __isset.summonTimes = true;
        this._summonTimes = value;
      }
    }

    /// <summary>
    /// Field id 15. It behaves like OrderIdList: it is replaced wholesale on Read and written only
    /// when non-null and flagged.
    /// </summary>
    public List<string> PurchasedProducts
    {
      get
      {
        return _purchasedProducts;
      }
      set
      {
        __isset.purchasedProducts = true;
        this._purchasedProducts = value;
      }
    }

    public int FreeRefreshTimes
    {
      get
      {
        return _freeRefreshTimes;
      }
      set
      {
        __isset.freeRefreshTimes = true;
        this._freeRefreshTimes = value;
      }
    }

    public Dictionary<string, int> PerShopFreeRefreshTimes
    {
      get
      {
        return _perShopFreeRefreshTimes;
      }
      set
      {
        __isset.perShopFreeRefreshTimes = true;
        this._perShopFreeRefreshTimes = value;
      }
    }

    public int TrainTimes
    {
      get
      {
        return _trainTimes;
      }
      set
      {
        __isset.trainTimes = true;
        this._trainTimes = value;
      }
    }

    public int BuyTrainTimes
    {
      get
      {
        return _buyTrainTimes;
      }
      set
      {
        __isset.buyTrainTimes = true;
        this._buyTrainTimes = value;
      }
    }

    public Dictionary<string, int> PurchasedProductsMark
    {
      get
      {
        return _purchasedProductsMark;
      }
      set
      {
        __isset.purchasedProductsMark = true;
        this._purchasedProductsMark = value;
      }
    }

    public int RemainFoodWildTimes
    {
      get
      {
        return _remainFoodWildTimes;
      }
      set
      {
        __isset.remainFoodWildTimes = true;
        this._remainFoodWildTimes = value;
      }
    }

    public int RemainGuildBattleTimes
    {
      get
      {
        return _remainGuildBattleTimes;
      }
      set
      {
        __isset.remainGuildBattleTimes = true;
        this._remainGuildBattleTimes = value;
      }
    }

    /// <summary>
    /// Assigning a DKingdom flags it. Assigning null also flags it, but Write still skips the field
    /// because of its null check.
    /// </summary>
    public DKingdom Kingdom
    {
      get
      {
        return _kingdom;
      }
      set
      {
        __isset.kingdom = true;
        this._kingdom = value;
      }
    }

    public Dictionary<string, int> PurchasedGiftsMark
    {
      get
      {
        return _purchasedGiftsMark;
      }
      set
      {
        __isset.purchasedGiftsMark = true;
        this._purchasedGiftsMark = value;
      }
    }


    /// <summary>
    /// Holds one bool per field as a public struct value. Clearing a flag here directly stops Write
    /// from sending that field without changing the stored value.
    /// </summary>
    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool id_I;
      public bool mark;
      public bool vipLevel;
      public bool vipExp;
      public bool powerBuyTimes;
      public bool goldBuyTimes;
      public bool skyResetTimes;
      public bool arenaBuyTimes;
      public bool kingBuyTimes;
      public bool DailyMoney;
      public bool orderIdList;
      public bool vipBuySkillPointTimes;
      public bool vipMonthCardDays;
      public bool summonTimes;
      public bool purchasedProducts;
      public bool freeRefreshTimes;
      public bool perShopFreeRefreshTimes;
      public bool trainTimes;
      public bool buyTrainTimes;
      public bool purchasedProductsMark;
      public bool remainFoodWildTimes;
      public bool remainGuildBattleTimes;
      public bool kingdom;
      public bool purchasedGiftsMark;
    }

    /// <summary>
    /// Seeds the defaults and flags them, so a new DVip writes ids 2 to 10, 12, 13, 18, 19, 21 and
    /// 22 even if nothing was assigned. SummonTimes (14) and FreeRefreshTimes (16) are left
    /// unflagged and stay out of Write until assigned or read. The reference members stay null and
    /// unflagged.
    /// </summary>
    public DVip() {
      this._mark = 0L;
      this.__isset.mark = true;
      this._vipLevel = 0;
      this.__isset.vipLevel = true;
      this._vipExp = 0L;
      this.__isset.vipExp = true;
      this._powerBuyTimes = 0;
      this.__isset.powerBuyTimes = true;
      this._goldBuyTimes = 0;
      this.__isset.goldBuyTimes = true;
      this._skyResetTimes = 0;
      this.__isset.skyResetTimes = true;
      this._arenaBuyTimes = 0;
      this.__isset.arenaBuyTimes = true;
      this._kingBuyTimes = 0;
      this.__isset.kingBuyTimes = true;
      this._DailyMoney = 0;
      this.__isset.DailyMoney = true;
      this._vipBuySkillPointTimes = 0;
      this.__isset.vipBuySkillPointTimes = true;
      this._vipMonthCardDays = 0;
      this.__isset.vipMonthCardDays = true;
      this._trainTimes = 0;
      this.__isset.trainTimes = true;
      this._buyTrainTimes = 0;
      this.__isset.buyTrainTimes = true;
      this._remainFoodWildTimes = 1;
      this.__isset.remainFoodWildTimes = true;
      this._remainGuildBattleTimes = 1;
      this.__isset.remainGuildBattleTimes = true;
    }

    /// <summary>
    /// Reads one DVip struct from iprot, assigning through the property setters so that each field
    /// read is flagged. Fields that never arrive keep their current values, such as the constructor
    /// defaults, and a field that arrives twice ends with its last occurrence.
    /// </summary>
    public void Read (TProtocol iprot)
    {
      TField field;
      // ReadStructBegin and ReadStructEnd bracket the field loop and must stay paired so that an
      // enclosing struct or list continues reading at the right place.
      iprot.ReadStructBegin();
      // Loops until the stop marker, because the number of fields present is not known in advance.
      while (true)
      {
        field = iprot.ReadFieldBegin();
        if (field.Type == TType.Stop) { 
          break;
        }
        // Dispatch uses only the numeric id; any field name carried on the wire is not consulted.
        switch (field.ID)
        {
          case 1:
            // Each case accepts a value only when the wire type matches the declared one.
            // Otherwise TProtocolUtil.Skip consumes the value so the stream stays aligned for the
            // next field.
            if (field.Type == TType.String) {
              Id_I = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.I64) {
              Mark = iprot.ReadI64();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.I32) {
              VipLevel = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.I64) {
              VipExp = iprot.ReadI64();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.I32) {
              PowerBuyTimes = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == TType.I32) {
              GoldBuyTimes = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 7:
            if (field.Type == TType.I32) {
              SkyResetTimes = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 8:
            if (field.Type == TType.I32) {
              ArenaBuyTimes = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 9:
            if (field.Type == TType.I32) {
              KingBuyTimes = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 10:
            if (field.Type == TType.I32) {
              DailyMoney = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 11:
            if (field.Type == TType.List) {
              {
                // A new list replaces any existing one, so reading into a reused object does not
                // append to earlier entries.
                OrderIdList = new List<string>();
                TList _list0 = iprot.ReadListBegin();
                // The count comes from the list header, and exactly that many strings are read in
                // order; a header of 3 reads three strings before ReadListEnd.
                for( int _i1 = 0; _i1 < _list0.Count; ++_i1)
                {
                  string _elem2 = null;
                  _elem2 = iprot.ReadString();
                  OrderIdList.Add(_elem2);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 12:
            if (field.Type == TType.I32) {
              VipBuySkillPointTimes = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 13:
            if (field.Type == TType.I32) {
              VipMonthCardDays = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 14:
            if (field.Type == TType.I32) {
              SummonTimes = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 15:
            if (field.Type == TType.List) {
              {
                PurchasedProducts = new List<string>();
                TList _list3 = iprot.ReadListBegin();
                for( int _i4 = 0; _i4 < _list3.Count; ++_i4)
                {
                  string _elem5 = null;
                  _elem5 = iprot.ReadString();
                  PurchasedProducts.Add(_elem5);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 16:
            if (field.Type == TType.I32) {
              FreeRefreshTimes = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 17:
            if (field.Type == TType.Map) {
              {
                // Keys and values alternate on the wire, key first, so a count of 2 reads string,
                // int, string, int.
                PerShopFreeRefreshTimes = new Dictionary<string, int>();
                TMap _map6 = iprot.ReadMapBegin();
                for( int _i7 = 0; _i7 < _map6.Count; ++_i7)
                {
                  string _key8;
                  int _val9;
                  _key8 = iprot.ReadString();
                  _val9 = iprot.ReadI32();
                  // Uses indexer assignment rather than Add, so a repeated key does not throw and
                  // the later value wins. For example, a=1 followed by a=4 leaves a single entry
                  // a=4 while Count in the header said 2.
                  PerShopFreeRefreshTimes[_key8] = _val9;
                }
                iprot.ReadMapEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 18:
            if (field.Type == TType.I32) {
              TrainTimes = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 19:
            if (field.Type == TType.I32) {
              BuyTrainTimes = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 20:
            if (field.Type == TType.Map) {
              {
                PurchasedProductsMark = new Dictionary<string, int>();
                TMap _map10 = iprot.ReadMapBegin();
                for( int _i11 = 0; _i11 < _map10.Count; ++_i11)
                {
                  string _key12;
                  int _val13;
                  _key12 = iprot.ReadString();
                  _val13 = iprot.ReadI32();
                  PurchasedProductsMark[_key12] = _val13;
                }
                iprot.ReadMapEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 21:
            if (field.Type == TType.I32) {
              RemainFoodWildTimes = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 22:
            if (field.Type == TType.I32) {
              RemainGuildBattleTimes = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 23:
            if (field.Type == TType.Struct) {
              // The nested struct reads its own begin, fields and end from the same protocol,
              // which leaves the stream at this field's end.
              Kingdom = new DKingdom();
              Kingdom.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 24:
            if (field.Type == TType.Map) {
              {
                PurchasedGiftsMark = new Dictionary<string, int>();
                TMap _map14 = iprot.ReadMapBegin();
                for( int _i15 = 0; _i15 < _map14.Count; ++_i15)
                {
                  string _key16;
                  int _val17;
                  _key16 = iprot.ReadString();
                  _val17 = iprot.ReadI32();
                  PurchasedGiftsMark[_key16] = _val17;
                }
                iprot.ReadMapEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // Unknown ids are skipped, so data carrying extra fields still reads.
          default: 
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        // Closes every field, including skipped ones, before the next ReadFieldBegin.
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    /// <summary>
    /// Writes the struct in ascending id order, emitting each field only when its flag is set and,
    /// for reference types, its value is non-null. It ends with the stop marker that Read's loop
    /// waits for.
    /// </summary>
    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("DVip");
      oprot.WriteStructBegin(struc);
      // One TField is reused for every field; its Name, Type and ID are overwritten before each
      // WriteFieldBegin.
      TField field = new TField();
      // Both conditions are required. A flagged null is skipped rather than written, and an
      // unflagged value is skipped even when non-null.
      if (Id_I != null && __isset.id_I) {
        field.Name = "id_I";
        field.Type = TType.String;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Id_I);
        oprot.WriteFieldEnd();
      }
      // Scalar fields test only the flag, since they cannot be null.
      if (__isset.mark) {
        field.Name = "mark";
        field.Type = TType.I64;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(Mark);
        oprot.WriteFieldEnd();
      }
      if (__isset.vipLevel) {
        field.Name = "vipLevel";
        field.Type = TType.I32;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(VipLevel);
        oprot.WriteFieldEnd();
      }
      if (__isset.vipExp) {
        field.Name = "vipExp";
        field.Type = TType.I64;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(VipExp);
        oprot.WriteFieldEnd();
      }
      if (__isset.powerBuyTimes) {
        field.Name = "powerBuyTimes";
        field.Type = TType.I32;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(PowerBuyTimes);
        oprot.WriteFieldEnd();
      }
      if (__isset.goldBuyTimes) {
        field.Name = "goldBuyTimes";
        field.Type = TType.I32;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(GoldBuyTimes);
        oprot.WriteFieldEnd();
      }
      if (__isset.skyResetTimes) {
        field.Name = "skyResetTimes";
        field.Type = TType.I32;
        field.ID = 7;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(SkyResetTimes);
        oprot.WriteFieldEnd();
      }
      if (__isset.arenaBuyTimes) {
        field.Name = "arenaBuyTimes";
        field.Type = TType.I32;
        field.ID = 8;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(ArenaBuyTimes);
        oprot.WriteFieldEnd();
      }
      if (__isset.kingBuyTimes) {
        field.Name = "kingBuyTimes";
        field.Type = TType.I32;
        field.ID = 9;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(KingBuyTimes);
        oprot.WriteFieldEnd();
      }
      if (__isset.DailyMoney) {
        field.Name = "DailyMoney";
        field.Type = TType.I32;
        field.ID = 10;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(DailyMoney);
        oprot.WriteFieldEnd();
      }
      if (OrderIdList != null && __isset.orderIdList) {
        field.Name = "orderIdList";
        field.Type = TType.List;
        field.ID = 11;
        oprot.WriteFieldBegin(field);
        {
          // The header takes its count from OrderIdList.Count before iterating, so the number of
          // strings that follow must equal that count for Read to stay aligned.
          oprot.WriteListBegin(new TList(TType.String, OrderIdList.Count));
          foreach (string _iter18 in OrderIdList)
          {
            oprot.WriteString(_iter18);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (__isset.vipBuySkillPointTimes) {
        field.Name = "vipBuySkillPointTimes";
        field.Type = TType.I32;
        field.ID = 12;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(VipBuySkillPointTimes);
        oprot.WriteFieldEnd();
      }
      if (__isset.vipMonthCardDays) {
        field.Name = "vipMonthCardDays";
        field.Type = TType.I32;
        field.ID = 13;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(VipMonthCardDays);
        oprot.WriteFieldEnd();
      }
      if (__isset.summonTimes) {
        field.Name = "summonTimes";
        field.Type = TType.I32;
        field.ID = 14;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(SummonTimes);
        oprot.WriteFieldEnd();
      }
      if (PurchasedProducts != null && __isset.purchasedProducts) {
        field.Name = "purchasedProducts";
        field.Type = TType.List;
        field.ID = 15;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.String, PurchasedProducts.Count));
          foreach (string _iter19 in PurchasedProducts)
          {
            oprot.WriteString(_iter19);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (__isset.freeRefreshTimes) {
        field.Name = "freeRefreshTimes";
        field.Type = TType.I32;
        field.ID = 16;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(FreeRefreshTimes);
        oprot.WriteFieldEnd();
      }
      if (PerShopFreeRefreshTimes != null && __isset.perShopFreeRefreshTimes) {
        field.Name = "perShopFreeRefreshTimes";
        field.Type = TType.Map;
        field.ID = 17;
        oprot.WriteFieldBegin(field);
        {
          // The map header records the key type, value type and count. Entries then follow as
          // string-int pairs in the Dictionary's enumeration order, which is the layout Read
          // expects.
          oprot.WriteMapBegin(new TMap(TType.String, TType.I32, PerShopFreeRefreshTimes.Count));
          foreach (string _iter20 in PerShopFreeRefreshTimes.Keys)
          {
            oprot.WriteString(_iter20);
            oprot.WriteI32(PerShopFreeRefreshTimes[_iter20]);
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (__isset.trainTimes) {
        field.Name = "trainTimes";
        field.Type = TType.I32;
        field.ID = 18;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(TrainTimes);
        oprot.WriteFieldEnd();
      }
      if (__isset.buyTrainTimes) {
        field.Name = "buyTrainTimes";
        field.Type = TType.I32;
        field.ID = 19;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(BuyTrainTimes);
        oprot.WriteFieldEnd();
      }
      if (PurchasedProductsMark != null && __isset.purchasedProductsMark) {
        field.Name = "purchasedProductsMark";
        field.Type = TType.Map;
        field.ID = 20;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteMapBegin(new TMap(TType.String, TType.I32, PurchasedProductsMark.Count));
          foreach (string _iter21 in PurchasedProductsMark.Keys)
          {
            oprot.WriteString(_iter21);
            oprot.WriteI32(PurchasedProductsMark[_iter21]);
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (__isset.remainFoodWildTimes) {
        field.Name = "remainFoodWildTimes";
        field.Type = TType.I32;
        field.ID = 21;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(RemainFoodWildTimes);
        oprot.WriteFieldEnd();
      }
      if (__isset.remainGuildBattleTimes) {
        field.Name = "remainGuildBattleTimes";
        field.Type = TType.I32;
        field.ID = 22;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(RemainGuildBattleTimes);
        oprot.WriteFieldEnd();
      }
      // The nested struct writes itself between this field's begin and end markers.
      if (Kingdom != null && __isset.kingdom) {
        field.Name = "kingdom";
        field.Type = TType.Struct;
        field.ID = 23;
        oprot.WriteFieldBegin(field);
        Kingdom.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (PurchasedGiftsMark != null && __isset.purchasedGiftsMark) {
        field.Name = "purchasedGiftsMark";
        field.Type = TType.Map;
        field.ID = 24;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteMapBegin(new TMap(TType.String, TType.I32, PurchasedGiftsMark.Count));
          foreach (string _iter22 in PurchasedGiftsMark.Keys)
          {
            oprot.WriteString(_iter22);
            oprot.WriteI32(PurchasedGiftsMark[_iter22]);
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
      }
      // The stop marker ends the field sequence; without it, Read would keep calling
      // ReadFieldBegin past the end of this struct.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Builds a one-line dump of every member in field order, regardless of whether it is flagged.
    /// </summary>
    public override string ToString() {
      StringBuilder __sb = new StringBuilder("DVip(");
      __sb.Append("Id_I: ");
      // A null Id_I appends nothing, which leaves "Id_I: " empty.
      __sb.Append(Id_I);
      __sb.Append(",Mark: ");
      __sb.Append(Mark);
      __sb.Append(",VipLevel: ");
      __sb.Append(VipLevel);
      __sb.Append(",VipExp: ");
      __sb.Append(VipExp);
      __sb.Append(",PowerBuyTimes: ");
      __sb.Append(PowerBuyTimes);
      __sb.Append(",GoldBuyTimes: ");
      __sb.Append(GoldBuyTimes);
      __sb.Append(",SkyResetTimes: ");
      __sb.Append(SkyResetTimes);
      __sb.Append(",ArenaBuyTimes: ");
      __sb.Append(ArenaBuyTimes);
      __sb.Append(",KingBuyTimes: ");
      __sb.Append(KingBuyTimes);
      __sb.Append(",DailyMoney: ");
      __sb.Append(DailyMoney);
      __sb.Append(",OrderIdList: ");
      // List and Dictionary members go through Append(object), which prints the collection's type
      // name rather than its contents; a null collection prints nothing.
      __sb.Append(OrderIdList);
      __sb.Append(",VipBuySkillPointTimes: ");
      __sb.Append(VipBuySkillPointTimes);
      __sb.Append(",VipMonthCardDays: ");
      __sb.Append(VipMonthCardDays);
      __sb.Append(",SummonTimes: ");
      __sb.Append(SummonTimes);
      __sb.Append(",PurchasedProducts: ");
      __sb.Append(PurchasedProducts);
      __sb.Append(",FreeRefreshTimes: ");
      __sb.Append(FreeRefreshTimes);
      __sb.Append(",PerShopFreeRefreshTimes: ");
      __sb.Append(PerShopFreeRefreshTimes);
      __sb.Append(",TrainTimes: ");
      __sb.Append(TrainTimes);
      __sb.Append(",BuyTrainTimes: ");
      __sb.Append(BuyTrainTimes);
      __sb.Append(",PurchasedProductsMark: ");
      __sb.Append(PurchasedProductsMark);
      __sb.Append(",RemainFoodWildTimes: ");
      __sb.Append(RemainFoodWildTimes);
      __sb.Append(",RemainGuildBattleTimes: ");
      __sb.Append(RemainGuildBattleTimes);
      __sb.Append(",Kingdom: ");
      // Only Kingdom gets an explicit "<null>" marker; otherwise its own ToString is used.
      __sb.Append(Kingdom== null ? "<null>" : Kingdom.ToString());
      __sb.Append(",PurchasedGiftsMark: ");
      __sb.Append(PurchasedGiftsMark);
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
