/*
 * Fails the level when a Player-layer object hits this object or enters its trigger. It passes the
 * configured relive cause on to the scene manager.
 */
using UnityEngine;

public class EndTrigger : MonoBehaviour {

    public ReliveShowCause reliveShowCause = ReliveShowCause.FAILURE;

    void OnCollisionEnter(Collision collision)
    {
        if (collision.gameObject.layer == LayerMask.NameToLayer("Player"))
        {
            GameSceneManager.GetInstance().LevelFail(reliveShowCause);
        }
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.layer == LayerMask.NameToLayer("Player"))
        {
            GameSceneManager.GetInstance().LevelFail(reliveShowCause);
        }
    }
}
