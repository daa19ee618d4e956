/*
 * Is one of the five pieces, centre or edge, of a precise parking space. It records whether a
 * Player-layer collider is inside it, and on every enter or exit asks the parent to re-check the
 * whole space. Each frame it turns green when the path is finished and nothing touches it, and red
 * otherwise.
 */
using UnityEngine;

/// <summary>
/// 停车位框
/// </summary>
public class ParkingSpaceBorder : MonoBehaviour {

    public bool isTrigged;

    public Material auto_Material;
    public Material red_Material;


    private Material greenMaterial;
    private Material redMaterial;

    public Color OnTriggerColor = Color.red;
    public Color DefaultColor = Color.green;
    public Color currentColor;

    public PreciseParkingSpace pps;

    void Start()
    {
        currentColor = DefaultColor;

        // Works on private copies, so the assigned material assets are not the instances being
        // swapped.
        greenMaterial = Instantiate(auto_Material);
        redMaterial = Instantiate(red_Material);
        transform.GetComponent<Renderer>().sharedMaterial = redMaterial;
        // The PreciseParkingSpace must sit on the direct parent, because enter and exit call into
        // it.
        pps = transform.parent.GetComponent<PreciseParkingSpace>();
    }

    void Update()
    {
        if (GameConfig.IsPathOver)
        {
            if (!isTrigged)
            {
                transform.GetComponent<Renderer>().sharedMaterial = greenMaterial;
            }
            else
            {
                transform.GetComponent<Renderer>().sharedMaterial = redMaterial;
            }
        }
        else {
            transform.GetComponent<Renderer>().sharedMaterial = redMaterial;
        }
    }

    void OnTriggerEnter(Collider other)
    {
        Debug.Log("11 OnTriggerEnter " + transform.name);
        if (other.gameObject.layer == LayerMask.NameToLayer("Player"))
        {
            Debug.Log("22 OnTriggerEnter " + transform.name);
            // The flag is set before notifying the parent, which reads the flags of all five
            // pieces.
            isTrigged = true;
            // Passes the car's root object so the parent can compare the car's facing with the
            // space.
            pps.SetIsTrigged(other.transform.root.gameObject);
        }
    }

    void OnTriggerExit(Collider other)
    {
        if (other.gameObject.layer == LayerMask.NameToLayer("Player"))
        {
            isTrigged = false;
            pps.SetIsTrigged(other.transform.root.gameObject);
        }
    }
}
