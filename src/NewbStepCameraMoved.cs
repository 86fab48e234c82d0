/*
 * Slides the camera along one axis toward a scene object, and ends the step once the camera is
 * within one unit of it. Param gives the target path, the axis and an integer speed factor. As in
 * the follow step, processImpl resolves the target once: on the first run, on a matching event, or
 * when the waiting panel closes for trigger 3. After that, each run first tests for arrival and,
 * if the camera is not there yet, moves it one frame's worth.
 */
using UnityEngine;
using FennoDex.Application;
using com.model.bean.game.spec;

// 相机平滑移动到某个物体的位置
public class NewbStepCameraMoved : NewbStep
{
    public NewbStepCameraMoved(INewb s, NewbFSM fsm)
        : base(s, fsm)
    {
        targetPath = s.Param[0];
        followDirection = s.Param[1];
        // Parsed at construction, so a non-integer third parameter throws as the step is built.
        moveSpeed = int.Parse(s.Param[2]);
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

        if (triggerType == 3 && spec.TriggerParam[0].Equals("Waiting") && FennoDex.UI.UIManager.waiting.isShow == false)
        {
            processImpl();
        }


        if (sw == true)
        {
            // A target not in the scene completes the step at once, as NewbStepCameraFollow does.
            if (target == null)
            {
                fsm.executeNextStep(true);
                return;
            }

            // The arrival checks below compare with the target's place of this frame, not the
            // zero it holds before its first move.
            pos = cameraTransform.parent.InverseTransformPoint(target.position);
            // A direction other than "x" or "y" never arrives and never moves, so the step waits
            // on the base condition.
            if (followDirection.Equals("x") == true)
            {
                // Arrival is an open window of one unit on each side: a target at x 10 passes for
                // a camera at x 9.5 but not at exactly 9.
                if ((cameraTransform.localPosition.x > pos.x - 1) && (cameraTransform.localPosition.x < pos.x + 1))
                {
                    fsm.executeNextStep(true);
                    return;
                }
            }

            if (followDirection.Equals("y") == true && cameraTransform.localPosition.y > pos.y - 1)
            {
                if (cameraTransform.localPosition.y < pos.y + 1)
                {
                    fsm.executeNextStep(true);
                    return;
                }
            }
             
            // Lerp closes a fixed share of the remaining gap each frame. Speed 5 at 0.02 s gives a
            // share of 0.1, so a 20 unit gap becomes 18, then 16.2, and so on, slowing as it
            // nears. A share of 1 or more jumps straight to the target.
            if (followDirection.Equals("x") == true)
            {
                pos = cameraTransform.parent.InverseTransformPoint(target.position);
                // Scaled Time.deltaTime ties the move to Time.timeScale, so at a time scale of 0
                // the camera stays put.
                cameraTransform.localPosition = new Vector3(Mathf.Lerp(cameraTransform.localPosition.x, pos.x, moveSpeed * Time.deltaTime), cameraTransform.localPosition.y, cameraTransform.localPosition.z);
            }
            else if (followDirection.Equals("y") == true)
            {
                pos = cameraTransform.parent.InverseTransformPoint(target.position);
                cameraTransform.localPosition = new Vector3(cameraTransform.localPosition.x, Mathf.Lerp(cameraTransform.localPosition.y, pos.y, moveSpeed * Time.deltaTime), cameraTransform.localPosition.z);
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
    /// This runs once, guarded by sw, and resolves the camera from the current scene's root object.
    /// The target stays null if the path finds nothing, and run then completes the step.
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
            }
        }
    }

    

    private string targetPath;
    private string followDirection;
    private Transform target;
    private Transform cameraTransform;
    private int moveSpeed;
    private Vector3 pos;
    bool sw = false;
}
