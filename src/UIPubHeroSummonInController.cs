/*
 * Summon-in panel that only draws its background, and its init takes no action.
 */
using FennoDex.Util;
using FennoDex.Application;
using LitJson;
using com.model.bean.game.spec;
public class UIPubHeroSummonInController : UIController
{
    void Start()
    {
        initBackground();
    }
    public override void init(object param)
    {
    }
}
