/*
 * Switches the application to the scene named in sceneName when clicked.
 */
using FennoDex.Application;
using FennoDex.Delegate;
using UnityEngine;

public class GeneralSwitchSceneDelegate : UIDelegate {

    public string sceneName;
    public void onClick(GameObject obj) 
    {
        FennoDexApplication.switchScene(sceneName);
    }
}
