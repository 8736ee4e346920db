/*
 * Adds animated film grain to the uber post-process material. Render enables the GRAIN keyword,
 * lazily builds a 192x192 half-float lookup texture, redraws it with a generator shader whose
 * phase follows real time, then passes the texture, strength values and tiling with a random
 * offset to the uber material. IsSupported gates this on the model settings, the texture format
 * and the context state. OnDisable releases the texture.
 */
using UnityEngine.Rendering;

namespace UnityEngine.PostProcessing
{
    public sealed class GrainRenderer : PostProcessEffectRenderer<GrainModel>
    {
        /// <summary>
        /// Owned by this renderer: created lazily in Render and destroyed in OnDisable.
        /// </summary>
        RenderTexture grainLookupTexture;
        public override void OnDisable()
        {
            RenderTextureUtil.Destroy(grainLookupTexture);
            grainLookupTexture = null;
        }
        public override bool IsSupported
        {
            get
            {
                bool active;
                // A zero intensity, a disabled model or no ARGBHalf support turns the effect off;
                // otherwise it runs only while the context is not interrupted.
                if (model.enabled && (model.settings.intensity > 0f && SystemInfo.SupportsRenderTextureFormat(RenderTextureFormat.ARGBHalf)))
                {
                    active = !context.interrupted;
                }
                else
                {
                    active = false;
                }
                return active;
            }
        }
        public override void Render(Material uberMaterial)
        {
            GrainModel.Settings settings = model.settings;
            uberMaterial.EnableKeyword("GRAIN");
            float offsetX, offsetY;
            float time = Time.realtimeSinceStartup;
            // New random offsets on each call go to the zw parts of Params2.
            offsetX = Random.value;
            offsetY = Random.value;
            RenderTexture texture;
            // Also rebuilds when the object exists but IsCreated reports false, destroying the old
            // instance first.
            if (grainLookupTexture == null || !grainLookupTexture.IsCreated())
            {
                RenderTextureUtil.Destroy(grainLookupTexture);
                texture = new RenderTexture(192, 192, 0, RenderTextureFormat.ARGBHalf);
                texture.filterMode = FilterMode.Bilinear;
                // Repeat wrapping lets the tiled sampling set up in Params2 go past 0..1.
                texture.wrapMode = TextureWrapMode.Repeat;
                texture.anisoLevel = 0;
                texture.name = "Grain Lookup Texture";
                grainLookupTexture = texture;
                grainLookupTexture.Create();
            }
            Material generator = context.materialFactory.Get("Hidden/Post FX/Grain Generator");
            // Phase is seconds divided by 20, so 40 s gives 2.
            generator.SetFloat(GrainShaderIds.PhaseId, time / 20f);
            // Pass 1 draws colored grain and pass 0 draws monochrome.
            Graphics.Blit((Texture)null, grainLookupTexture, generator, !settings.colored ? 0 : 1);
            uberMaterial.SetTexture(GrainShaderIds.GrainTexId, grainLookupTexture);
            // Intensity is scaled by 20, so 0.5 becomes 10.
            uberMaterial.SetVector(GrainShaderIds.Params1Id, new Vector2(settings.luminanceContribution, settings.intensity * 20f));
            // Tiling is screen size over 192 over size: at 1920 wide and size 1 the texture
            // repeats 10 times across.
            uberMaterial.SetVector(GrainShaderIds.Params2Id, new Vector4((float)context.width / (float)grainLookupTexture.width / settings.size, (float)context.height / (float)grainLookupTexture.height / settings.size, offsetX, offsetY));
        }
        private static class GrainShaderIds
        {
            internal static readonly int Params1Id = Shader.PropertyToID("_Grain_Params1");
            internal static readonly int Params2Id = Shader.PropertyToID("_Grain_Params2");
            internal static readonly int GrainTexId = Shader.PropertyToID("_GrainTex");
            internal static readonly int PhaseId = Shader.PropertyToID("_Phase");
        }
    }
}
