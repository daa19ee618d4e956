/*
 * Provides one lazily created shared instance that, on Android only, holds the current Unity
 * activity via JNI; callers reach the level hooks and a fixed language tag through GetInstance.
 */
using UnityEngine;

public class CallPlatform
{
	AndroidJavaClass _AndroidClass;
	AndroidJavaObject _AndroidObj;

	static CallPlatform _instance = null;

	/// <summary>
	/// Private, so GetInstance is the only way to build one.
	/// </summary>
	CallPlatform ()
	{
		if (Application.platform == RuntimePlatform.Android)
		{
			_AndroidClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
			// Elsewhere both fields stay null, so Android calls need the same platform check.
			_AndroidObj  = _AndroidClass.GetStatic<AndroidJavaObject>("currentActivity");
		}
	}
	
	public static CallPlatform GetInstance()
	{
		if(_instance == null)
		{
			_instance = new CallPlatform();
		}
		return _instance;
	}

	public void StartLevel(string level)
	{
		if (Application.platform == RuntimePlatform.Android)
		{
		}
	}

	public void FailLevel(string level)
	{
		if (Application.platform == RuntimePlatform.Android)
		{
		}
	}

	public void FinishLevel(string level)
	{
		if (Application.platform == RuntimePlatform.Android)
		{
		}
	}

	public string getLanguage()
	{
		// Same fixed tag on every platform.
		return "zh-Hans";
	}
}
