/*
 * Colors an option label white if the saved music setting equals isOpen and gray otherwise, and
 * whitens it when clicked.
 */
using UnityEngine;
using UnityEngine.UI;

public class MusicChangeButton : MonoBehaviour {
	public bool isOpen;
	// Use this for initialization
	void Start () {
		Text text = GetComponent<Text> ();
		
		// isOpen tells which setting this label stands for, on or off.
		if (GameSave.GetInstance().ReadMusicOpen() == isOpen)
			text.color = new Color(1, 1, 1, 1);
		else
			text.color = new Color (0.5f,0.5f,0.5f,1);
		GetComponent<Button>().onClick.AddListener(OnClick);
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	public void OnClick()
	{
		Text text = GetComponent<Text> ();
		text.color = new Color(1, 1, 1, 1);
	}
}
