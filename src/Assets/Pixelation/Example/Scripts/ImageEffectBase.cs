/*
 * Base for shader-driven camera effects: Start switches the component off when the device lacks
 * image-effect support or the shader is missing or unsupported, and subclasses get a Material
 * built lazily from that shader, which OnDisable destroys.
 */
#pragma warning disable 0649

using UnityEngine;

// ReSharper disable once CheckNamespace

namespace Assets.Pixelation.Example.Scripts
{
    [RequireComponent(typeof (Camera))]
    [AddComponentMenu("")]
    public class ImageEffectBase : MonoBehaviour
    {
        /// <summary>
        /// Shader property
        /// </summary>
        public Shader shader;

        private Material m_Material;

        protected virtual void Start()
        {
            if (!SystemInfo.supportsImageEffects)
            {
                enabled = false;
                return;
            }


            if (!shader || !shader.isSupported)
                enabled = false;
        }

        protected Material material
        {
            get
            {
                // Unity reports a destroyed object as null here, so after OnDisable the next
                // access builds a new material.
                if (m_Material == null)
                {
                    m_Material = new Material(shader);
                    m_Material.hideFlags = HideFlags.HideAndDontSave;
                }

                return m_Material;
            }
        }

        protected virtual void OnDisable()
        {
            if (m_Material)
            {
                DestroyImmediate(m_Material);
            }
        }
    }
}
