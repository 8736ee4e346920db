/*
 * Applies blue-noise dithering by handing the shader one of 64 textures each frame, cycling
 * through them in order, along with a tiling scale and a random offset. The textures are loaded
 * from Resources on the first Render, and again on the first Render after OnDisable clears them.
 */
using System;

namespace UnityEngine.PostProcessing
{
    public sealed class DitheringRenderer : PostProcessEffectRenderer<DitheringModel>
    {
        private Texture2D[] m_BlueNoise64;
        private int m_SampleIndex;
        private const int k_BlueNoiseAmount = 64;

        private void LoadBlueNoise64()
        {
            m_BlueNoise64 = new Texture2D[k_BlueNoiseAmount];

            for (var i = 0; i < k_BlueNoiseAmount; i++)
                m_BlueNoise64[i] = Resources.Load<Texture2D>("Bluenoise64/LDR_LLL1_" + i);
        }

        public override bool IsSupported
        {
            get { return model.enabled && !context.interrupted; }
        }

        public override void Render(Material material)
        {
            // The index advances before it is read, so the first frame uses texture 1, and 63
            // wraps to 0.
            m_SampleIndex++;

            if (m_SampleIndex >= k_BlueNoiseAmount)
                m_SampleIndex = 0;

            float x = Random.value;
            float y = Random.value;

            if (m_BlueNoise64 == null)
                LoadBlueNoise64();

            var texture = m_BlueNoise64[m_SampleIndex];

            material.EnableKeyword("DITHERING");
            material.SetTexture(DitheringShaderIds.DitheringTexId, texture);
            // xy is target size over texture size, so the noise repeats across the screen; a
            // 1920-wide target with a 64-wide texture gives 30. zw carries this frame's random
            // offsets.
            material.SetVector(DitheringShaderIds.DitheringCoordsId, new Vector4(
                (float)context.width / (float)texture.width,
                (float)context.height / (float)texture.height,
                x,
                y
                ));
        }

        public override void OnDisable()
        {
            m_BlueNoise64 = null;
        }

        private static class DitheringShaderIds
        {
            internal static readonly int DitheringTexId = Shader.PropertyToID("_DitheringTex");
            internal static readonly int DitheringCoordsId = Shader.PropertyToID("_DitheringCoords");
        }
    }
}
