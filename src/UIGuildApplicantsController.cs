/*
 * Lists a guild's applicants. `init` receives the guild, posts a `GET_APPLICANT_LIST` operation
 * for its id and shows the waiting indicator. The response callback adds one item per applicant
 * under the grid, repositions the grid, and hides the indicator.
 */
using UnityEngine;
using com.model.thrift.game;
using FennoDex.UI;
using FennoDex.Network.Http.Request;
using FennoDex.Network.Http;
using FennoDex.Util;
using com.message.thrift.city;

/// <summary>
/// 申请者列表
/// </summary>
public class UIGuildApplicantsController : UIController {
		 

	public GameObject itemPrefab;
	public Transform gridTrans;

	private DGuild guild;

	public override void init( object param ) {
		guild = param as DGuild;

		HttpRequest req = HttpRequest.createInstance( typeof( MGuildOperation ) );
		req.HandleMessage = new RequestCallback ( handleMessage );
		MGuildOperation msg = req.RequestData as MGuildOperation;
		msg.OpType = MGuildOperationConstants.GET_APPLICANT_LIST;
		msg.GuildId = guild.Id_I;
		HttpTransport.Instance.post( req );
		UIManager.waiting.show();
	}

	/// <summary>
	/// The waiting indicator is hidden even when no applicant list comes back. In that case no
	/// items are created.
	/// </summary>
	private void handleMessage( IRequest req ) {
		MGuildOperation msg = MessageUtil.getResponseData( req ) as MGuildOperation;
		if( msg.ApplicantList != null ) {
			foreach( DGuildMember member in msg.ApplicantList ) {
				GameObject prefab = Instantiate( itemPrefab ) as GameObject;
				prefab.initGameObject( gridTrans );
				UIItemController ctrl = prefab.GetComponent<UIItemController>();
				ctrl.InitItem( member );
			}
			gridTrans.GetComponent<UIGrid>().Reposition();
		}
		UIManager.waiting.hide();
	}
}
