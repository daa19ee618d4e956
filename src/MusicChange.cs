/*
 * Saves the music on/off choice, starts or stops menu music to match, then sets every listed text
 * to gray.
 */
using UnityEngine;
using UnityEngine.UI;

public class MusicChange : MonoBehaviour {
	public Text[] texts;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	public void OnChange(bool b)
	{
		GameSave.GetInstance()._gameInfo._isMusicOpen = b;
		GameSave.GetInstance().SaveGameInfo();
		if (b)
			MusicControl.instance.PlayMusic (MusicEnum.Menu);
		else
			MusicControl.instance.StopMusic ();
		for(int i = 0;i < texts.Length;i ++)
		{
			// Gray at half brightness, the same value MusicChangeButton uses for an option that is
			// not selected.
			texts [i].color = new Color (0.5f,0.5f,0.5f,1);
		}
	}
}
