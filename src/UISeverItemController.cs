using com.model.thrift.@global;

/// <summary>
/// One world (server) in the login screen's server list: shows the world's name and keeps the world
/// and the login screen for the item's handlers. LoginController turns the toggle on for the world
/// currently chosen and off for the others.
/// </summary>
public class UISeverItemController : UIController
{
    public LoginController loginCtrl {get; set;}
    public DWorld world {get; set;}
    public UILabel lab;
    public UnityEngine.GameObject toggle;

    public void initItem(DWorld world, LoginController ctrl) {
        this.world = world;
        loginCtrl = ctrl;
        lab.text = world.Name;
    }
}
