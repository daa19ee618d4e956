/*
 * This wires a spawned car to its camera and touch controller. InitVehicle stores both transforms,
 * then StartInit finds the CameraTarget and CarInCameraPos children. It points the FollowCamera at
 * them with distance limits 4 to 20 and a start of 8, gives the camera the controller, and
 * registers camera, audio, vehicle controller and driver body with GameController. StartInit alone
 * needs both transforms set beforehand.
 */
using UnityEngine; 

/// <summary>
/// 初始车辆
/// </summary>
public class VehicleInit : MonoBehaviour
{
    public Transform FollowCameraPrefab;

    public Transform PlayerControllerPrefab;

    public GameObject ManBody;

    private Transform cameraTarget;

    private Transform carInCameraPos;

    private Transform FollowCameraTran;

    private FollowCamera followCameraScript;

    private Transform PlayerControllerTran;
    #region 初始化车辆的摄像机与操纵器

    public void InitVehicle(Transform followCamera,Transform playerController)
    {
        FollowCameraTran = followCamera;
        PlayerControllerTran = playerController;
        StartInit();
    }
     
    public void StartInit()
    {
        //寻找摄像机跟随点
        cameraTarget = transform.Find("CameraTarget");
        // Transform.Find searches direct children only; a missing child leaves the field null.
        carInCameraPos = transform.Find("CarInCameraPos");
        followCameraScript = FollowCameraTran.GetComponent<FollowCamera>();
 
        InitFollowCamera(followCameraScript);
         
        //把操纵器控制权赋予相机
        followCameraScript.SetControllers(PlayerControllerTran);
      
        //登记到游戏控制器
        GameController.Instance.PlayerCamera = followCameraScript;
        GameController.Instance.VehicleAudio = GetComponent<EVP.VehicleAudio>();
        GameController.Instance.VehicleController = GetComponent<EVP.VehicleController>();
        // ChangeView shows or hides this body when switching between outside and cockpit views.
        GameController.Instance.manBody = ManBody;
    }

    //初始化摄像机
    void InitFollowCamera(FollowCamera followCamera)
    {
        followCamera.CurrentTarget = cameraTarget;
        followCameraScript.SetCarInPoint(carInCameraPos);
        followCamera.distMinLimit = 4;
        followCamera.distMaxLimit = 20;
        followCamera.distance = 8;
        // This snaps the camera straight to its orbit pose so it does not ease in from the
        // prefab's pose; it relies on CurrentTarget being set above.
        followCameraScript.HardSetPositionRotation();
    }
    #endregion
}
