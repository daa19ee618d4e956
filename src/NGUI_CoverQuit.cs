using UnityEngine;

public class NGUI_CoverQuit : MonoBehaviour {

    // Use this for initialization
    void Awake() {

    }

    /// <summary>
    /// Quitting is left to the Android side through the plugin call, not Application.Quit.
    /// </summary>
    void OnClick() {
        XQPlugins.AndroidHandle.Call("GameQuit");
    }
}
