/*
 * Walks a UI role in a straight line to a target position frame by frame, driving a
 * UIRoleController. execute takes the controller from roleCtrl or monsterCtrl, chooses newSpeed or
 * the inspector speed, turns the role and computes the unit direction. It finishes immediately if
 * the target is already reached. Update steps, clamps and sets idle on arrival, and resume
 * recomputes the direction.
 */
using UnityEngine;
using FennoDex.Event;
using FennoDex.Action;
using FennoDex.Util;

/*移动到指定位置--单次移动--无AI*/
public class UIMoveToAction : FrameAction
{
    private UIRoleController roleCtrl;
    private Vector3 targetPos;
    public float speed;
    public float maxSpeed;

    public GameObject roleObject;
    private Vector3 direction;
    public float rate=1;
    public override void execute(IEvent e)
    {
        base.execute(e);
        System.Object ctrl = null;
        System.Object newSpeed = null;

        bool targetFlagT = e.Param.TryGetValue("roleCtrl", out ctrl);
        bool targetFlagS = e.Param.TryGetValue("newSpeed", out newSpeed);

        // The monsterCtrl key is read only when roleCtrl is missing, and the indexer throws if
        // that key is absent too.
        roleCtrl = ctrl as UIRoleController;
        if (!targetFlagT)
        {
            roleCtrl = e.Param["monsterCtrl"] as UIRoleController;
        }

        if (targetFlagS)
        {
            maxSpeed = (float)e.Param["newSpeed"];
        }
        else {
            maxSpeed = speed;
        }

        targetPos = (Vector3)e.Param["targetPos"];

        //修复 roleObject为空的情况
        if (roleObject == null)
        {
            roleObject = roleCtrl.gameObject;
        }

        initMove();

        //修复坐标超过终点的bug
        Vector3 localPos = roleObject.transform.localPosition;
        // An axis coordinate snaps to the target once it has met or passed it in the travel
        // direction; a direction of 0 on an axis is treated as positive.
        if (direction.y >= 0 && localPos.y >= targetPos.y)
        {
            localPos.y = targetPos.y;
        }
        else if (direction.y < 0 && localPos.y <= targetPos.y)
        {
            localPos.y = targetPos.y;
        }

        if (direction.x >= 0 && localPos.x >= targetPos.x)
        {
            localPos.x = targetPos.x;
        }
        else if (direction.x < 0 && localPos.x <= targetPos.x)
        {
            localPos.x = targetPos.x;
        }

        // A non-positive dot product of the remaining offset and the direction means arrival. For
        // example, direction (0,-1), y 1 and target y 4 give remaining (0,3) and a dot of -3, so
        // the role is placed on the target and the action ends.
        if (Vector2.Dot(targetPos - localPos, direction) <= 0)
        {
            localPos.x =targetPos.x;
            localPos.y = targetPos.y;
            roleObject.transform.localPosition = localPos;

            this.finish();
            return;
        }
        roleCtrl.setBaseAnimation("walk",rate);
    }

    private void initMove()
    {
        if (roleCtrl != null)
        {
            Vector3 fromPos = roleObject.transform.localPosition;
            if (fromPos.x < targetPos.x)
            {
                roleCtrl.turnRight();
            }
            else if (fromPos.x > targetPos.x)
            {
                roleCtrl.turnLeft();
            }
            direction = LuaUtil.getNormalized(fromPos, targetPos);
            roleObject.transform.localPosition = new Vector3(fromPos.x, fromPos.y, targetPos.z);
        }
    }

    void Update()
    {
        if (Finished || isPaused)
        {
            return;
        }

        // Steps along the unit direction scaled by maxSpeed and deltaTime; the clamping below
        // keeps a long frame from carrying the role past the target.
        roleObject.transform.Translate(direction.x * Time.deltaTime * maxSpeed, direction.y * Time.deltaTime * maxSpeed, 0);
        
        //修复坐标超过终点的bug
        Vector3 localPos = roleObject.transform.localPosition;
        if (direction.y >= 0 && localPos.y >= targetPos.y)
        {
            localPos.y = targetPos.y;
        }
        else if (direction.y < 0 && localPos.y <= targetPos.y)
        {
            localPos.y = targetPos.y;
        }

        if (direction.x >= 0 && localPos.x >= targetPos.x)
        {
            localPos.x = targetPos.x;
        }
        else if (direction.x < 0 && localPos.x <= targetPos.x)
        {
            localPos.x = targetPos.x;
        }
        if (Vector2.Dot(targetPos - localPos, direction) <= 0)
        {
            localPos.x = targetPos.x;
            localPos.y = targetPos.y;
            roleCtrl.setBaseAnimation("idle", 1f);
            this.finish();
        }

        roleObject.transform.localPosition = localPos;
    }

    public override void resume()
    {
        base.resume();
        initMove();
    }
}
