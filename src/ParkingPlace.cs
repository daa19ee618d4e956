/*
 * Caches the renderer's materials twice: the full set, and the set without the last material,
 * which is the "parking here" marker. The class switches between the two sets to show or hide the
 * marker, and a null m_ParkinHere marks the hidden state. While the marker is shown, Update
 * scrolls its texture. One static instance is exposed for the probe points.
 */
using UnityEngine;

public class ParkingPlace : MonoBehaviour {

	private Material m_ParkinHere; //停车材料
	private MeshRenderer m_MeshRenderer;
	private Texture m_ParkingHereTex; //停车材料
	private float offset;
	
	private Material[]  m_CacheMaterial;
	private Material[]  m_CacheMaterialIn;

    private static ParkingPlace _instance;

	void Awake()
	{
        // Each Awake overwrites the static reference, so with several instances the one that woke
        // last is the one used.
        _instance = this;

		m_MeshRenderer = gameObject.GetComponent<MeshRenderer> ();
		if (!m_MeshRenderer) 
		{
			return;
		}
	
		m_CacheMaterial = new Material[m_MeshRenderer.materials.Length];
		m_CacheMaterialIn = new Material[m_MeshRenderer.materials.Length -1 ];
		for(int i = 0; i < m_MeshRenderer.materials.Length; i++)
		{
			m_CacheMaterial[i] = m_MeshRenderer.materials[i];
			if(i<m_MeshRenderer.materials.Length - 1)
			{
				m_CacheMaterialIn[i] = m_MeshRenderer.materials[i];
			}
		}
		
		// The last material slot is taken as the marker that gets hidden and scrolled.
		m_ParkinHere = m_CacheMaterial [m_CacheMaterial.Length - 1];
	}

    public static ParkingPlace instance {
        get {
            return _instance;
        }
    }

	public void setParkingHereEnable (bool enabled)
	{
		if (m_MeshRenderer == null)
		{
			return;
		}
		
		if (enabled) 
		{
			if (m_ParkinHere == null)
			{
                m_MeshRenderer.materials = m_CacheMaterial;
				m_ParkinHere = m_CacheMaterial [m_CacheMaterial.Length - 1];
				m_ParkinHere.SetTextureOffset ("_MainTex", new Vector2 (0, 0));
			}
		} 
		else 
		{
			if (m_ParkinHere != null)
			{
				m_MeshRenderer.materials = m_CacheMaterialIn;
				// The null check makes repeated hide calls do nothing, since every probe that
				// enters calls this. It also stops Update from scrolling.
				m_ParkinHere = null;
			}
		}
	}

	public void closeParking()
	{
		if(m_MeshRenderer == null)
		{
			return;
		}
		
		m_MeshRenderer.enabled = false;
	}
	
	void Update () {
		// The offset grows 0.005 per frame and resets after about 200 frames, so the scroll speed
		// follows the frame rate.
		offset += 0.005f;
		if (offset > 1)
			offset = 0;
		if (m_ParkinHere)
			m_ParkinHere.SetTextureOffset ("_MainTex", new Vector2(0, -offset));
	}

}
