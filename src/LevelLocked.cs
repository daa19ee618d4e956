/*
 * Shows a locked level's number in a text field.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelLocked : MonoBehaviour {

    public Text levelText;

    // Use this for initialization
    public void Init (int levelNumber) {
       
        levelText.text = string.Empty + levelNumber;
    }
}
