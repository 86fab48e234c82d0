/*
 * Wanders a dog model back and forth along the x axis, between its starting world position and a
 * point 1000 units to the right. Start creates the model if needed, finds its Animator and
 * RoleAvatorController under the child "dog", and sets the walk and run speeds. Every three
 * seconds, Update picks a random animation from the half of dogState that matches the current
 * heading. While heading right it picks from the _L values, and while heading left from the
 * others, and it records whether the chosen state moves. Each frame it moves the dog toward endPos
 * or startPos. At either end it turns the dog around and switches its walk animation.
 */
using UnityEngine;
using FennoDex.Controller;
using FennoDex.Util;
using System;

/******************************************
 * description：医院的狗狗
 * *****************************************/
public class DogAIController : ReloadableController, IInteractional
{
    public GameObject homeRoot;
    public GameObject avatorPrefab;
    private Transform cameraTrans;//镜头组件
    private RoleAvatorController roleCtrl;//狗模型组件
    private GameObject avator;//狗物体

    /// <summary>
    /// Values 1 to 6 form the _L set and values 7 to 12 the plain set. Update indexes
    /// Enum.GetValues by value minus one, so the values must stay contiguous from 1 in this order.
    /// </summary>
    enum dogState
    {
        DOG_IDLE_L = 1,
        DOG_WALK_L = 2,
        DOG_RUN_L = 3,
        DOG_JIAO_L = 4,
        DOG_DENGYAN_L = 5,
        DOG_TAOQI_L = 6,
        DOG_IDLE = 7,
        DOG_WALK = 8,
        DOG_RUN = 9,
        DOG_JIAO = 10,
        DOG_DENGYAN = 11,
        DOG_TAOQI = 12,
    }
    private Animator dogAnimator;//狗的动画
    private GameObject dogObj;
    private Vector3 startPos;
    private Vector3 endPos;
    private float dogWalkSpeed;
    private float dogRunSpeed;
    private bool isRight;
    private bool isLeft;
    private bool isMove;
    /// <summary>
    /// Seconds since the last random pick; once it passes 3 a new state is chosen and it is reset.
    /// </summary>
    private float timer;
    /// <summary>
    /// The last picked state number. The movement step reads it as well: only 2 and 3 move right
    /// and only 8 and 9 move left.
    /// </summary>
    private int randomState;
    void Start()
    {
        if (avator == null)
        {
            avator = Instantiate(avatorPrefab) as GameObject;
            // The lookups below expect this transform to have a child named "dog", and that child
            // to have a child named "GOU-1a"; if either is missing, FindChild returns null and
            // Start throws.
            LuaUtil.initGameObject(avator, this.transform, "dog");
        }
        dogAnimator = this.transform.FindChild("dog").FindChild("GOU-1a").gameObject.GetComponent<Animator>();
        roleCtrl = this.transform.FindChild("dog").gameObject.GetComponent<RoleAvatorController>();
        startPos = this.transform.position;
        // The right turning point is 1000 world units along x from where the dog starts.
        endPos = new Vector3(1000 + this.transform.position.x, this.transform.position.y, this.transform.position.z);
        refCameraTrans = homeRoot.GetComponent<HomeController>().cameraTrans;
        // Speeds are in units per second because Update scales them by Time.deltaTime.
        dogWalkSpeed = 60;
        dogRunSpeed = 100;
        // The dog starts heading left, but it sits at startPos, so the first Update's end check at
        // once turns it to head right.
        isRight = false;
        isMove = false;

    }

    void Update()
    {
     timer += Time.deltaTime;
     if(timer>3&&isRight)
        {            
            // Random.Range with ints excludes the maximum, so this yields 1 to 6, and 3 maps to
            // arr[2], DOG_RUN_L.
            randomState = UnityEngine.Random.Range(1,7);
            dogState[] arr = Enum.GetValues(typeof(dogState)) as dogState[];
            dogState enums = arr[randomState - 1];
            setDogState(enums);
            // Only walk (2) and run (3) move the dog; idle, jiao, dengyan and taoqi keep it in
            // place until the next pick.
            if (randomState == 1 || randomState == 4||randomState==5||randomState==6)
            {
                isMove = false;
            }
            else 
            {
                isMove = true;
            }
            timer = 0;
         }
     else if (timer > 3 && !isRight)
     {
         // This yields 7 to 12, e.g. 9 maps to arr[8], DOG_RUN.
         randomState = UnityEngine.Random.Range(7, 13);
         dogState[] arr = Enum.GetValues(typeof(dogState)) as dogState[];
         dogState enums = arr[randomState - 1];
         setDogState(enums);
         if (randomState == 7 || randomState == 10 || randomState == 11 || randomState == 12)
         {
             isMove = false;
          }
         else
         {
             isMove = true;
         }
        timer = 0;
     }

     // Movement per frame is speed times frame time, e.g. 60 units/s over a 0.02 s frame moves 1.2
     // units. MoveTowards never passes the target.
     if (isRight && isMove&&randomState==2)
        {
            this.transform.position = Vector3.MoveTowards(this.transform.position, endPos, Time.deltaTime * dogWalkSpeed);
        }
     else if(isRight&&isMove&&randomState==3)
     {
         this.transform.position = Vector3.MoveTowards(this.transform.position, endPos, Time.deltaTime * dogRunSpeed);
     }
     else if (!isRight && isMove&&randomState==8)
     {
         this.transform.position = Vector3.MoveTowards(this.transform.position, startPos, Time.deltaTime * dogWalkSpeed);
     }
     else if (!isRight && isMove &&randomState==9)
     {
         this.transform.position = Vector3.MoveTowards(this.transform.position, startPos, Time.deltaTime * dogRunSpeed);
     }   if (this.transform.position.x <= startPos.x + 0.1f)
     {
         // Within 0.1 units of the left end, the dog turns to head right. It plays walk_L, forces
         // randomState 2 so it keeps walking, and is rotated 180 degrees about y. This check runs
         // every frame, whatever the random pick was.
         isRight = true;
         dogAnimator.Play("walk_L");
         randomState = 2;
         Quaternion theRotationEle = new Quaternion();
         theRotationEle.eulerAngles = new Vector3(0f, 180f, 0f);
         this.transform.localRotation = theRotationEle;
         Vector3 pos = this.transform.localPosition;
         this.transform.localPosition = new Vector3(pos.x, pos.y, pos.z);
         isMove = true;
     }
     else if (this.transform.position.x >= endPos.x - 0.1f)
        {
            // Near the right end the dog mirrors the left-end case: it heads left, plays walk,
            // sets randomState 8 and resets its rotation to zero.
            isRight = false;
           dogAnimator.Play("walk");
           randomState = 8;
            Quaternion theRotationWan = new Quaternion();
            theRotationWan.eulerAngles = new Vector3(0f, 0f, 0f);
            this.transform.localRotation = theRotationWan;
            Vector3 pos = this.transform.localPosition;
            this.transform.localPosition = new Vector3(pos.x, pos.y, pos.z);
            isMove = true;
        }
    }
    /// <summary>
    /// Maps each dogState to an Animator state name, so these strings must match the state names in
    /// the dog's Animator.
    /// </summary>
    private void setDogState(dogState stateNum)    {
     switch (stateNum)
        {
            case dogState.DOG_IDLE_L:
                dogAnimator.Play("idle_L");
                break;
            case dogState.DOG_WALK_L:
                dogAnimator.Play("walk_L");
                break;
            case dogState.DOG_RUN_L:
                dogAnimator.Play("run_L");
                break;
            case dogState.DOG_JIAO_L:
                dogAnimator.Play("jiao_L");
                break;
            case dogState.DOG_DENGYAN_L:
                dogAnimator.Play("dengyan_L");
                break;
            case dogState.DOG_TAOQI_L:
                dogAnimator.Play("taoqi_L");
                break;
                case dogState.DOG_IDLE:
                dogAnimator.Play("idle");
                break;
            case dogState.DOG_WALK:
                dogAnimator.Play("walk");
                break;
            case dogState.DOG_RUN:
                dogAnimator.Play("run");
                break;
            case dogState.DOG_JIAO:
                dogAnimator.Play("jiao");
                break;
            case dogState.DOG_DENGYAN:
                dogAnimator.Play("dengyan");
                break;
            case dogState.DOG_TAOQI:
                dogAnimator.Play("taoqi");
                break;
           
        }
    }
}
