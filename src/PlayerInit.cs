/*
 * On Awake, this spawns the car chosen in the saved game data at the spawn point, along with one
 * controller and one camera instance. It then hands both to the car's VehicleInit. ReCreateCar
 * replaces only the car and reuses that camera and controller, so it relies on Awake having run
 * first.
 */
using UnityEngine;

/// <summary>
/// 玩家初始化
/// </summary>
public class PlayerInit : MonoBehaviour
{
    // Use this for initialization
    void Awake()
    {
        // The static instance is replaced on each Awake, so the newest PlayerInit wins.
        _instance = this;
        CreateCar();
    }

    void CreateCar()
    {
        // useCar is cast to an index into PlayerCarPrefabs; a value at or past the array length
        // throws.
        int index = (int)GameSave.GetInstance()._gameInfo.useCar;

        //初始化车辆信息

        PlayerCarTransform = Instantiate(PlayerCarPrefabs[index], PlayerCarPos.position, PlayerCarPos.rotation);

        //初始化操控器
        PlayerControllerTransform = Instantiate(PlayerControllerPrefab);

        //初始化摄像机
        FollowCameraTransform = Instantiate(FollowCameraPrefab);

        InitCar();
    }

    //重新创建车辆
    public void ReCreateCar(Transform t)
    {
        // Destroy takes effect at the end of the frame, so the old and new cars coexist until
        // then.
        Destroy(PlayerCarTransform.gameObject);

        int index = (int)GameSave.GetInstance()._gameInfo.useCar;
        PlayerCarTransform = Instantiate(PlayerCarPrefabs[index], t.position, t.rotation);
        InitCar();
    }

    void Start()
    {

    }

    void InitCar()
    {
        // Every car prefab must carry VehicleInit, or InitCar throws.
        VehicleInit vehicleInit = PlayerCarTransform.GetComponent<VehicleInit>();

        vehicleInit.InitVehicle(FollowCameraTransform, PlayerControllerTransform);
    }


    #region 成员变量

    /// <summary>
    /// 车辆预置物体
    /// </summary>
    public Transform[] PlayerCarPrefabs;

    /// <summary>
    /// 车辆位置节点
    /// </summary>
    public Transform PlayerCarPos;

    /// <summary>
    /// 相机预置物体
    /// </summary>
    public Transform FollowCameraPrefab;

    /// <summary>
    /// 玩家操纵器预置物体
    /// </summary>
    public Transform PlayerControllerPrefab;

    /// <summary>
    /// 车辆
    /// </summary>
    public Transform PlayerCarTransform;

    /// <summary>
    /// 玩家操纵器
    /// </summary>
    private Transform PlayerControllerTransform;
    /// <summary>
    /// 相机
    /// </summary>
    private Transform FollowCameraTransform;
    #endregion

    //单例模式
    private static PlayerInit _instance;
    public static PlayerInit GetInstance()
	{
		return _instance;
	}
}
