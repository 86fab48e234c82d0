/*
 * Hotel screen: Start sets the background, and init adds four pub item prefabs under the grid.
 */
using UnityEngine;
using FennoDex.Util;
using FennoDex.UI;
using FennoDex.Application;
using FennoDex.Network.Http;
using FennoDex.Network.Http.Request;
using com.model.thrift.game;
using ICSharpCode.SharpZipLib.Zip.Compression;
using com.model.bean.game.spec;
using com.message.thrift.city;
using FennoDex.Network.Http;

public class UIHotelController : UIController
{
    public Transform grid;
    public GameObject pubItemPrefab;


    void Start()
    {
        initBackground();
    }

    public override void init(object param)
    {
        // Each init call adds four more items; existing children of the grid are not cleared.
        for (int i = 0; i < 4; i++)
        {
            GameObject world = Instantiate(pubItemPrefab) as GameObject;
            LuaUtil.initGameObject(world, grid);
        }
    }
}
