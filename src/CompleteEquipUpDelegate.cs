/*
 * Closes the artifact upgrade panel by destroying its root object when the button is clicked.
 */
using FennoDex.Delegate;
using com.model.thrift.game;
using FennoDex.UI;
using FennoDex.Network.Http.Request;
using FennoDex.Network.Http;
using FennoDex.Loader;
using FennoDex.Util;
using FennoDex.Cache;

/// <summary>
/// 神器升阶界面delegate
/// </summary>
public class CompleteEquipUpDelegate : UIDelegate 
{
    public UnityEngine.GameObject uiRoot;      

    public void onClick(UnityEngine.GameObject obj)
    {
        // DestroyImmediate removes the object at once instead of at the end of the frame.
        UnityEngine.Object.DestroyImmediate(uiRoot);

    }    
}
