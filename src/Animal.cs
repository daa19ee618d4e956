/*
 * When a collider on the Player layer enters this trigger, the level fails, a sound plays and the
 * death animation runs.
 */
using UnityEngine;

public class Animal : MonoBehaviour
{
    public Animation animalAnimation;
    public AudioSource audioSource;

    // Use this for initialization
    void Start()
    {
        animalAnimation = GetComponent<Animation>();
        audioSource = GetComponent<AudioSource>();
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.layer == LayerMask.NameToLayer("Player"))
        {
            GameSceneManager.GetInstance().LevelFail(1, ReliveShowCause.FAILURE);

            audioSource.Play();
            animalAnimation.Play("death");
            // Removing the collider stops later trigger entries, so each animal reports the
            // failure only once.
            Destroy(GetComponent<Collider>());
        }
    }
}

public class Rabbit : Animal
{
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}
