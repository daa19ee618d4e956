using UnityEngine;

/// <summary>
/// Passes the level when anything on the Player layer enters this trigger.
/// </summary>
public class FinishTrigger : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.layer == LayerMask.NameToLayer("Player"))
        {
            GameSceneManager.GetInstance().LevelPass();
        }
    }
}
