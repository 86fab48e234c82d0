using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;
using com.model.thrift.game;
using com.model.thrift.@global;

namespace com.message.thrift.login
{
	/// <summary>
	/// 登陆游戏消息广播
	/// </summary>
	#if !SILVERLIGHT
	[Serializable]
	#endif
	public class MEnterGame : TBase
	{
		private string _worldId;
		private string _accountId;
		private DPlayerProfile _playerProfile;
		private DCity _cityProfile;
		private List<DBuilding> _buildingList;
		private List<DHero> _heroList;
		private List<DDungeon> _dungeonList;
		private DGlobalProfile _globalProfile;
		private DBag _bagProfile;
		private List<DEquip> _equipList;
		private List<DHero> _heroBagList;
		private List<DChip> _equipChipList;
		private List<DChip> _heroChipList;
		private List<DGem> _gemList;
		private List<DMedica> _medicaList;
		private List<DFriend> _friendList;
		private List<DSkyland> _skyLevelList;
		private DKingdom _kingdom;
		private List<DLevel> _worldLevelList;
		private List<DKingdom> _kingdomTenList;
		private List<DProp> _propList;
		private DVip _vipData;
		private List<string> _normalShopList;
		private List<string> _activityShopList;
		private List<string> _pvpShopList;
		private List<string> _kingdomShopList;
		private List<string> _guildShopList;
		private DShop _resShop;
		private DFriend _friend;
		private DGuildMember _member;
		private DGuild _guild;
		private bool _isCreateRole;
		private DFoodCity _foodCity;
		private List<DFood> _foodList;
		private Dictionary<string, byte[]> _extension;
		
		/// <summary>
		/// 世界ID
		/// </summary>
		public string WorldId
		{
			get
			{
				return _worldId;
			}
			set
			{
				__isset.worldId = true;
				this._worldId = value;
			}
		}
		
		/// <summary>
		/// 账户ID
		/// </summary>
		public string AccountId
		{
			get
			{
				return _accountId;
			}
			set
			{
				__isset.accountId = true;
				this._accountId = value;
			}
		}
		
		/// <summary>
		/// 玩家资料
		/// </summary>
		public DPlayerProfile PlayerProfile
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
		
		/// <summary>
		/// 城池基础资料
		/// </summary>
		public DCity CityProfile
		{
			get
			{
				return _cityProfile;
			}
			set
			{
				__isset.cityProfile = true;
				this._cityProfile = value;
			}
		}
		
		/// <summary>
		/// 建筑物资料
		/// </summary>
		public List<DBuilding> BuildingList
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
		
		/// <summary>
		/// 突破英雄资料
		/// </summary>
		public List<DHero> HeroList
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
		
		/// <summary>
		/// 副本资料
		/// </summary>
		public List<DDungeon> DungeonList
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
		
		/// <summary>
		/// 全局资料
		/// </summary>
		public DGlobalProfile GlobalProfile
		{
			get
			{
				return _globalProfile;
			}
			set
			{
				__isset.globalProfile = true;
				this._globalProfile = value;
			}
		}
		
		/// <summary>
		/// 背包资料
		/// </summary>
		public DBag BagProfile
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
		
		/// <summary>
		/// 装备列表
		/// </summary>
		public List<DEquip> EquipList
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
		
		/// <summary>
		/// 兵用卡牌列表
		/// </summary>
		public List<DHero> HeroBagList
		{
			get
			{
				return _heroBagList;
			}
			set
			{
				__isset.heroBagList = true;
				this._heroBagList = value;
			}
		}
		
		/// <summary>
		/// 装备卡牌列表
		/// </summary>
		public List<DChip> EquipChipList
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
		
		/// <summary>
		/// 兵用卡牌列表
		/// </summary>
		public List<DChip> HeroChipList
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
		
		/// <summary>
		/// 宝石列表
		/// </summary>
		public List<DGem> GemList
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
		
		/// <summary>
		/// 药品列表
		/// </summary>
		public List<DMedica> MedicaList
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
		
		/// <summary>
		/// 好友列表
		/// </summary>
		public List<DFriend> FriendList
		{
			get
			{
				return _friendList;
			}
			set
			{
				__isset.friendList = true;
				this._friendList = value;
			}
		}
		
		/// <summary>
		/// 天空城数据
		/// </summary>
		public List<DSkyland> SkyLevelList
		{
			get
			{
				return _skyLevelList;
			}
			set
			{
				__isset.skyLevelList = true;
				this._skyLevelList = value;
			}
		}
		
		/// <summary>
		/// 领土数据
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
		
		/// <summary>
		/// 主城地块数据
		/// </summary>
		public List<DLevel> WorldLevelList
		{
			get
			{
				return _worldLevelList;
			}
			set
			{
				__isset.worldLevelList = true;
				this._worldLevelList = value;
			}
		}
		
		/// <summary>
		/// 领土显示
		/// </summary>
		public List<DKingdom> KingdomTenList
		{
			get
			{
				return _kingdomTenList;
			}
			set
			{
				__isset.kingdomTenList = true;
				this._kingdomTenList = value;
			}
		}
		
		/// <summary>
		/// 道具
		/// </summary>
		public List<DProp> PropList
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
		
		/// <summary>
		/// vip数据
		/// </summary>
		public DVip VipData
		{
			get
			{
				return _vipData;
			}
			set
			{
				__isset.vipData = true;
				this._vipData = value;
			}
		}
		
		/// <summary>
		/// 默认商店
		/// </summary>
		public List<string> NormalShopList
		{
			get
			{
				return _normalShopList;
			}
			set
			{
				__isset.normalShopList = true;
				this._normalShopList = value;
			}
		}
		
		/// <summary>
		/// 活动商店
		/// </summary>
		public List<string> ActivityShopList
		{
			get
			{
				return _activityShopList;
			}
			set
			{
				__isset.activityShopList = true;
				this._activityShopList = value;
			}
		}
		
		/// <summary>
		/// 竞技场商店
		/// </summary>
		public List<string> PvpShopList
		{
			get
			{
				return _pvpShopList;
			}
			set
			{
				__isset.pvpShopList = true;
				this._pvpShopList = value;
			}
		}
		
		/// <summary>
		/// 领土商店
		/// </summary>
		public List<string> KingdomShopList
		{
			get
			{
				return _kingdomShopList;
			}
			set
			{
				__isset.kingdomShopList = true;
				this._kingdomShopList = value;
			}
		}
		
		/// <summary>
		/// 公会商店
		/// </summary>
		public List<string> GuildShopList
		{
			get
			{
				return _guildShopList;
			}
			set
			{
				__isset.guildShopList = true;
				this._guildShopList = value;
			}
		}
		
		/// <summary>
		/// 资源商店
		/// </summary>
		public DShop ResShop
		{
			get
			{
				return _resShop;
			}
			set
			{
				__isset.resShop = true;
				this._resShop = value;
			}
		}
		
		/// <summary>
		/// 个人好友
		/// </summary>
		public DFriend Friend
		{
			get
			{
				return _friend;
			}
			set
			{
				__isset.friend = true;
				this._friend = value;
			}
		}
		
		/// <summary>
		/// 公会成员
		/// </summary>
		public DGuildMember Member
		{
			get
			{
				return _member;
			}
			set
			{
				__isset.member = true;
				this._member = value;
			}
		}
		
		/// <summary>
		/// 公会基本信息
		/// </summary>
		public DGuild Guild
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
		
		/// <summary>
		/// 新建角色
		/// </summary>
		public bool IsCreateRole
		{
			get
			{
				return _isCreateRole;
			}
			set
			{
				__isset.isCreateRole = true;
				this._isCreateRole = value;
			}
		}
		
		public DFoodCity FoodCity
		{
			get
			{
				return _foodCity;
			}
			set
			{
				__isset.foodCity = true;
				this._foodCity = value;
			}
		}
		
		/// <summary>
		/// 领土食物
		/// </summary>
		public List<DFood> FoodList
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
		
		/// <summary>
		/// 扩展参数
		/// </summary>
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
		
		
		public Isset __isset;
		#if !SILVERLIGHT
		[Serializable]
		#endif
		public struct Isset {
			public bool worldId;
			public bool accountId;
			public bool playerProfile;
			public bool cityProfile;
			public bool buildingList;
			public bool heroList;
			public bool dungeonList;
			public bool globalProfile;
			public bool bagProfile;
			public bool equipList;
			public bool heroBagList;
			public bool equipChipList;
			public bool heroChipList;
			public bool gemList;
			public bool medicaList;
			public bool friendList;
			public bool skyLevelList;
			public bool kingdom;
			public bool worldLevelList;
			public bool kingdomTenList;
			public bool propList;
			public bool vipData;
			public bool normalShopList;
			public bool activityShopList;
			public bool pvpShopList;
			public bool kingdomShopList;
			public bool guildShopList;
			public bool resShop;
			public bool friend;
			public bool member;
			public bool guild;
			public bool isCreateRole;
			public bool foodCity;
			public bool foodList;
			public bool extension;
		}
		
		public MEnterGame() {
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
							WorldId = iprot.ReadString();
						} else { 
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 2:
						if (field.Type == TType.String) {
							AccountId = iprot.ReadString();
						} else { 
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 101:
						if (field.Type == TType.Struct) {
							PlayerProfile = new DPlayerProfile();
							PlayerProfile.Read(iprot);
						} else { 
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 102:
						if (field.Type == TType.Struct) {
							CityProfile = new DCity();
							CityProfile.Read(iprot);
						} else { 
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 103:
						if (field.Type == TType.List) {
							{
								BuildingList = new List<DBuilding>();
								TList _list18 = iprot.ReadListBegin();
								for( int _i19 = 0; _i19 < _list18.Count; ++_i19)
								{
									DBuilding _elem20;
									_elem20 = new DBuilding();
									_elem20 = new DBuilding();
									_elem20.Read(iprot);
									BuildingList.Add(_elem20);
								}
								iprot.ReadListEnd();
							}
						} else { 
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 104:
						if (field.Type == TType.List) {
							{
								HeroList = new List<DHero>();
								TList _list21 = iprot.ReadListBegin();
								for( int _i22 = 0; _i22 < _list21.Count; ++_i22)
								{
									DHero _elem23;
									_elem23 = new DHero();
									_elem23 = new DHero();
									_elem23.Read(iprot);
									HeroList.Add(_elem23);
								}
								iprot.ReadListEnd();
							}
						} else { 
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 105:
						if (field.Type == TType.List) {
							{
								DungeonList = new List<DDungeon>();
								TList _list24 = iprot.ReadListBegin();
								for( int _i25 = 0; _i25 < _list24.Count; ++_i25)
								{
									DDungeon _elem26;
									_elem26 = new DDungeon();
									_elem26 = new DDungeon();
									_elem26.Read(iprot);
									DungeonList.Add(_elem26);
								}
								iprot.ReadListEnd();
							}
						} else { 
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 106:
						if (field.Type == TType.Struct) {
							GlobalProfile = new DGlobalProfile();
							GlobalProfile.Read(iprot);
						} else { 
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 107:
						if (field.Type == TType.Struct) {
							BagProfile = new DBag();
							BagProfile.Read(iprot);
						} else { 
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 108:
						if (field.Type == TType.List) {
							{
								EquipList = new List<DEquip>();
								TList _list27 = iprot.ReadListBegin();
								for( int _i28 = 0; _i28 < _list27.Count; ++_i28)
								{
									DEquip _elem29;
									_elem29 = new DEquip();
									_elem29 = new DEquip();
									_elem29.Read(iprot);
									EquipList.Add(_elem29);
								}
								iprot.ReadListEnd();
							}
						} else { 
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 109:
						if (field.Type == TType.List) {
							{
								HeroBagList = new List<DHero>();
								TList _list30 = iprot.ReadListBegin();
								for( int _i31 = 0; _i31 < _list30.Count; ++_i31)
								{
									DHero _elem32;
									_elem32 = new DHero();
									_elem32 = new DHero();
									_elem32.Read(iprot);
									HeroBagList.Add(_elem32);
								}
								iprot.ReadListEnd();
							}
						} else { 
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 110:
						if (field.Type == TType.List) {
							{
								EquipChipList = new List<DChip>();
								TList _list33 = iprot.ReadListBegin();
								for( int _i34 = 0; _i34 < _list33.Count; ++_i34)
								{
									DChip _elem35;
									_elem35 = new DChip();
									_elem35 = new DChip();
									_elem35.Read(iprot);
									EquipChipList.Add(_elem35);
								}
								iprot.ReadListEnd();
							}
						} else { 
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 111:
						if (field.Type == TType.List) {
							{
								HeroChipList = new List<DChip>();
								TList _list36 = iprot.ReadListBegin();
								for( int _i37 = 0; _i37 < _list36.Count; ++_i37)
								{
									DChip _elem38;
									_elem38 = new DChip();
									_elem38 = new DChip();
									_elem38.Read(iprot);
									HeroChipList.Add(_elem38);
								}
								iprot.ReadListEnd();
							}
						} else { 
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 112:
						if (field.Type == TType.List) {
							{
								GemList = new List<DGem>();
								TList _list39 = iprot.ReadListBegin();
								for( int _i40 = 0; _i40 < _list39.Count; ++_i40)
								{
									DGem _elem41;
									_elem41 = new DGem();
									_elem41 = new DGem();
									_elem41.Read(iprot);
									GemList.Add(_elem41);
								}
								iprot.ReadListEnd();
							}
						} else { 
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 113:
						if (field.Type == TType.List) {
							{
								MedicaList = new List<DMedica>();
								TList _list42 = iprot.ReadListBegin();
								for( int _i43 = 0; _i43 < _list42.Count; ++_i43)
								{
									DMedica _elem44;
									_elem44 = new DMedica();
									_elem44 = new DMedica();
									_elem44.Read(iprot);
									MedicaList.Add(_elem44);
								}
								iprot.ReadListEnd();
							}
						} else { 
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 114:
						if (field.Type == TType.List) {
							{
								FriendList = new List<DFriend>();
								TList _list45 = iprot.ReadListBegin();
								for( int _i46 = 0; _i46 < _list45.Count; ++_i46)
								{
									DFriend _elem47;
									_elem47 = new DFriend();
									_elem47 = new DFriend();
									_elem47.Read(iprot);
									FriendList.Add(_elem47);
								}
								iprot.ReadListEnd();
							}
						} else { 
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 115:
						if (field.Type == TType.List) {
							{
								SkyLevelList = new List<DSkyland>();
								TList _list48 = iprot.ReadListBegin();
								for( int _i49 = 0; _i49 < _list48.Count; ++_i49)
								{
									DSkyland _elem50;
									_elem50 = new DSkyland();
									_elem50 = new DSkyland();
									_elem50.Read(iprot);
									SkyLevelList.Add(_elem50);
								}
								iprot.ReadListEnd();
							}
						} else { 
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 116:
						if (field.Type == TType.Struct) {
							Kingdom = new DKingdom();
							Kingdom.Read(iprot);
						} else { 
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 117:
						if (field.Type == TType.List) {
							{
								WorldLevelList = new List<DLevel>();
								TList _list51 = iprot.ReadListBegin();
								for( int _i52 = 0; _i52 < _list51.Count; ++_i52)
								{
									DLevel _elem53;
									_elem53 = new DLevel();
									_elem53 = new DLevel();
									_elem53.Read(iprot);
									WorldLevelList.Add(_elem53);
								}
								iprot.ReadListEnd();
							}
						} else { 
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 118:
						if (field.Type == TType.List) {
							{
								KingdomTenList = new List<DKingdom>();
								TList _list54 = iprot.ReadListBegin();
								for( int _i55 = 0; _i55 < _list54.Count; ++_i55)
								{
									DKingdom _elem56;
									_elem56 = new DKingdom();
									_elem56 = new DKingdom();
									_elem56.Read(iprot);
									KingdomTenList.Add(_elem56);
								}
								iprot.ReadListEnd();
							}
						} else { 
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 119:
						if (field.Type == TType.List) {
							{
								PropList = new List<DProp>();
								TList _list57 = iprot.ReadListBegin();
								for( int _i58 = 0; _i58 < _list57.Count; ++_i58)
								{
									DProp _elem59;
									_elem59 = new DProp();
									_elem59 = new DProp();
									_elem59.Read(iprot);
									PropList.Add(_elem59);
								}
								iprot.ReadListEnd();
							}
						} else { 
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 120:
						if (field.Type == TType.Struct) {
							VipData = new DVip();
							VipData.Read(iprot);
						} else { 
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 121:
						if (field.Type == TType.List) {
							{
								NormalShopList = new List<string>();
								TList _list60 = iprot.ReadListBegin();
								for( int _i61 = 0; _i61 < _list60.Count; ++_i61)
								{
									string _elem62;
									_elem62 = null;
									_elem62 = iprot.ReadString();
									NormalShopList.Add(_elem62);
								}
								iprot.ReadListEnd();
							}
						} else { 
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 122:
						if (field.Type == TType.List) {
							{
								ActivityShopList = new List<string>();
								TList _list63 = iprot.ReadListBegin();
								for( int _i64 = 0; _i64 < _list63.Count; ++_i64)
								{
									string _elem65;
									_elem65 = null;
									_elem65 = iprot.ReadString();
									ActivityShopList.Add(_elem65);
								}
								iprot.ReadListEnd();
							}
						} else { 
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 123:
						if (field.Type == TType.List) {
							{
								PvpShopList = new List<string>();
								TList _list66 = iprot.ReadListBegin();
								for( int _i67 = 0; _i67 < _list66.Count; ++_i67)
								{
									string _elem68;
									_elem68 = null;
									_elem68 = iprot.ReadString();
									PvpShopList.Add(_elem68);
								}
								iprot.ReadListEnd();
							}
						} else { 
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 124:
						if (field.Type == TType.List) {
							{
								KingdomShopList = new List<string>();
								TList _list69 = iprot.ReadListBegin();
								for( int _i70 = 0; _i70 < _list69.Count; ++_i70)
								{
									string _elem71;
									_elem71 = null;
									_elem71 = iprot.ReadString();
									KingdomShopList.Add(_elem71);
								}
								iprot.ReadListEnd();
							}
						} else { 
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 125:
						if (field.Type == TType.List) {
							{
								GuildShopList = new List<string>();
								TList _list72 = iprot.ReadListBegin();
								for( int _i73 = 0; _i73 < _list72.Count; ++_i73)
								{
									string _elem74;
									_elem74 = null;
									_elem74 = iprot.ReadString();
									GuildShopList.Add(_elem74);
								}
								iprot.ReadListEnd();
							}
						} else { 
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 126:
						if (field.Type == TType.Struct) {
							ResShop = new DShop();
							ResShop.Read(iprot);
						} else { 
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 127:
						if (field.Type == TType.Struct) {
							Friend = new DFriend();
							Friend.Read(iprot);
						} else { 
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 128:
						if (field.Type == TType.Struct) {
							Member = new DGuildMember();
							Member.Read(iprot);
						} else { 
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 129:
						if (field.Type == TType.Struct) {
							Guild = new DGuild();
							Guild.Read(iprot);
						} else { 
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 130:
						if (field.Type == TType.Bool) {
							IsCreateRole = iprot.ReadBool();
						} else { 
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 131:
						if (field.Type == TType.Struct) {
							FoodCity = new DFoodCity();
							FoodCity.Read(iprot);
						} else { 
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 132:
						if (field.Type == TType.List) {
							{
								FoodList = new List<DFood>();
								TList _list75 = iprot.ReadListBegin();
								for( int _i76 = 0; _i76 < _list75.Count; ++_i76)
								{
									DFood _elem77;
									_elem77 = new DFood();
									_elem77 = new DFood();
									_elem77.Read(iprot);
									FoodList.Add(_elem77);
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
								TMap _map78 = iprot.ReadMapBegin();
								for( int _i79 = 0; _i79 < _map78.Count; ++_i79)
								{
									string _key80;
									byte[] _val81;
									_key80 = null;
									_val81 = null;
									_key80 = iprot.ReadString();
									_val81 = iprot.ReadBinary();
									Extension[_key80] = _val81;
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
			TStruct struc = new TStruct("MEnterGame");
			oprot.WriteStructBegin(struc);
			TField field = new TField();
			if (WorldId != null && __isset.worldId) {
				field.Name = "worldId";
				field.Type = TType.String;
				field.ID = 1;
				oprot.WriteFieldBegin(field);
				oprot.WriteString(WorldId);
				oprot.WriteFieldEnd();
			}
			if (AccountId != null && __isset.accountId) {
				field.Name = "accountId";
				field.Type = TType.String;
				field.ID = 2;
				oprot.WriteFieldBegin(field);
				oprot.WriteString(AccountId);
				oprot.WriteFieldEnd();
			}
			if (PlayerProfile != null && __isset.playerProfile) {
				field.Name = "playerProfile";
				field.Type = TType.Struct;
				field.ID = 101;
				oprot.WriteFieldBegin(field);
				PlayerProfile.Write(oprot);
				oprot.WriteFieldEnd();
			}
			if (CityProfile != null && __isset.cityProfile) {
				field.Name = "cityProfile";
				field.Type = TType.Struct;
				field.ID = 102;
				oprot.WriteFieldBegin(field);
				CityProfile.Write(oprot);
				oprot.WriteFieldEnd();
			}
			if (BuildingList != null && __isset.buildingList) {
				field.Name = "buildingList";
				field.Type = TType.List;
				field.ID = 103;
				oprot.WriteFieldBegin(field);
				{
					oprot.WriteListBegin(new TList(TType.Struct, BuildingList.Count));
					foreach (DBuilding _iter82 in BuildingList)
					{
						_iter82.Write(oprot);
					}
					oprot.WriteListEnd();
				}
				oprot.WriteFieldEnd();
			}
			if (HeroList != null && __isset.heroList) {
				field.Name = "heroList";
				field.Type = TType.List;
				field.ID = 104;
				oprot.WriteFieldBegin(field);
				{
					oprot.WriteListBegin(new TList(TType.Struct, HeroList.Count));
					foreach (DHero _iter83 in HeroList)
					{
						_iter83.Write(oprot);
					}
					oprot.WriteListEnd();
				}
				oprot.WriteFieldEnd();
			}
			if (DungeonList != null && __isset.dungeonList) {
				field.Name = "dungeonList";
				field.Type = TType.List;
				field.ID = 105;
				oprot.WriteFieldBegin(field);
				{
					oprot.WriteListBegin(new TList(TType.Struct, DungeonList.Count));
					foreach (DDungeon _iter84 in DungeonList)
					{
						_iter84.Write(oprot);
					}
					oprot.WriteListEnd();
				}
				oprot.WriteFieldEnd();
			}
			if (GlobalProfile != null && __isset.globalProfile) {
				field.Name = "globalProfile";
				field.Type = TType.Struct;
				field.ID = 106;
				oprot.WriteFieldBegin(field);
				GlobalProfile.Write(oprot);
				oprot.WriteFieldEnd();
			}
			if (BagProfile != null && __isset.bagProfile) {
				field.Name = "bagProfile";
				field.Type = TType.Struct;
				field.ID = 107;
				oprot.WriteFieldBegin(field);
				BagProfile.Write(oprot);
				oprot.WriteFieldEnd();
			}
			if (EquipList != null && __isset.equipList) {
				field.Name = "equipList";
				field.Type = TType.List;
				field.ID = 108;
				oprot.WriteFieldBegin(field);
				{
					oprot.WriteListBegin(new TList(TType.Struct, EquipList.Count));
					foreach (DEquip _iter85 in EquipList)
					{
						_iter85.Write(oprot);
					}
					oprot.WriteListEnd();
				}
				oprot.WriteFieldEnd();
			}
			if (HeroBagList != null && __isset.heroBagList) {
				field.Name = "heroBagList";
				field.Type = TType.List;
				field.ID = 109;
				oprot.WriteFieldBegin(field);
				{
					oprot.WriteListBegin(new TList(TType.Struct, HeroBagList.Count));
					foreach (DHero _iter86 in HeroBagList)
					{
						_iter86.Write(oprot);
					}
					oprot.WriteListEnd();
				}
				oprot.WriteFieldEnd();
			}
			if (EquipChipList != null && __isset.equipChipList) {
				field.Name = "equipChipList";
				field.Type = TType.List;
				field.ID = 110;
				oprot.WriteFieldBegin(field);
				{
					oprot.WriteListBegin(new TList(TType.Struct, EquipChipList.Count));
					foreach (DChip _iter87 in EquipChipList)
					{
						_iter87.Write(oprot);
					}
					oprot.WriteListEnd();
				}
				oprot.WriteFieldEnd();
			}
			if (HeroChipList != null && __isset.heroChipList) {
				field.Name = "heroChipList";
				field.Type = TType.List;
				field.ID = 111;
				oprot.WriteFieldBegin(field);
				{
					oprot.WriteListBegin(new TList(TType.Struct, HeroChipList.Count));
					foreach (DChip _iter88 in HeroChipList)
					{
						_iter88.Write(oprot);
					}
					oprot.WriteListEnd();
				}
				oprot.WriteFieldEnd();
			}
			if (GemList != null && __isset.gemList) {
				field.Name = "gemList";
				field.Type = TType.List;
				field.ID = 112;
				oprot.WriteFieldBegin(field);
				{
					oprot.WriteListBegin(new TList(TType.Struct, GemList.Count));
					foreach (DGem _iter89 in GemList)
					{
						_iter89.Write(oprot);
					}
					oprot.WriteListEnd();
				}
				oprot.WriteFieldEnd();
			}
			if (MedicaList != null && __isset.medicaList) {
				field.Name = "medicaList";
				field.Type = TType.List;
				field.ID = 113;
				oprot.WriteFieldBegin(field);
				{
					oprot.WriteListBegin(new TList(TType.Struct, MedicaList.Count));
					foreach (DMedica _iter90 in MedicaList)
					{
						_iter90.Write(oprot);
					}
					oprot.WriteListEnd();
				}
				oprot.WriteFieldEnd();
			}
			if (FriendList != null && __isset.friendList) {
				field.Name = "friendList";
				field.Type = TType.List;
				field.ID = 114;
				oprot.WriteFieldBegin(field);
				{
					oprot.WriteListBegin(new TList(TType.Struct, FriendList.Count));
					foreach (DFriend _iter91 in FriendList)
					{
						_iter91.Write(oprot);
					}
					oprot.WriteListEnd();
				}
				oprot.WriteFieldEnd();
			}
			if (SkyLevelList != null && __isset.skyLevelList) {
				field.Name = "skyLevelList";
				field.Type = TType.List;
				field.ID = 115;
				oprot.WriteFieldBegin(field);
				{
					oprot.WriteListBegin(new TList(TType.Struct, SkyLevelList.Count));
					foreach (DSkyland _iter92 in SkyLevelList)
					{
						_iter92.Write(oprot);
					}
					oprot.WriteListEnd();
				}
				oprot.WriteFieldEnd();
			}
			if (Kingdom != null && __isset.kingdom) {
				field.Name = "kingdom";
				field.Type = TType.Struct;
				field.ID = 116;
				oprot.WriteFieldBegin(field);
				Kingdom.Write(oprot);
				oprot.WriteFieldEnd();
			}
			if (WorldLevelList != null && __isset.worldLevelList) {
				field.Name = "worldLevelList";
				field.Type = TType.List;
				field.ID = 117;
				oprot.WriteFieldBegin(field);
				{
					oprot.WriteListBegin(new TList(TType.Struct, WorldLevelList.Count));
					foreach (DLevel _iter93 in WorldLevelList)
					{
						_iter93.Write(oprot);
					}
					oprot.WriteListEnd();
				}
				oprot.WriteFieldEnd();
			}
			if (KingdomTenList != null && __isset.kingdomTenList) {
				field.Name = "kingdomTenList";
				field.Type = TType.List;
				field.ID = 118;
				oprot.WriteFieldBegin(field);
				{
					oprot.WriteListBegin(new TList(TType.Struct, KingdomTenList.Count));
					foreach (DKingdom _iter94 in KingdomTenList)
					{
						_iter94.Write(oprot);
					}
					oprot.WriteListEnd();
				}
				oprot.WriteFieldEnd();
			}
			if (PropList != null && __isset.propList) {
				field.Name = "propList";
				field.Type = TType.List;
				field.ID = 119;
				oprot.WriteFieldBegin(field);
				{
					oprot.WriteListBegin(new TList(TType.Struct, PropList.Count));
					foreach (DProp _iter95 in PropList)
					{
						_iter95.Write(oprot);
					}
					oprot.WriteListEnd();
				}
				oprot.WriteFieldEnd();
			}
			if (VipData != null && __isset.vipData) {
				field.Name = "vipData";
				field.Type = TType.Struct;
				field.ID = 120;
				oprot.WriteFieldBegin(field);
				VipData.Write(oprot);
				oprot.WriteFieldEnd();
			}
			if (NormalShopList != null && __isset.normalShopList) {
				field.Name = "normalShopList";
				field.Type = TType.List;
				field.ID = 121;
				oprot.WriteFieldBegin(field);
				{
					oprot.WriteListBegin(new TList(TType.String, NormalShopList.Count));
					foreach (string _iter96 in NormalShopList)
					{
						oprot.WriteString(_iter96);
					}
					oprot.WriteListEnd();
				}
				oprot.WriteFieldEnd();
			}
			if (ActivityShopList != null && __isset.activityShopList) {
				field.Name = "activityShopList";
				field.Type = TType.List;
				field.ID = 122;
				oprot.WriteFieldBegin(field);
				{
					oprot.WriteListBegin(new TList(TType.String, ActivityShopList.Count));
					foreach (string _iter97 in ActivityShopList)
					{
						oprot.WriteString(_iter97);
					}
					oprot.WriteListEnd();
				}
				oprot.WriteFieldEnd();
			}
			if (PvpShopList != null && __isset.pvpShopList) {
				field.Name = "pvpShopList";
				field.Type = TType.List;
				field.ID = 123;
				oprot.WriteFieldBegin(field);
				{
					oprot.WriteListBegin(new TList(TType.String, PvpShopList.Count));
					foreach (string _iter98 in PvpShopList)
					{
						oprot.WriteString(_iter98);
					}
					oprot.WriteListEnd();
				}
				oprot.WriteFieldEnd();
			}
			if (KingdomShopList != null && __isset.kingdomShopList) {
				field.Name = "kingdomShopList";
				field.Type = TType.List;
				field.ID = 124;
				oprot.WriteFieldBegin(field);
				{
					oprot.WriteListBegin(new TList(TType.String, KingdomShopList.Count));
					foreach (string _iter99 in KingdomShopList)
					{
						oprot.WriteString(_iter99);
					}
					oprot.WriteListEnd();
				}
				oprot.WriteFieldEnd();
			}
			if (GuildShopList != null && __isset.guildShopList) {
				field.Name = "guildShopList";
				field.Type = TType.List;
				field.ID = 125;
				oprot.WriteFieldBegin(field);
				{
					oprot.WriteListBegin(new TList(TType.String, GuildShopList.Count));
					foreach (string _iter100 in GuildShopList)
					{
						oprot.WriteString(_iter100);
					}
					oprot.WriteListEnd();
				}
				oprot.WriteFieldEnd();
			}
			if (ResShop != null && __isset.resShop) {
				field.Name = "resShop";
				field.Type = TType.Struct;
				field.ID = 126;
				oprot.WriteFieldBegin(field);
				ResShop.Write(oprot);
				oprot.WriteFieldEnd();
			}
			if (Friend != null && __isset.friend) {
				field.Name = "friend";
				field.Type = TType.Struct;
				field.ID = 127;
				oprot.WriteFieldBegin(field);
				Friend.Write(oprot);
				oprot.WriteFieldEnd();
			}
			if (Member != null && __isset.member) {
				field.Name = "member";
				field.Type = TType.Struct;
				field.ID = 128;
				oprot.WriteFieldBegin(field);
				Member.Write(oprot);
				oprot.WriteFieldEnd();
			}
			if (Guild != null && __isset.guild) {
				field.Name = "guild";
				field.Type = TType.Struct;
				field.ID = 129;
				oprot.WriteFieldBegin(field);
				Guild.Write(oprot);
				oprot.WriteFieldEnd();
			}
			if (__isset.isCreateRole) {
				field.Name = "isCreateRole";
				field.Type = TType.Bool;
				field.ID = 130;
				oprot.WriteFieldBegin(field);
				oprot.WriteBool(IsCreateRole);
				oprot.WriteFieldEnd();
			}
			if (FoodCity != null && __isset.foodCity) {
				field.Name = "foodCity";
				field.Type = TType.Struct;
				field.ID = 131;
				oprot.WriteFieldBegin(field);
				FoodCity.Write(oprot);
				oprot.WriteFieldEnd();
			}
			if (FoodList != null && __isset.foodList) {
				field.Name = "foodList";
				field.Type = TType.List;
				field.ID = 132;
				oprot.WriteFieldBegin(field);
				{
					oprot.WriteListBegin(new TList(TType.Struct, FoodList.Count));
					foreach (DFood _iter101 in FoodList)
					{
						_iter101.Write(oprot);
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
					foreach (string _iter102 in Extension.Keys)
					{
						oprot.WriteString(_iter102);
						oprot.WriteBinary(Extension[_iter102]);
					}
					oprot.WriteMapEnd();
				}
				oprot.WriteFieldEnd();
			}
			oprot.WriteFieldStop();
			oprot.WriteStructEnd();
		}
		
		public override string ToString() {
			StringBuilder __sb = new StringBuilder("MEnterGame(");
			__sb.Append("WorldId: ");
			__sb.Append(WorldId);
			__sb.Append(",AccountId: ");
			__sb.Append(AccountId);
			__sb.Append(",PlayerProfile: ");
			__sb.Append(PlayerProfile == null ? "<null>" : PlayerProfile.ToString());
			__sb.Append(",CityProfile: ");
			__sb.Append(CityProfile == null ? "<null>" : CityProfile.ToString());
			__sb.Append(",BuildingList: ");
			__sb.Append(BuildingList);
			__sb.Append(",HeroList: ");
			__sb.Append(HeroList);
			__sb.Append(",DungeonList: ");
			__sb.Append(DungeonList);
			__sb.Append(",GlobalProfile: ");
			__sb.Append(GlobalProfile == null ? "<null>" : GlobalProfile.ToString());
			__sb.Append(",BagProfile: ");
			__sb.Append(BagProfile == null ? "<null>" : BagProfile.ToString());
			__sb.Append(",EquipList: ");
			__sb.Append(EquipList);
			__sb.Append(",HeroBagList: ");
			__sb.Append(HeroBagList);
			__sb.Append(",EquipChipList: ");
			__sb.Append(EquipChipList);
			__sb.Append(",HeroChipList: ");
			__sb.Append(HeroChipList);
			__sb.Append(",GemList: ");
			__sb.Append(GemList);
			__sb.Append(",MedicaList: ");
			__sb.Append(MedicaList);
			__sb.Append(",FriendList: ");
			__sb.Append(FriendList);
			__sb.Append(",SkyLevelList: ");
			__sb.Append(SkyLevelList);
			__sb.Append(",Kingdom: ");
			__sb.Append(Kingdom == null ? "<null>" : Kingdom.ToString());
			__sb.Append(",WorldLevelList: ");
			__sb.Append(WorldLevelList);
			__sb.Append(",KingdomTenList: ");
			__sb.Append(KingdomTenList);
			__sb.Append(",PropList: ");
			__sb.Append(PropList);
			__sb.Append(",VipData: ");
			__sb.Append(VipData == null ? "<null>" : VipData.ToString());
			__sb.Append(",NormalShopList: ");
			__sb.Append(NormalShopList);
			__sb.Append(",ActivityShopList: ");
			__sb.Append(ActivityShopList);
			__sb.Append(",PvpShopList: ");
			__sb.Append(PvpShopList);
			__sb.Append(",KingdomShopList: ");
			__sb.Append(KingdomShopList);
			__sb.Append(",GuildShopList: ");
			__sb.Append(GuildShopList);
			__sb.Append(",ResShop: ");
			__sb.Append(ResShop == null ? "<null>" : ResShop.ToString());
			__sb.Append(",Friend: ");
			__sb.Append(Friend == null ? "<null>" : Friend.ToString());
			__sb.Append(",Member: ");
			__sb.Append(Member == null ? "<null>" : Member.ToString());
			__sb.Append(",Guild: ");
			__sb.Append(Guild == null ? "<null>" : Guild.ToString());
			__sb.Append(",IsCreateRole: ");
			__sb.Append(IsCreateRole);
			__sb.Append(",FoodCity: ");
			__sb.Append(FoodCity == null ? "<null>" : FoodCity.ToString());
			__sb.Append(",FoodList: ");
			__sb.Append(FoodList);
			__sb.Append(",Extension: ");
			__sb.Append(Extension);
			__sb.Append(")");
			return __sb.ToString();
		}
		
	}
	
}
