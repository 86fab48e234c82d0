/*
 * Previews one guardian in three model variants. init takes the guardian id and clones
 * guardianPrefab under each of the first three anchors. It passes setData the id with index 1, 2
 * or 3 and idles each model against viewCamera. close pops one UI level.
 */
using FennoDex.UI;
using UnityEngine;
using FennoDex.Application;
using com.model.bean.game.spec;

public class UIGuardianPreviewController : UIController {

    public Transform[] anchors;

    public Transform viewCamera;

    public GameObject guardianPrefab;

    public override void init(object param)
    {
        string id = (string)param;
        IGuardian guardianSpec = FennoDexApplication.getSpecItem<IGuardian>(id);
        // anchors needs at least three entries, since index i goes into slot i - 1.
        for (int i = 1; i <= 3; i++)
        {
            GameObject obj = Instantiate(guardianPrefab) as GameObject;
            FennoDex.Util.LuaUtil.initGameObject(obj, anchors[i - 1], i + "");
            UIGuardianController controller = obj.GetComponent<UIGuardianController>();
            controller.setData(id, i);
            controller.refCameraTrans = this.viewCamera;
            controller.setBaseAnimation("idle");
        }
    }

    public void close()
    {
        UIManager.Instance.popUI(1);
    }
}
