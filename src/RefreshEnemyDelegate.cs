/*
 * Asks the server for a new set of arena enemies. The reply's ReArenaList is appended to its
 * TenArenaList, and the merged list is sorted by Ranking_K from highest to lowest and stored as
 * "RandEnemyList". Every thumbnail in the scene controller's itemArray is then redrawn.
 */
using FennoDex.Delegate;
using FennoDex.Event;
using FennoDex.Util;
using FennoDex.UI;
using FennoDex.Network.Http.Request;
using FennoDex.Network.Http;
using FennoDex.Config;
using FennoDex.Application;
using com.model.thrift.game;
using com.message.thrift.city;
using UnityEngine;

public class RefreshEnemyDelegate : UIDelegate {
	
	
	public void onClick(GameObject obj)
	{
		HttpRequest request = HttpRequest.createInstance(typeof(MArenaOperation));
		request.HandleMessage = handleHttpMessage;
		MArenaOperation op = request.RequestData as MArenaOperation;
		op.OpType = MArenaOperationConstants.REFRESH_ENEMY;
		HttpTransport.Instance.post(request);
		UIManager.waiting.show();
	}
	
    private void handleHttpMessage(IRequest req)
    {    
        MArenaOperation op = MessageUtil.getResponseData(req) as MArenaOperation;
		// 加在一起
		if(op.ReArenaList != null) {
			foreach(DArena arena in op.ReArenaList) {
				op.TenArenaList.Add(arena);
			}
			op.TenArenaList.Sort(comPare);
			LuaUtil.setValueWithKeyToDictionary<string>(FennoDexApplication.Instance.Variables, "RandEnemyList", op.TenArenaList);
		}
		// Thumbnails are redrawn whether or not the reply carried a ReArenaList; without one, the
		// stored list keeps its old value.
		GameObject parent = FennoDexApplication.Instance.Variables["PvpSceneRoot"] as GameObject;
		PvpController ctrl = parent.GetComponent<PvpController>();
		foreach(Transform item in ctrl.itemArray) {
			ctrl.updateThumbs(item);
		}
		
        K0Util.instance.checkMessageExtension(op);
		UIManager.waiting.hide();
    }
	
	/// <summary>
	/// This is a descending comparer: Ranking_K values 7 and 3 return -1, so 7 sorts first, and
	/// equal values return 0.
	/// </summary>
	private int comPare(DArena left, DArena right) {
		if(left.Ranking_K > right.Ranking_K) {
			return -1;
		} else if(left.Ranking_K < right.Ranking_K){
			return 1;
		} 
		
		return 0;
	}
}
