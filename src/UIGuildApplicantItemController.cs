/*
 * A list item for one guild applicant that shows the applicant's nickname and level.
 */
using UnityEngine;
using com.model.thrift.game;
using FennoDex.UI;

/// <summary>
/// 申请者项
/// </summary>
public class UIGuildApplicantItemController : UIItemController {
	

	public UILabel name;
	public UILabel level;

	public DGuildMember member { get; set; }

	/// <summary>
	/// Expects a `DGuildMember` as `param`.
	/// </summary>
	public override void InitItem( object param ) {
		member = param as DGuildMember;
		name.text = member.NickName;
		level.text = member.Level.ToString();
	}
}
