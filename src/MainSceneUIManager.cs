using UnityEngine;
using UnityEngine.UI;

public class MainSceneUIManager : MonoBehaviour
{
    void Start () {
       
        // Reading instance creates the persistent MusicControl if none exists. The call does
        // nothing when music is off.
        MusicControl.instance.PlayMusic(MusicEnum.Menu);
    }

    void Update () {
    }
}
