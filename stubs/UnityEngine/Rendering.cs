// Stand-in for the engine's Renderer, MeshRenderer, Material, Texture and Texture2D (UnityEngine).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Material : Object
    {
        // Offsets by property name; the arrays are replaced, never changed, so copies never share them.
        [SerializeField] private string[] m_TexNames = new string[0];
        [SerializeField] private Vector2[] m_TexOffsets = new Vector2[0];
        [SerializeField] private Color m_Color = new Color(1f, 1f, 1f, 1f);

        // Stand-in only (the engine needs a Shader).
        public Material()
        {
        }

        public Material(Material source)
        {
            if (source == null)
                return;
            name = source.name;
            m_TexNames = source.m_TexNames;
            m_TexOffsets = source.m_TexOffsets;
            m_Color = source.m_Color;
        }

        public Color color
        {
            get { return m_Color; }
            set { m_Color = value; }
        }

        public Vector2 mainTextureOffset
        {
            get { return GetTextureOffset("_MainTex"); }
            set { SetTextureOffset("_MainTex", value); }
        }

        public Vector2 GetTextureOffset(string propertyName)
        {
            int i = Array.IndexOf(m_TexNames, propertyName);
            return i < 0 ? new Vector2(0f, 0f) : m_TexOffsets[i];
        }

        public void SetTextureOffset(string propertyName, Vector2 value)
        {
            int i = Array.IndexOf(m_TexNames, propertyName);
            Vector2[] offsets = (Vector2[])m_TexOffsets.Clone();
            if (i < 0)
            {
                i = m_TexNames.Length;
                Array.Resize(ref m_TexNames, i + 1);
                Array.Resize(ref offsets, i + 1);
                m_TexNames[i] = propertyName;
            }
            offsets[i] = value;
            m_TexOffsets = offsets;
        }

        // Scales are not kept: nothing reads them.
        public void SetTextureScale(string propertyName, Vector2 value)
        {
        }
    }

    public class Renderer : Component
    {
        [SerializeField] private bool m_Enabled = true;
        [SerializeField] private Material[] m_Materials = new Material[0];
        // Copies made for this renderer; a copy of the renderer owns none.
        [NonSerialized] private List<Material> m_Instances = new List<Material>();

        public bool enabled
        {
            get { return m_Enabled; }
            set { m_Enabled = value; }
        }

        public Material sharedMaterial
        {
            get { return m_Materials.Length > 0 ? m_Materials[0] : null; }
            set
            {
                if (m_Materials.Length == 0)
                    m_Materials = new Material[1];
                else
                    m_Materials = (Material[])m_Materials.Clone();
                m_Materials[0] = value;
            }
        }

        public Material[] sharedMaterials
        {
            get { return (Material[])m_Materials.Clone(); }
            set { m_Materials = value == null ? new Material[0] : (Material[])value.Clone(); }
        }

        // The first access copies the shared material.
        public Material material
        {
            get
            {
                if (m_Materials.Length == 0)
                    m_Materials = new Material[1];
                m_Materials[0] = Own(m_Materials[0]);
                return m_Materials[0];
            }
        }

        public Material[] materials
        {
            get
            {
                for (int i = 0; i < m_Materials.Length; i++)
                    m_Materials[i] = Own(m_Materials[i]);
                return (Material[])m_Materials.Clone();
            }
            set { sharedMaterials = value; }
        }

        private Material Own(Material shared)
        {
            if (shared != null && m_Instances.Contains(shared))
                return shared;
            Material copy = shared == null ? new Material() : new Material(shared);
            copy.name = (shared == null ? "Default-Material" : shared.name) + " (Instance)";
            m_Instances.Add(copy);
            return copy;
        }
    }

    public class MeshRenderer : Renderer
    {
    }

    public class Texture : Object
    {
        protected Texture()
        {
        }
    }

    public class Texture2D : Texture
    {
        private Texture2D()
        {
        }

        // No image data here.
        public byte[] EncodeToPNG()
        {
            // Unity's EncodeToPNG returns the texture's pixels as PNG bytes; this stub has no
            // pixels and throws on every call.
            throw new NotSupportedException("Texture2D.EncodeToPNG is not supported by the stand-in");
        }
    }
}
