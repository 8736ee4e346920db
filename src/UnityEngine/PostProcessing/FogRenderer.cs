/*
 * Applies the scene's fog as a full-screen pass after opaque image effects, running only when the
 * model is enabled, the G-buffer is available, scene fog is on and the context is not interrupted.
 * Render copies fog color, density and distances from RenderSettings into the fog material and
 * picks a shader keyword per fog mode. It then copies the camera target to a temporary texture and
 * blits it back through the material.
 */
using UnityEngine.Rendering;

namespace UnityEngine.PostProcessing
{
    public sealed class FogRenderer : PostProcessCommandBufferRenderer<FogModel>
    {
        const string k_ShaderString = "Hidden/Post FX/Fog";

        static class FogShaderIds
        {
            internal static readonly int FogColorId      = Shader.PropertyToID("_FogColor");
            internal static readonly int DensityId       = Shader.PropertyToID("_Density");
            internal static readonly int StartDistanceId = Shader.PropertyToID("_Start");
            internal static readonly int EndDistanceId   = Shader.PropertyToID("_End");
            internal static readonly int TempRtId        = Shader.PropertyToID("_TempRT");
        }

        public override bool IsActive
        {
            get
            {
                return model.enabled
                    && context.isGBufferAvailable
                    && RenderSettings.fog
                    && !context.interrupted;
            }
        }

        public override DepthTextureMode GetCameraDepthTextureMode()
        {
            return DepthTextureMode.Depth;
        }

        public override string GetName()
        {
            return "Fog";
        }

        public override CameraEvent GetCameraEvent()
        {
            return CameraEvent.AfterImageEffectsOpaque;
        }

        public override void Render(CommandBuffer cmd)
        {
            var settings = model.settings;

            var sheet = context.materialFactory.Get(k_ShaderString);
            // Clearing keywords first leaves only the fog-mode keyword enabled below on the
            // material.
            sheet.shaderKeywords = null;

            var color = RenderSettings.fogColor;
            // Fog color is stored in gamma space, so it is converted to linear when rendering in
            // linear color space.
            if (RenderTextureUtil.isLinearColorSpace)
            {
                color = RenderSettings.fogColor.linear;
            }

            sheet.SetColor(FogShaderIds.FogColorId, color);
            sheet.SetFloat(FogShaderIds.DensityId, RenderSettings.fogDensity);
            sheet.SetFloat(FogShaderIds.StartDistanceId, RenderSettings.fogStartDistance);
            sheet.SetFloat(FogShaderIds.EndDistanceId, RenderSettings.fogEndDistance);

            // Any other fog mode enables no keyword.
            switch (RenderSettings.fogMode)
            {
                case FogMode.Linear:
                    sheet.EnableKeyword("FOG_LINEAR");
                    break;
                case FogMode.Exponential:
                    sheet.EnableKeyword("FOG_EXP");
                    break;
                case FogMode.ExponentialSquared:
                    sheet.EnableKeyword("FOG_EXP2");
                    break;
            }

            // An HDR temporary texture keeps values above 1 when the camera renders in HDR.
            var format = context.isHdr
                ? RenderTextureFormat.DefaultHDR
                : RenderTextureFormat.Default;

            cmd.GetTemporaryRT(FogShaderIds.TempRtId, context.width, context.height, 24, FilterMode.Bilinear, format);
            // The copy lets the next blit read the scene while writing to the camera target.
            cmd.Blit(BuiltinRenderTextureType.CameraTarget, FogShaderIds.TempRtId);
            // Shader pass 1 is used when excludeSkybox is set, pass 0 otherwise.
            cmd.Blit(FogShaderIds.TempRtId, BuiltinRenderTextureType.CameraTarget, sheet, settings.excludeSkybox ? 1 : 0);
            cmd.ReleaseTemporaryRT(FogShaderIds.TempRtId);
        }
    }
}
