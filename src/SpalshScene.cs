using UnityEngine;

/// <summary>
/// Carries no behaviour; both Start and Update are empty.
/// </summary>
public class SpalshScene : MonoBehaviour {

    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
