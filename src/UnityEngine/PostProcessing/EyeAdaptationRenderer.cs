/*
 * Computes a per-frame auto-exposure value from a luminance histogram. A compute kernel bins a
 * half-resolution copy of the source into a 64-entry GPU buffer. Material passes then turn that
 * buffer into a 1x1 float exposure texture, which is what RenderHistogramEyeAdaptation returns.
 * Two such textures alternate between frames so each frame can adapt from the last one, and
 * firstFrame forces a fresh start instead. OnDisable frees the GPU resources, which are then
 * recreated on the next render call.
 */
using UnityEngine;

namespace UnityEngine.PostProcessing
{
    public sealed class EyeAdaptationRenderer : PostProcessEffectRenderer<EyeAdaptationModel>
    {
        private ComputeShader eyeCompute;
        private ComputeBuffer histogramBuffer;
        /// <summary>
        /// Two 1x1 RFloat exposure textures: one holds the previous frame's value and the other
        /// receives the new one.
        /// </summary>
        private readonly RenderTexture[] autoExposurePool = new RenderTexture[2];
        /// <summary>
        /// Index that flips between 0 and 1 after each adapting frame.
        /// </summary>
        private int autoExposurePingPong;
        private RenderTexture currentAutoExposure;
        private RenderTexture debugHistogram;
        private bool firstFrame = true;
        private static uint[] histogramData;
        private const int HistogramBins = 64;
        /// <summary>
        /// Divisors used to work out how many thread groups the dispatch needs in x and y.
        /// </summary>
        private const int HistogramThreadX = 16;
        private const int HistogramThreadY = 16;

        public override bool IsSupported
        {
            get
            {
                return model.enabled
                    && SystemInfo.supportsComputeShaders
                    && !context.interrupted;
            }
        }

        public void RequestHistoryReset()
        {
            firstFrame = true;
        }

        public Texture RenderHistogramEyeAdaptation(RenderTexture source, Material uberMaterial)
        {
            EyeAdaptationModel.Settings settings = model.settings;

            if (eyeCompute == null)
                eyeCompute = Resources.Load<ComputeShader>("Shaders/EyeHistogram");

            Material material = context.materialFactory.Get("Hidden/Post FX/Eye Adaptation");
            // Clears keywords left from the previous call, so AUTO_KEY_VALUE stays on only while
            // dynamicKeyValue is set.
            material.shaderKeywords = null;

            if (histogramBuffer == null)
                histogramBuffer = new ComputeBuffer(HistogramBins, 4);

            if (histogramData == null)
                histogramData = new uint[HistogramBins];

            Vector4 scaleOffsetRes = GetHistogramScaleOffsetRes();

            RenderTexture rt = context.renderTextureFactory.Get(
                (int)scaleOffsetRes.z,
                (int)scaleOffsetRes.w,
                0,
                source.format,
                RenderTextureReadWrite.Default,
                FilterMode.Bilinear,
                TextureWrapMode.Clamp,
                "FactoryTempTexture"
            );

            Graphics.Blit(source, rt);

            if (autoExposurePool[0] == null || !autoExposurePool[0].IsCreated())
                autoExposurePool[0] = new RenderTexture(1, 1, 0, RenderTextureFormat.RFloat);

            if (autoExposurePool[1] == null || !autoExposurePool[1].IsCreated())
                autoExposurePool[1] = new RenderTexture(1, 1, 0, RenderTextureFormat.RFloat);

            // Uploads histogramData, which the shown code never writes after creating it, so the
            // GPU bins start each frame from its zeroed contents.
            histogramBuffer.SetData(histogramData);

            int kernel = eyeCompute.FindKernel("KEyeHistogram");

            eyeCompute.SetBuffer(kernel, "_Histogram", histogramBuffer);
            eyeCompute.SetTexture(kernel, "_Source", rt);
            eyeCompute.SetVector("_ScaleOffsetRes", scaleOffsetRes);
            // With a 960x540 target, the dispatch runs ceil(60) by ceil(33.75)=34 thread groups.
            eyeCompute.Dispatch(kernel, Mathf.CeilToInt(rt.width / (float)HistogramThreadX), Mathf.CeilToInt(rt.height / (float)HistogramThreadY), 1);

            context.renderTextureFactory.Release(rt);

            // The clamps keep low below high. For example, a high of 0.5 becomes 1.01, and a low
            // of 5 then becomes 1.0.
            settings.highPercent = Mathf.Clamp(settings.highPercent, 1.01f, 99f);
            settings.lowPercent = Mathf.Clamp(settings.lowPercent, 1f, settings.highPercent - 0.01f);

            material.SetBuffer("_Histogram", histogramBuffer);
            // The percentages become fractions. Multiplying by ln 2 before Exp gives 2^x, so a
            // minLuminance of -5 becomes 0.03125.
            material.SetVector(ShaderPropertyIds.ParamsId, new Vector4(settings.lowPercent * 0.01f, settings.highPercent * 0.01f, Mathf.Exp(settings.minLuminance * 0.69314718f), Mathf.Exp(settings.maxLuminance * 0.69314718f)));
            material.SetVector(ShaderPropertyIds.SpeedId, new Vector2(settings.speedDown, settings.speedUp));
            material.SetVector(ShaderPropertyIds.ScaleOffsetResId, scaleOffsetRes);
            material.SetFloat(ShaderPropertyIds.ExposureCompensationId, settings.keyValue);

            if (settings.dynamicKeyValue)
                material.EnableKeyword("AUTO_KEY_VALUE");

            // Outside play mode, every call takes this reset path, so no adaptation carries over
            // between frames.
            if (firstFrame || !Application.isPlaying)
            {
                currentAutoExposure = autoExposurePool[0];
                // Pass 1 writes the target exposure directly. Copying it into the other slot lets
                // the next adapting frame read a valid value whichever slot it uses as its source.
                Graphics.Blit(null, currentAutoExposure, material, 1);
                Graphics.Blit(autoExposurePool[0], autoExposurePool[1]);
            }
            else
            {
                int pingPong = autoExposurePingPong;
                // Pre-increments alternate the slots. From 0: src=pool[1], dst=pool[0], stored 1.
                // From 1: src=pool[0], dst=pool[1], stored 0.
                RenderTexture src = autoExposurePool[++pingPong % 2];
                RenderTexture dst = autoExposurePool[++pingPong % 2];
                Graphics.Blit(src, dst, material, (int)settings.adaptationType);
                autoExposurePingPong = ++pingPong % 2;
                currentAutoExposure = dst;
            }

            if (context.profile.debugViews.IsModeActive(BuiltinDebugViewsModel.DebugMode.EyeAdaptation))
            {
                if (debugHistogram == null || !debugHistogram.IsCreated())
                    debugHistogram = new RenderTexture(256, 128, 0, RenderTextureFormat.ARGB32) { filterMode = FilterMode.Point, wrapMode = TextureWrapMode.Clamp };

                material.SetFloat(ShaderPropertyIds.DebugWidthId, debugHistogram.width);
                // Pass 2 draws the histogram into the 256x128 debug texture that
                // DrawDebugViewCorner shows.
                Graphics.Blit(null, debugHistogram, material, 2);
            }

            firstFrame = false;

            return currentAutoExposure;
        }

        private Vector4 GetHistogramScaleOffsetRes()
        {
            EyeAdaptationModel.Settings settings = model.settings;

            // Maps the log range onto 0..1. For logMin -8 and logMax 4: scale=1/12, offset=8/12,
            // so -8 maps to 0 and 4 maps to 1. This expects logMax to be above logMin, since equal
            // values give an infinite scale.
            float diff = settings.logMax - settings.logMin;
            float scale = 1f / diff;
            float offset = -settings.logMin * scale;

            return new Vector4(
                scale,
                offset,
                Mathf.Floor(context.width / 2f),
                Mathf.Floor(context.height / 2f)
            );
        }

        public void DrawDebugViewCorner()
        {
            // Draws nothing until the debug pass has created the texture.
            if (debugHistogram == null || !debugHistogram.IsCreated())
                return;

            // The x position is the viewport's left edge in screen pixels plus an 8-pixel margin.
            var rect = new Rect(context.viewport.x * Screen.width + 8f, 8f, debugHistogram.width, debugHistogram.height);
            GUI.DrawTexture(rect, debugHistogram);
        }

        public override void OnEnable()
        {
            // Makes the first render after enabling reset the exposure instead of adapting from
            // stale values.
            firstFrame = true;
        }

        public override void OnDisable()
        {
            foreach (RenderTexture texture in autoExposurePool)
                RenderTextureUtil.Destroy(texture);

            if (histogramBuffer != null)
                histogramBuffer.Release();

            // Nulling these makes the next render call allocate fresh ones.
            histogramBuffer = null;

            if (debugHistogram != null)
                debugHistogram.Release();

            debugHistogram = null;
        }

        /// <summary>
        /// Property IDs are looked up once, so per-frame material calls avoid string lookups.
        /// </summary>
        private static class ShaderPropertyIds
        {
            internal static readonly int ParamsId = Shader.PropertyToID("_Params");
            internal static readonly int SpeedId = Shader.PropertyToID("_Speed");
            internal static readonly int ScaleOffsetResId = Shader.PropertyToID("_ScaleOffsetRes");
            internal static readonly int ExposureCompensationId = Shader.PropertyToID("_ExposureCompensation");
            internal static readonly int AutoExposureId = Shader.PropertyToID("_AutoExposure");
            internal static readonly int DebugWidthId = Shader.PropertyToID("_DebugWidth");
        }
    }
}
