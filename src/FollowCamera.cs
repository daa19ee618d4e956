/*
 * This camera follows the player car, driven by EasyTouch swipes and pinches, and is positioned
 * every physics step. In FREE and the other outside views it orbits CurrentTarget at a damped
 * distance. That distance can be shortened by four linecasts so scenery between car and lens pulls
 * it in. In CARIN it parents itself to a cockpit anchor, turns at most 30 degrees each way, and
 * eases back to centre when no swipe is active. Fingers held by the wheel, gear, brake and pedal
 * controls are ignored, so SetControllers must run before touches arrive. CurrentTarget must be
 * set before the ViewState setter or HardSetPositionRotation run.
 */
using UnityEngine;

public class FollowCamera : MonoBehaviour
{ 
    public Transform CurrentTarget;
    /// <summary>
    /// The cockpit anchor is set through SetCarInPoint; while it is null, the CARIN case leaves the
    /// camera untouched.
    /// </summary>
    private Transform CarInCameraPos;

    public float distance = 15f;
    public float yMinLimit;
    public float yMaxLimit = 85f;
    public float distMinLimit = 10f;
    public float distMaxLimit = 40f;
    /// <summary>
    /// Each damping value is multiplied by Time.deltaTime to give the Lerp fraction per step; 4 at
    /// a 0.02 step moves 8% of the remaining gap.
    /// </summary>
    public float distDamping = 4f;
    public float rotationDamping = 3f;

    /// <summary>
    /// rotationX is the orbit yaw offset added to the target's heading, and rotationY is the pitch.
    /// Both are range-limited in CameraUpdate.
    /// </summary>
    public float rotationX;
    public float rotationY;
    public float rotationZ;
    /// <summary>
    /// These are the cockpit yaw (carInX) and pitch (carInY) offsets in degrees, limited to -30..30
    /// while in CARIN.
    /// </summary>
    public float carInX;
    public float carInY;
    public float carInZ;
    /// <summary>
    /// This is true while a cockpit swipe is in progress; Update only recentres the cockpit view
    /// when it is false.
    /// </summary>
    private bool carInSwipping;

    public bool useRay = true;
    /// <summary>
    /// Only the raycast path uses this smoothed distance; it is kept apart so an obstacle can cut
    /// the applied distance without losing the eased value.
    /// </summary>
    private float distanceTemp;

     
    /// <summary>
    /// Start replaces this with the Default and Retract layers, so an inspector value does not
    /// survive.
    /// </summary>
    public LayerMask isChackColliders;
    /// <summary>
    /// This is the distance actually applied behind the target when placing the camera.
    /// </summary>
    private float dist;

    public MyCarWheel myCarWheel;
    public MyCarBrake myCarBrake;
    public MyCarGear myCarGear;
    public MyPadelDrag myCarPadel;
    
    /// <summary>
    /// This holds the finger position at the previous swipe event; each swipe delta is measured
    /// from it, and it is then updated.
    /// </summary>
    private Vector2 ptCache;

    private float wantedRotationAngleX;
    private float wantedRotationAngleY;
    private float wantedRotationAngleZ;
    private float currentRotationAngleX;
    private float currentRotationAngleY;
    private float currentRotationAngleZ;

    //状态类型
    private ViewState viewState = ViewState.FREE;
    public float Distance { get { return distance; } set { distance = value; } }

    /// <summary>
    /// CARIN gets a nearer clip plane for the cockpit. Any other view restores 0.3 and snaps the
    /// orbit pose at once, which reads CurrentTarget.
    /// </summary>
    public ViewState ViewState
    {
        get {
            return viewState;
        }
        set {
            if (value == ViewState.CARIN)
            {
                //设置车内采用近裁面
                transform.GetComponent<Camera>().nearClipPlane = 0.1f;
            }
            else {
                transform.GetComponent<Camera>().nearClipPlane = 0.3f;
                HardSetPositionRotation();
            }
            viewState = value;
        }
    }

    public void SetCarInPoint(Transform carinPoint)
    {
        CarInCameraPos = carinPoint;
    }

    /// <summary>
    /// Each child must exist under exactly these names; Transform.Find returns null otherwise, and
    /// the GetComponent call on it throws.
    /// </summary>
    public void SetControllers(Transform controllers)
    {
        myCarWheel = controllers.Find("MyCarWheel").GetComponent<MyCarWheel>();
        myCarBrake = controllers.Find("MyCarBrake").GetComponent<MyCarBrake>();
        myCarGear = controllers.Find("MyCarGear").GetComponent<MyCarGear>();
        myCarPadel = controllers.Find("MyCarPadel").GetComponent<MyPadelDrag>();
    }

    //添加摄像机可见层级
    public void AddMaskLayer(int index)
    {
        // The argument is a bit mask, not a layer number; passing 1 << 8 makes layer 8 visible,
        // while passing 8 would add layer 3.
        transform.GetComponent<Camera>().cullingMask = transform.GetComponent<Camera>().cullingMask | index;
    }
    //减少摄像机可见层级
    public void SubMaskLayer(int index)
    {
        // This clears the given mask bits, so 1 << 8 hides layer 8 and leaves the others as they
        // are.
        transform.GetComponent<Camera>().cullingMask = transform.GetComponent<Camera>().cullingMask & ~index;
    }

    // Use this for initialization
    void Start()
    {
        dist = distance;
        distanceTemp = distance;
        isChackColliders = 1 << LayerMask.NameToLayer("Default") | 1 << LayerMask.NameToLayer("Retract");
        
        // Assigning through the property sets the clip plane and snaps the camera to its orbit
        // pose before the first FixedUpdate.
        ViewState = ViewState.FREE;
    }
    //EasyTouch滑动事件
    void OnEnable()
    {
        EasyTouch.On_SwipeStart += On_SwipeStart;
        EasyTouch.On_Swipe += On_Swipe;
        EasyTouch.On_SwipeEnd += On_SwipeEnd;
        EasyTouch.On_TouchUp += On_TouchUp;

        EasyTouch.On_PinchIn += On_PinchIn;
        EasyTouch.On_PinchOut += On_PinchOut;
    }

    void OnDisable()
    {
        // OnDisable and OnDestroy both unsubscribe; removing a delegate that is no longer attached
        // does nothing, so running it twice is harmless.
        UnsubscribeEvent();
    }

    void OnDestroy()
    {
        UnsubscribeEvent();
    }

    void UnsubscribeEvent()
    {
        EasyTouch.On_SwipeStart -= On_SwipeStart;
        EasyTouch.On_Swipe -= On_Swipe;
        EasyTouch.On_SwipeEnd -= On_SwipeEnd;
        EasyTouch.On_TouchUp -= On_TouchUp;

        EasyTouch.On_PinchIn -= On_PinchIn;
        EasyTouch.On_PinchOut -= On_PinchOut;
    }
    /// <summary>
    /// -1 means no finger currently steers the camera; only the finger stored here moves it.
    /// </summary>
    private int fIndex = -1;
    private void On_SwipeStart(Gesture gesture)
    {
        if (gesture == null)
            return;
        //排除游戏操作按钮手指
        if (gesture.fingerIndex == myCarWheel.wheelIndex || gesture.fingerIndex == myCarGear.gearFingerIndex ||
            gesture.fingerIndex == myCarBrake.brakeFingerIndex || gesture.fingerIndex == myCarPadel.padelFingerIndex)
        { }     
        else {
            
            if (ViewState == ViewState.CARIN)
                carInSwipping = true;
            else
                carInSwipping = false;
            fIndex = gesture.fingerIndex;
            ptCache = gesture.position;
        }
    }

    private void On_Swipe(Gesture gesture)
    {
        if (gesture == null)
            return;
        if (gesture.fingerIndex != fIndex)
            return;

        //判断手指个数
        if (gesture.touchCount == 2)
        {
            // With two fingers down, the swipe continues only if one finger is dragging a control.
            // Otherwise the gesture is treated as a pinch and the camera does not rotate.
            if (myCarWheel.isDraged || myCarGear.isDraged || myCarBrake.isDraged || myCarPadel.isDraged)
            {}
            else
            {
                return;
            }
        }

        if (fIndex == gesture.fingerIndex)
        {
            //观察每帧起始和结束位置的偏移，定义调整放大系数
            float deltaX = ((gesture.position.x - ptCache.x)) * 0.3f;
            float deltaY = ((gesture.position.y - ptCache.y)) * 0.3f;

            if (ViewState == ViewState.FREE)
            {
                rotationX += deltaX;
                // Dragging upward lowers the pitch value, so the view tilts opposite to the
                // finger's vertical movement.
                rotationY -= deltaY;
                carInSwipping = false;
            }
            else if (ViewState == ViewState.CARIN)
            {
                carInX += deltaX ;
                carInY -= deltaY;
                carInSwipping = true;
            }
            else
            {
                // Any view other than FREE or CARIN falls back to FREE on a swipe, which also
                // snaps the camera through the setter.
                ViewState = ViewState.FREE;
            }
            ptCache = gesture.position;
        }
    }

    private void On_SwipeEnd(Gesture gesture)
    {
        if (gesture == null)
            return;
        fIndex = -1;
        carInSwipping = false;
    }

    private void On_TouchUp(Gesture gesture)
    {
        // Lifting a finger frees the camera swipe but leaves carInSwipping alone; On_SwipeEnd
        // clears that.
        fIndex = -1;
    }

   //视角缩放的
    private void On_PinchIn(Gesture gesture)
    {     
        if (gesture == null)
            return;
        if (ViewState == ViewState.FREE)
        {
            //控制距离远近
            if (gesture.touchCount == 2)
            {
                //判断手指个数
                if (myCarWheel.isDraged || myCarGear.isDraged || myCarBrake.isDraged || myCarPadel.isDraged)
                { }
                else
                {
                    // Pinching in moves the camera out by deltaPinch scaled by frame time, capped
                    // at distMaxLimit; the lower bound is applied later in CameraUpdate.
                    float dis = Time.deltaTime * gesture.deltaPinch;
                    distance += dis;
                    if (distance >= distMaxLimit)
                        distance = distMaxLimit;
                }
            }
        }
        else if (ViewState == ViewState.CARIN)
        {
           
        }
        else
        {
            ViewState = ViewState.FREE;
        }
    }
    //视角缩放的
    private void On_PinchOut(Gesture gesture)
    {
        if (gesture == null)
            return;
        if (ViewState == ViewState.FREE)
        {
            //控制距离远近
            if (gesture.touchCount == 2)
            {
                //判断手指个数
                if (myCarWheel.isDraged || myCarGear.isDraged || myCarBrake.isDraged || myCarPadel.isDraged)
                { }
                else
                {
                    float dis = Time.deltaTime * gesture.deltaPinch;
                    // Pinching out brings the camera closer, floored at distMinLimit.
                    distance -= dis;
                    if (distance <= distMinLimit)
                        distance = distMinLimit ;
                }
            }
        }
        else if (ViewState == ViewState.CARIN)
        {
           
        }
        else
        {
            ViewState = ViewState.FREE;
        }
    }

    // Update is called once per frame
    void Update()
    {
        // When idle in the cockpit, the offsets decay by 20% per frame toward centre; 20 degrees
        // becomes 16, then 12.8.
        if (ViewState == ViewState.CARIN &&!carInSwipping)
        {
            carInX = Mathf.Lerp(carInX, 0, 0.2f);
            carInY = Mathf.Lerp(carInY, 0, 0.2f);
        }
    }

    void LateUpdate()
    {
    }

    void FixedUpdate()
    {
        // Placement runs in FixedUpdate, in step with the physics that moves the car.
        CameraUpdate();
    }


    void CameraUpdate()
    {
        if (CurrentTarget == null)
        {
            Debug.Log("CurrentTarget is null~~~!");
            return;
        }

        switch (ViewState)
        {
            case ViewState.CARIN:
                if (CarInCameraPos)
                {
                    //如果添加过父物体，依附之，默认位置
                    if (transform.parent != CarInCameraPos)
                    {
                        transform.parent = CarInCameraPos;
                        transform.localPosition = Vector3.zero;
                        transform.localRotation = Quaternion.Euler(0f, 0f, 0f);
                        carInX = 0f;
                        carInY = 0f;
                        HardSetCarPositionRotation();
                    }
                    else
                    {
                        carInX = MathTools.ClampAngle(carInX, -30, 30);
                        carInY = MathTools.ClampAngle(carInY, -30, 30);
                        wantedRotationAngleY = carInX;
                        wantedRotationAngleX = carInY;
                        currentRotationAngleY = transform.localRotation.eulerAngles.y;
                        currentRotationAngleX = transform.localRotation.eulerAngles.x;
                        // LerpAngle takes the short way around, so a local yaw read back as 350
                        // easing toward 10 passes through 0 rather than 180.
                        currentRotationAngleY = Mathf.LerpAngle(currentRotationAngleY, wantedRotationAngleY, rotationDamping * Time.deltaTime);
                        currentRotationAngleX = Mathf.LerpAngle(currentRotationAngleX, wantedRotationAngleX, rotationDamping * Time.deltaTime);
                        currentRotationAngleZ = Mathf.LerpAngle(currentRotationAngleZ, wantedRotationAngleZ, rotationDamping * 2f * Time.deltaTime);
                        // Resetting the local position each step keeps the camera exactly on the
                        // anchor.
                        transform.localPosition = Vector3.zero;
                        transform.localRotation = Quaternion.Euler(currentRotationAngleX, currentRotationAngleY, 0f);
                    }
                }
                break;        
            case ViewState.FREE:
            case ViewState.FORWARD:
            case ViewState.REAR:
            case ViewState.LEFT:
            case ViewState.RIGHT:
            case ViewState.TOP:
            default:
                if (transform.parent != null)
                {
                    transform.parent = null;
                }
                rotationX = MathTools.ClampAngle(rotationX, -180, 180);
                rotationY = MathTools.ClampAngle(rotationY, yMinLimit, yMaxLimit);
                // Yaw is the car's heading plus the swipe offset, so the camera stays at the same
                // angle relative to the car as it turns.
                wantedRotationAngleY = CurrentTarget.eulerAngles.y + rotationX;
                wantedRotationAngleX = rotationY;
                currentRotationAngleY = transform.eulerAngles.y;
                currentRotationAngleX = transform.eulerAngles.x;
                currentRotationAngleY = Mathf.LerpAngle(currentRotationAngleY, wantedRotationAngleY, rotationDamping * Time.deltaTime);
                currentRotationAngleX = Mathf.LerpAngle(currentRotationAngleX, wantedRotationAngleX, rotationDamping * Time.deltaTime);
                if (useRay)
                {
                    RayCastSomeThing();
                }
                else
                {
                    distance = Mathf.Clamp(distance, distMinLimit, distMaxLimit);
                    dist = Mathf.Lerp(dist, distance, distDamping * Time.deltaTime);
                }
                transform.rotation = Quaternion.Euler(currentRotationAngleX, currentRotationAngleY, 0);
                // The camera sits dist units back along its own view direction; with no rotation,
                // dist 8 and the target at the origin, it lands at (0, 0, -8).
                transform.position = (transform.rotation * new Vector3(0.0f, 0.0f, -dist)) + CurrentTarget.position;
                break;
        }
    }

    //硬更新一次摄像机的位置和角度
    public void HardSetPositionRotation()
    {
        // This computes the same target pose as the outside branch of CameraUpdate, but sets the
        // current angles straight to the wanted ones, so there is no visible swing.
        rotationX = MathTools.ClampAngle(rotationX, -180, 180);
        rotationY = MathTools.ClampAngle(rotationY, yMinLimit, yMaxLimit);
        wantedRotationAngleY = CurrentTarget.eulerAngles.y + rotationX;
        wantedRotationAngleX = rotationY;
        currentRotationAngleY = wantedRotationAngleY;
        currentRotationAngleX = wantedRotationAngleX;

        if (useRay)
        {
            RayCastSomeThing();
        }
        else
        {
            distance = Mathf.Clamp(distance, distMinLimit, distMaxLimit);
            dist = Mathf.Lerp(dist, distance, distDamping * Time.deltaTime);
        }
        transform.rotation = Quaternion.Euler(currentRotationAngleX, currentRotationAngleY, 0);
        transform.position = (transform.rotation * new Vector3(0.0f, 0.0f, -dist)) + CurrentTarget.position;
    }

    //硬更新一次摄像机的位置和角度
    public void HardSetCarPositionRotation()
    {
        // This works in local space and assumes the camera is already parented to the cockpit
        // anchor.
        Debug.Log("carInX = " + carInX + "   carInY = " + carInY);
        wantedRotationAngleY = carInX;
        wantedRotationAngleX = carInY;
        currentRotationAngleY = wantedRotationAngleY;
        currentRotationAngleX = wantedRotationAngleX;

        transform.localPosition = Vector3.zero;
        transform.localRotation = Quaternion.Euler(currentRotationAngleX, currentRotationAngleY, 0);
        Debug.Log("transform.localRotation = " + transform.localRotation + "   transform.localPosition = " + transform.localPosition);

    }
    /// <summary>
    /// 设置当前跟踪状态下的跟踪目标
    /// </summary>
    /// <param name="target"></param>
    public void SetCurrentTarget(Transform target)
    {
        CurrentTarget = target;
    }


    /// <summary>
    /// This casts from the target toward each corner of the near clip plane and takes the shortest
    /// hit. It eases distanceTemp toward the clamped distance, then pulls in to just short of any
    /// nearer hit. For example, with distance 8 and a hit at 5, dist becomes 4.98.
    /// </summary>
    private void RayCastSomeThing()
    {
        float nearest, ray1;
        Vector3 po = GetComponent<Camera>().ViewportToWorldPoint(new Vector3(0, 0, GetComponent<Camera>().nearClipPlane));
        ray1 = LineHit(po);

        po = GetComponent<Camera>().ViewportToWorldPoint(new Vector3(0, 1, GetComponent<Camera>().nearClipPlane));
        float ray2 = LineHit(po);

        po = GetComponent<Camera>().ViewportToWorldPoint(new Vector3(1, 1, GetComponent<Camera>().nearClipPlane));
        float ray3 = LineHit(po);

        po = GetComponent<Camera>().ViewportToWorldPoint(new Vector3(1, 0, GetComponent<Camera>().nearClipPlane));
        float ray4 = LineHit(po);

        if (ray1 < ray2)
            nearest = ray1;
        else
            nearest = ray2;

        if (ray3 < nearest)
            nearest = ray3;

        if (ray4 < nearest)
            nearest = ray4;

        distance = Mathf.Clamp(distance, distMinLimit, distMaxLimit);
        distanceTemp = Mathf.Lerp(distanceTemp, distance, distDamping * Time.deltaTime);
        if (nearest < distanceTemp)
            distanceTemp = nearest - 0.02f;
        dist = distanceTemp;
    }

    /// <summary>
    /// The line runs from the target toward the given point and is extended to distMaxLimit. With
    /// no hit it returns distance + 100, which is far enough never to shorten the camera.
    /// </summary>
    private float LineHit(Vector3 po)
    {

        Vector3 targetPos = CurrentTarget.position;
     
        Vector3 Dir = (CurrentTarget.position - po).normalized;

        targetPos -= distMaxLimit * Dir;
        Debug.DrawLine(CurrentTarget.position, targetPos, Color.blue);
        RaycastHit hitInfo;
        float d2;
        if (Physics.Linecast(CurrentTarget.position, targetPos, out hitInfo, isChackColliders))
        {
            d2 = Vector3.Distance(CurrentTarget.position, hitInfo.point);
        }
        else
        {
            d2 = distance + 100;
        }

        return d2;
    }

}
