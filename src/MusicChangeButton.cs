using UnityEngine;
using UnityEngine.UI;

public class MusicChangeButton : MonoBehaviour {
	public bool isOpen;
	// Use this for initialization
	void Start () {
		Text image = GetComponent<Text> ();
		
		// The label is white when the saved music setting equals this button's isOpen, and grey
		// otherwise.
		if (GameSave.GetInstance().ReadMusicOpen() == isOpen)
			image.color = new Color(1, 1, 1, 1);
		else
			image.color = new Color (0.5f,0.5f,0.5f,1);
		GetComponent<Button>().onClick.AddListener(OnClick);
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	public void OnClick()
	{
		Text image = GetComponent<Text> ();
		image.color = new Color(1, 1, 1, 1);
	}
}
