/*
 * Explodes once when a collider on the Player layer enters the trigger. It spawns an effect, hides
 * the mine, removes it after 5 seconds and fails the level.
 */
using UnityEngine;
using SolvoVik;

public class LandmineTrigger : MonoBehaviour
{
    public GameObject Effect;

    private bool isExplode;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.layer == LayerMask.NameToLayer("Player"))
        {
            Explode();
        }
    }

    public void Explode()
    {
        // The flag makes repeated triggers or direct calls to Explode do nothing after the first.
        if (isExplode)
        {
            return;
        }

        isExplode = true;

        if (Effect)
        {
            // The effect is taken from the WeaponSystem pool when one exists; otherwise it is
            // instantiated and destroyed after 3 seconds.
            if (WeaponSystem.Pool != null)
            {
                WeaponSystem.Pool.Instantiate(Effect, transform.position, transform.rotation, 3);
            }
            else
            {
                GameObject obj = Instantiate(Effect, transform.position, transform.rotation);
                Destroy(obj, 3);
            }
        }

        GetComponent<Renderer>().enabled = false;
        Destroy(gameObject, 5);

        GameSceneManager.GetInstance().LevelFail(2, ReliveShowCause.FAILURE);
    }
}
