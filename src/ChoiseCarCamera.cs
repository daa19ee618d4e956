/*
 * Orbits the camera around a target car, mixing an automatic slow spin with swipe control. Swipes
 * switch to manual mode, and after 3 idle seconds Update returns to the spin. Each frame, x (yaw
 * relative to the target) and y (pitch) are clamped and eased toward. The distance is either cut
 * short by linecasts from the target through the four near-plane corners, or eased toward the
 * clamped distance. Swipe handlers only change x, y and the idle timer, and Update turns those
 * into the transform.
 */
using UnityEngine;

public class ChoiseCarCamera : MonoBehaviour {
    public Transform target;
    public float distance = 15.0f;

    /// <summary>
    /// x is the yaw offset in degrees added to the target's own yaw, wrapped into -180 to 180. y is
    /// the pitch, kept between yMinLimit and yMaxLimit.
    /// </summary>
    public float x;
    public float y;
    private float wantedRotationAnglex;
    private float wantedRotationAngley;
    private float currentRotationAnglex;
    private float currentRotationAngley;
    public float yMinLimit = 5f;
    public float yMaxLimit = 85f;

    public float distMinLimit = 5.0f;
    public float distMaxLimit = 50.0f;

    public float rotationDamping = 3.0f;

    public bool useRay = true;
    public float distDamping = 4.0f;

    public static ChoiseCarCamera Instance {
        get {
            return _instance;
        }
    }

    //自动旋转
    float autoRotateDamping = 30.0f;
    float waitTime = 3.0f;//鼠标没有操作,3秒自动旋转
    /// <summary>
    /// Counts seconds since the last swipe event while in manual mode. It is reset to 0 every frame
    /// while spinning.
    /// </summary>
    float ctime = 0f;

    void Awake() {
        _instance = this;
    }

    /// <summary>
    /// dist is the goal distance after the obstacle check, and distTmp is the smoothed distance
    /// that actually places the camera. distanceTemp is scratch space for RayCastSomeThing.
    /// </summary>
    private float dist;
    private float distTmp;
    private float distanceTemp;

    void Start() {
        dist = distance;
        distTmp = dist;
        // The mask holds only the Default layer, so the linecasts hit only colliders on that
        // layer.
        isIgnoreColliders = 1 << LayerMask.NameToLayer("Default");
        _ChoiseCarCameraMode = ChoiseCarCameraMode.AUTO;
    }

    public LayerMask isIgnoreColliders;



    void Update() {
        if (_ChoiseCarCameraMode == ChoiseCarCameraMode.AUTO) {
            // Spins at 30 degrees per second and eases the pitch toward 20 degrees.
            x -= autoRotateDamping * Time.deltaTime;
            y = Mathf.LerpAngle(y, 20, Time.deltaTime);
            ctime = 0f;
        } else {
            ctime += Time.deltaTime;
            if (ctime >= waitTime) {
                _ChoiseCarCameraMode = ChoiseCarCameraMode.AUTO;
            }
        }

        x = MathTools.ClampAngle(x, -180f, 180f);
        y = MathTools.ClampAngle(y, yMinLimit, yMaxLimit);

        wantedRotationAngley = target.eulerAngles.y + x;
        wantedRotationAnglex = y;
        // Starts from the transform's current angles each frame, so the smoothing resumes from
        // wherever the camera really is.
        currentRotationAngley = this.transform.eulerAngles.y;
        currentRotationAnglex = this.transform.eulerAngles.x;

        // With rotationDamping 3 at 60 fps, t is 0.05, so each frame closes 5% of the remaining
        // angle gap.
        currentRotationAngley = Mathf.LerpAngle(currentRotationAngley, wantedRotationAngley, rotationDamping * Time.deltaTime);
        currentRotationAnglex = Mathf.LerpAngle(currentRotationAnglex, wantedRotationAnglex, rotationDamping * Time.deltaTime);

        if (useRay) {
            RayCastSomeThing();
        } else {
            distance = Mathf.Clamp(distance, distMinLimit, distMaxLimit);
            dist = Mathf.Lerp(dist, distance, distDamping * Time.deltaTime);
        }

        // Smooths a second time on top of dist, so a sudden cut from a linecast still moves the
        // camera gradually.
        distTmp = Mathf.Lerp(distTmp, dist, distDamping * Time.deltaTime);
        this.transform.rotation = Quaternion.Euler(currentRotationAnglex, currentRotationAngley, 0);
        // Places the camera distTmp units behind the target along its own view direction, so it
        // always looks at the target.
        this.transform.position = this.transform.rotation * new Vector3(0, 0, -distTmp) + target.position;
    }

    /// <summary>
    /// Takes the shortest of four obstruction distances and limits the clamped distance to it. If
    /// anything lies closer than the wanted distance, the camera stops 0.2 short of the hit.
    /// </summary>
    void RayCastSomeThing() {
        float drist = 0, dr1, dr2, dr3, dr4;

        Vector3 po = this.GetComponent<Camera>().ViewportToWorldPoint(new Vector3(0, 0, this.GetComponent<Camera>().nearClipPlane));
        dr1 = LineHit(po);

        po = this.GetComponent<Camera>().ViewportToWorldPoint(new Vector3(0, 1, this.GetComponent<Camera>().nearClipPlane));
        dr2 = LineHit(po);

        po = this.GetComponent<Camera>().ViewportToWorldPoint(new Vector3(1, 1, this.GetComponent<Camera>().nearClipPlane));
        dr3 = LineHit(po);

        po = this.GetComponent<Camera>().ViewportToWorldPoint(new Vector3(1, 0, this.GetComponent<Camera>().nearClipPlane));
        dr4 = LineHit(po);

        if (dr1 < dr2)
            drist = dr1;
        else
            drist = dr2;
        if (dr3 < drist)
            drist = dr3;
        if (dr4 < drist)
            drist = dr4;

        distance = Mathf.Clamp(distance, distMinLimit, distMaxLimit);
        distanceTemp = distance;

        if (drist < distanceTemp) {
            // Pulls in to 0.2 units short of the nearest hit, so the camera stays in front of the
            // obstacle.
            distanceTemp = drist - 0.2f;
        }
        dist = distanceTemp;
    }

    /// <summary>
    /// Casts from the target outward, away from the given corner point, out to distMaxLimit. It
    /// returns the hit distance, or the current distance when nothing is hit, so a clear corner
    /// never shortens the result.
    /// </summary>
    float LineHit(Vector3 po) {
        Vector3 rpo = target.position;
        Vector3 dirTemp;
        RaycastHit hit;
        float d1;
        dirTemp = (target.position - po).normalized;
        rpo -= distMaxLimit * dirTemp;

        Debug.DrawLine(target.position, rpo, Color.blue);
        if (Physics.Linecast(target.position, rpo, out hit, isIgnoreColliders)) {
            d1 = Vector3.Distance(target.position, hit.point);
        } else {
            d1 = distance;
        }
        return d1;
    }

    /// <summary>
    /// Handlers are added on enable and removed on both disable and destroy. Removing a handler
    /// that is not attached leaves a C# event unchanged, so running both is harmless.
    /// </summary>
    void OnEnable() {
        EasyTouch.On_SwipeStart += On_SwipeStart;
        EasyTouch.On_Swipe += On_Swipe;
        EasyTouch.On_SwipeEnd += On_SwipeEnd;
    }

    void OnDisable() {
        UnsubscribeEvent();
    }
    void OnDestroy() {
        UnsubscribeEvent();
    }

    void UnsubscribeEvent() {
        EasyTouch.On_SwipeStart -= On_SwipeStart;
        EasyTouch.On_Swipe -= On_Swipe;
        EasyTouch.On_SwipeEnd -= On_SwipeEnd;
    }

    enum ChoiseCarCameraMode {
        AUTO, HADE
    }

    ChoiseCarCameraMode _ChoiseCarCameraMode;

    /// <summary>
    /// Storing the start point makes the first On_Swipe delta measure from where the finger went
    /// down.
    /// </summary>
    void On_SwipeStart(Gesture gesture) {
        ptCache = gesture.position;

        if (_ChoiseCarCameraMode == ChoiseCarCameraMode.AUTO) {
            _ChoiseCarCameraMode = ChoiseCarCameraMode.HADE;
        }
        ctime = 0;
    }

    Vector2 ptCache = new Vector2();
    void On_Swipe(Gesture gesture) {
        // Swipes made with two fingers are ignored and do not rotate the camera.
        if (EasyTouch.GetTouchCount() == 2) {
            return;
        }

        Vector2 pt = gesture.position;
        // Converts pixels at 0.3 degrees each. A 100-pixel drag right adds 30 to x, and a 50-pixel
        // drag up lowers y by 15.
        float dx = (pt.x - ptCache.x) * 0.3f;
        float dy = (pt.y - ptCache.y) * 0.3f;
        x += dx;
        y -= dy;
        ptCache = pt;
        ctime = 0;
    }

    void On_SwipeEnd(Gesture gesture) {
        ctime = 0;
    }

    static ChoiseCarCamera _instance;


    /// <summary>
    /// Snaps the rotation to a fixed view at once, with no easing, while the distance still takes
    /// one eased step. It then returns to spinning mode, where the pitch drifts back toward 20.
    /// </summary>
    public void ReSetCamera() {
        x = -170;
        y = 30;

        x = MathTools.ClampAngle(x, -180f, 180f);
        y = MathTools.ClampAngle(y, yMinLimit, yMaxLimit);

        wantedRotationAngley = target.eulerAngles.y + x;
        wantedRotationAnglex = y;
        currentRotationAngley = wantedRotationAngley;
        currentRotationAnglex = wantedRotationAnglex;

        if (useRay) {
            RayCastSomeThing();
        } else {
            distance = Mathf.Clamp(distance, distMinLimit, distMaxLimit);
            dist = Mathf.Lerp(dist, distance, distDamping * Time.deltaTime);
        }

        distTmp = Mathf.Lerp(distTmp, dist, distDamping * Time.deltaTime);
        this.transform.rotation = Quaternion.Euler(currentRotationAnglex, currentRotationAngley, 0);
        this.transform.position = this.transform.rotation * new Vector3(0, 0, -distTmp) + target.position;

        if (_ChoiseCarCameraMode == ChoiseCarCameraMode.HADE) {
            _ChoiseCarCameraMode = ChoiseCarCameraMode.AUTO;
        }
    }

}
