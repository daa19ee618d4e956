/*
 * This lazily created singleton holds the active follow camera, vehicle audio, vehicle controller
 * and driver body, which VehicleInit registers for each car. ChangeView flips the camera between
 * FREE and CARIN and hides the body in the cockpit view; any view other than FREE goes to FREE.
 */
using UnityEngine;


public class GameController
{
	private GameController()
	{
	}

	private static GameController _instance;

	public static GameController Instance
	{
		get
		{
			if (_instance == null)
			{
				// The first access creates the instance; it is a plain class held in a static
				// field, so it persists across scene loads.
				_instance = new GameController();
			}

			return _instance;
		}
	}

	private FollowCamera playerCamera;

	public FollowCamera PlayerCamera
	{
		get
		{
			return playerCamera;
		}

		set
		{
			this.playerCamera = value;
		}
	}

	private EVP.VehicleAudio _vehicleAudio;

	public EVP.VehicleAudio VehicleAudio
	{
		get
		{
			return _vehicleAudio;
		}

		set
		{
			this._vehicleAudio = value;
		}
 	}

	private EVP.VehicleController _vehicleController;
	public EVP.VehicleController VehicleController
	{
		get
		{
			return _vehicleController;
		}

		set
		{
			this._vehicleController = value;
		}
 	}

    public ViewState currentViewState;
    public GameObject manBody;

    //改变视角
    public void ChangeView()
    {
        // PlayerCamera must already be registered, or this access throws.
        if (playerCamera.ViewState == ViewState.FREE)
        {
            currentViewState = ViewState.CARIN;
            if (manBody != null)
            {
                manBody.SetActive(false);
            }
        }
        else
        {
            currentViewState = ViewState.FREE;
            if (manBody != null)
            {
                manBody.SetActive(true);
            }
        }
        SetCameraView(currentViewState);
    }

    private void SetCameraView(ViewState state)
    {
        playerCamera.ViewState = state;
    }
}
