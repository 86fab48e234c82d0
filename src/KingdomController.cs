/*
 * Drives the king character's avatar. It holds the kingdom's server data and its kingdom spec, and
 * builds the "KINGMan" avatar from cached assets. The avatar is dressed from the spec's face parts
 * and from one equipment per equipment type, with part paths suffixed by the kingdom id. `setData`
 * only accepts data with a higher `Mark` and loads the spec the first time. The reload and unload
 * overrides create and release the avatar through `CacheManager`, and `resetAvator` runs them in
 * that order to rebuild it.
 */
using UnityEngine;
using System.Collections.Generic;

using FennoDex.StateMachine;
using FennoDex.Cache;
using FennoDex.Util;
using FennoDex.Application;

using com.model.thrift.game;
using com.model.bean.game.spec;


public class KingdomController : HeroController {
	public KingdomController ():base() {
	}

	public DKingdom data { get; set; }
	public IKingdom kingSpec { get; set; }

	/// <summary>
	/// Keeps only newer data: the first value is always stored, and later values replace it only
	/// when their `Mark` is strictly greater, so an equal or older `Mark` returns early. The spec
	/// is looked up once as "kingdom-" plus `KingdomImage`, and only if none was set before.
	/// </summary>
	public void setData( DKingdom data ) {
		if( this.data == null ) {
			this.data = data;
		} else {
			if( this.data.Mark < data.Mark ){
			} else {
				return ;
			}
		}
		this.data = data;

		if( kingSpec == null ) {
			string kingkey = "kingdom-"+this.data.KingdomImage;
			kingSpec = FennoDexApplication.getSpecItem<IKingdom>( kingkey );
		}
	}


	public void setSpec( IKingdom spec ) {
		kingSpec = spec;
	}


	/**
	 * 重新设置avator
	 */
	public void resetAvator() {
		// Unloading first clears `avator`, which is what lets `onReload` pass its null check and
		// build a fresh avatar.
		onUnload();
		onReload();
	}

	protected override void onReload() {
		// Builds only when no avatar exists and a spec is known, yet `Loaded` is set true in every
		// case.
		if( avator == null && kingSpec != null ) {
			
			avator = CacheManager.loadGameObject( "Global", "KINGMan" );
			avatorCtrl = avator.GetComponent<RoleAvatorController>();
			avatorCtrl.baseAnimation = baseAnimation;
			avatorCtrl.rate = rate;
			LuaUtil.initGameObject( avator, transform, "KINGMan" );
			
			// 调整图层
			avatorCtrl.exchangeLayer( avator, gameObject.layer );
			
			// `equipments` maps a part prefix to a part path, so a dictionary key allows one path
			// per prefix. `equTypeToEquRefMap` maps an equipment type to an equipment ref id.
			Dictionary<string,string> equipments = new Dictionary<string, string>();
			Dictionary<int, string> equTypeToEquRefMap = new Dictionary<int, string>();
			// With server data, the equipped items are filed by their spec type. Without it, the
			// spec's default equipment list is used, and the first entry of each type wins.
			if( data!=null ) {
				foreach( DEquip equ in data.EquipList ) {
					IEquip spec = FennoDexApplication.getSpecItem<IEquip>( equ.RefId );
					if( spec != null ) {
						LuaUtil.setValueWithKeyToDictionary<int>( equTypeToEquRefMap, spec.Type, equ.RefId );
					}
				}
			} else {
				foreach( string equip in kingSpec.Equip ) {
					IEquip spec = FennoDexApplication.getSpecItem<IEquip>( equip );
					if( spec != null && !equTypeToEquRefMap.ContainsKey( spec.Type ) ) {
						equTypeToEquRefMap.Add( spec.Type, equip );
					}
				}
			}
			
			foreach( string face in kingSpec.Face ) {
				string faceUrl = string.Empty;
				// Empty and "null" entries are skipped.
				if( face.Equals( string.Empty ) || face.Equals( "null" ) ) {
					continue ;
				}
				// A part keeps its first two '-' segments and gains the kingdom suffix, e.g.
				// "A-HE-3" under "kingdom-2" becomes "A-HE-2". Other kingdom ids leave the path
				// empty.
				string[] fs = face.Split( '-' );
				if( kingSpec.Id.Equals( "kingdom-1" ) ) {
					faceUrl = fs[0]+"-"+fs[1]+"-1";
				} else if( kingSpec.Id.Equals( "kingdom-2" ) ) {
					faceUrl = fs[0]+"-"+fs[1]+"-2";
				}
				LuaUtil.setValueWithStringKeyToDictionary( equipments, fs[0], faceUrl );
			}
			
			// Equipment element parts are written after the face parts, under the same prefix keys
			// and through the same helper.
			foreach( int equType in equTypeToEquRefMap.Keys ) {
				string equId = equTypeToEquRefMap[equType];
				IEquip spec = FennoDexApplication.getSpecItem<IEquip> ( equId );
				foreach( string equElement in spec.ElementId ) {
					if( equElement.Equals( string.Empty ) || equElement.Equals( "null" ) ) {
						continue ;
					}
					string[] es = equElement.Split( '-' );
					string eu = string.Empty;
					if( kingSpec.Id.Equals( "kingdom-1" ) ) {
						eu = es[0]+"-"+es[1]+"-1";
					} else if( kingSpec.Id.Equals( "kingdom-2" ) ) {
						eu = es[0]+"-"+es[1]+"-2";
					}
					LuaUtil.setValueWithStringKeyToDictionary( equipments, es[0], eu );
				}
			}
			
			
			
			// After the parts are applied, the "A-MO-1" component is hidden and the facing is
			// restored from `isRight`.
			avatorCtrl.updateRoleAvator( new List<string>(equipments.Values) );
			avatorCtrl.getComponent( "A-MO-1" ).SetActive( false );
			
			animationObj = avatorCtrl.getAnimationObject();
			
			if( isRight ) {
				avatorCtrl.turnRightImpl();
			} else {
				avatorCtrl.turnLeftImpl();
			}
			
		}
		Loaded = true;
	}

	protected override void onUnload() {
		// Returns the avatar to the same cache group and key it was loaded from, then clears every
		// reference that `onReload` set.
		if( avator != null && kingSpec != null ) {
			CacheManager.unloadGameObject( "Global", "KINGMan", avator );
			avator = null;
			avatorCtrl = null;
			animationObj = null;
			Loaded = false;
		}
	}


	/// <summary>
	/// Hands the two positions and the `cha` value to a repeat-move state through its param keys,
	/// then pushes that state on the state machine.
	/// </summary>
	public void moveRepite( Vector3 star, Vector3 end, float cha ) {
		HeroMoveRepeatState state = new HeroMoveRepeatState();
		state.param.Add( "position_1", star );
		state.param.Add( "position_2", end );
		state.param.Add( "rand", cha );
		fsm.pushState( state, true );
	}
}
