/*
 * Keeps the camera locked on one scene object along a single axis, and ends the step when that
 * object goes away. The target is resolved once: on the first run for trigger type 0, on a
 * matching event, or for trigger 3 with "Waiting" once the waiting panel is hidden. From then on,
 * every run checks that the target is still the same object and copies its x or y into the
 * camera's local position.
 */
using UnityEngine;
using FennoDex.Application;
using com.model.bean.game.spec;

// 镜头跟随某个物体移动
public class NewbStepCameraFollow : NewbStep
{
    public NewbStepCameraFollow(INewb s, NewbFSM fsm)
        : base(s, fsm)
    {
        targetPath = s.Param[0];
        followDirection = s.Param[1];
    }

    override public void onEnter()
    {
        base.onEnter();
    }

    override public void run()
    {
        base.run();

        if (!canBeRun)
            return;

        if (triggerType == 0)
            processImpl();
        
        // Trigger 3 with "Waiting" starts the step once the waiting panel has closed.
        if (triggerType == 3 && spec.TriggerParam[0].Equals("Waiting") && FennoDex.UI.UIManager.waiting.isShow == false)
        {
            processImpl();
        }


        if (sw == true)
        {
            //如果当前场景下的没有在目标物体，自动完成这个任务。
            Transform target = targetParent != null ? targetParent.FindChild(targetName) : this.target;
            // A different instance id means the name now belongs to another object, for example
            // one made after the old one was destroyed, and the step ends.
            if (target == null || target.gameObject.GetInstanceID() != targetId)
            {
                fsm.executeNextStep(true);
                return;
            }

            // A direction other than "x" or "y" moves nothing, and the step waits for the target
            // to vanish.
            if (followDirection.Equals("x") == true)
            {
                // The world position is turned into the camera parent's space so that only one
                // local axis is overwritten; the jump is immediate, with no easing.
                Vector3 targetPos = cameraTransform.parent.InverseTransformPoint(target.position);
                cameraTransform.localPosition = new Vector3(targetPos.x, cameraTransform.localPosition.y, cameraTransform.localPosition.z);
            }
            else if (followDirection.Equals("y") == true)
            {
                Vector3 targetPos = cameraTransform.parent.InverseTransformPoint(target.position);
                cameraTransform.localPosition = new Vector3(cameraTransform.localPosition.x, targetPos.y, cameraTransform.localPosition.z);
            }
        }
        
    }

    override public void processEvent(NewbFSM.NewbEvent eve)
    {
        base.processEvent(eve);
        if (triggerType != 0 && triggerType == (int)eve.type)
        {
            processImpl();
        }
    }

    public override void onExit()
    {
        base.onExit();

    }

    /// <summary>
    /// This resolves the camera and records the target's identity once. If the target is not
    /// found, target stays null and run auto-completes the step.
    /// </summary>
    private void processImpl()
    {
        if (sw == false)
        {
            sw = true;
            string currentScene = FennoDexApplication.Instance.Variables["current_scene"] as string;
            GameObject root = FennoDexApplication.Instance.Variables[currentScene + "Root"] as GameObject;
            SceneController SceneController = root.GetComponent<SceneController>();
            cameraTransform = SceneController.cameraTrans;

            GameObject targetGame = GameObject.Find(targetPath);
            if (targetGame != null)
            {
                target = targetGame.transform;
                targetId = targetGame.GetInstanceID();
                targetName = targetGame.name;
                targetParent = target.parent;
            }
        }
    }

    private string targetPath;
    private string followDirection;
    private Transform target;
    private Transform cameraTransform;
    private Transform targetParent;
    private int   targetId;
    private string targetName;
    bool sw = false;

}
