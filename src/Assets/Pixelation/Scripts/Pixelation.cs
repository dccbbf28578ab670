/*
 * Pixelates the camera image. Each frame it passes a block grid and a block size to the base
 * class's material, then blits the source through that material.
 */
using Assets.Pixelation.Example.Scripts;
using UnityEngine;

namespace Assets.Pixelation.Scripts
{
    [AddComponentMenu("Image Effects/Color Adjustments/Pixelation")]
    [ExecuteInEditMode]
    public class Pixelation : ImageEffectBase
    {
        [Range(64, 512)]
        public float BlockCount = 128;

        void OnRenderImage(RenderTexture source, RenderTexture destination)
        {
            float aspect = GetComponent<Camera>().aspect;
            // The row count is divided by the aspect ratio so blocks stay square. For example, 128
            // columns at aspect 2 gives 64 rows, each 1/64 of the height.
            var blockCount = new Vector2(BlockCount, BlockCount / aspect);
            var blockSize = new Vector2(1.0f / blockCount.x, 1.0f / blockCount.y);
            material.SetVector("BlockCount", blockCount);
            material.SetVector("BlockSize", blockSize);
            Graphics.Blit(source, destination, material);
        }
    }
}
