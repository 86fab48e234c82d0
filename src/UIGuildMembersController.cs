/*
 * Builds the guild member list view. init reads the shared member list, sorts it by Rank ascending
 * and creates one item for every member except the current player. It then asks the grid to lay
 * the items out.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

using FennoDex.Application;
using FennoDex.UI;
using FennoDex.Util;
using com.model.bean.game;
using com.model.thrift.game;

public class UIGuildMembersController : UIController
{
		public List<DGuildMember> memberList{ get; set; }
		public GameObject itemPrefab;
		public Transform gridTrans;
		private DGuild guild;
		private bool isInited;
    
		public override void init (System.Object param)
		{
				guild = param as DGuild;
				memberList = FennoDexApplication.Instance.Variables ["GuildMemberList"] as List<DGuildMember>;
		
				DPlayerProfile profile = FennoDexApplication.Instance.Variables ["DPlayerProfile"] as DPlayerProfile;
        
				// Sort works in place, so the shared "GuildMemberList" stays reordered for every
				// other reader of that variable.
				memberList.Sort (memberComparer);
				foreach (DGuildMember member in memberList) {
						if (!member.Id_I.Equals (profile.Id_I)) {
								GameObject itemObj = Instantiate (itemPrefab) as GameObject;
								LuaUtil.initGameObject (itemObj, gridTrans);
								UIGuildMemberItemController item = itemObj.GetComponent<UIGuildMemberItemController> ();
								item.setData (member, true);
						}
				}
				gridTrans.GetComponent<UIGrid> ().Reposition ();
		}

		/// <summary>
		/// Orders by Rank ascending: ranks 3 and 1 return 1, so the rank-1 member comes first.
		/// Equal ranks return 0, and List.Sort is not stable, so their relative order is
		/// unspecified.
		/// </summary>
		private int memberComparer (DGuildMember left, DGuildMember right)
		{
				if (left.Rank == right.Rank) {
						return 0;
				} else if (left.Rank > right.Rank) {
						return 1;
				} else {
						return -1;
				}
		}
}
