/*
 * Builds each post-processing renderer against a fresh camera, context and profile, then runs it
 * on a shared uber material or records it into a CommandBuffer. Assertions read back shader
 * keywords, material properties, the global Graphics.Log of blits, or the text of recorded
 * commands. Tests change static engine state: unsupported formats, colour space and fog. The
 * constructor and Dispose reset that state so tests don't leak into one another.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.PostProcessing;
using UnityEngine.Rendering;
using Xunit;

namespace PeldaFen.Tests
{
    /// <summary>The post-processing effects, each run as a camera's stack runs it.</summary>
    public class PostProcessingTests : IDisposable
    {
        readonly Camera camera;
        readonly PostProcessingContext context;
        /// <summary>
        /// Every renderer in a test writes its keywords and properties onto this one material,
        /// which the assertions then read.
        /// </summary>
        readonly Material uber = new Material(Shader.Find("Hidden/Post FX/Uber Shader"));

        /// <summary>
        /// PlayerLoop and Graphics.Log are cleared first, so the log holds only this test's blits.
        /// </summary>
        public PostProcessingTests()
        {
            PlayerLoop.Clear();
            Graphics.Log.Clear();
            camera = new GameObject("Camera").AddComponent<Camera>();
            context = new PostProcessingContext(camera, new PostProcessingProfile());
        }

        /// <summary>
        /// This undoes the global settings that the grain, fog and HDR tests change.
        /// </summary>
        public void Dispose()
        {
            SystemInfo.UnsupportedFormats.Clear();
            QualitySettings.activeColorSpace = ColorSpace.Gamma;
            RenderSettings.fog = false;
            PlayerLoop.Clear();
        }

        /// <summary>
        /// The model is enabled before Init, so the renderer starts from an enabled model.
        /// </summary>
        T Renderer<T, TModel>(TModel model) where T : PostProcessEffectRenderer<TModel>, new() where TModel : PostProcessingModel
        {
            var renderer = new T();
            model.enabled = true;
            renderer.Init(context, model);
            return renderer;
        }

        [Fact]
        public void DitheringTilesTheNextBlueNoiseTextureAcrossTheFrame()
        {
            var dithering = Renderer<DitheringRenderer, DitheringModel>(new DitheringModel());
            Assert.True(dithering.IsSupported);
            dithering.Render(uber);
            Assert.Contains("DITHERING", uber.shaderKeywords);
            Assert.Equal("LDR_LLL1_1", uber.GetTexture("_DitheringTex").name);
            Vector4 coords = uber.GetVector("_DitheringCoords");
            // The expected coordinates are the 1920×1080 frame divided by 64 on each axis: 30 and
            // 16.875.
            Assert.Equal(1920f / 64f, coords.x);
            Assert.Equal(1080f / 64f, coords.y);
            // The first render gave _1. After 64 renders in all, the name is back to _0, which
            // fits a cycle of 64 textures advanced once per render.
            for (int i = 0; i < 63; i++) dithering.Render(uber);
            Assert.Equal("LDR_LLL1_0", uber.GetTexture("_DitheringTex").name);
            // Interrupting the context turns off even a renderer that was supported.
            context.Interrupt();
            Assert.False(dithering.IsSupported);
        }

        [Fact]
        public void ChromaticAberrationScalesIntensityAndBuildsALookupWhenNoneIsGiven()
        {
            var model = new ChromaticAberrationModel();
            var chromatic = Renderer<SpectralAberrationRenderer, ChromaticAberrationModel>(model);
            // The settings are replaced after Init and still take effect, so the renderer reads
            // the model's settings at Render time.
            model.settings = new ChromaticAberrationModel.Settings { intensity = 0.5f };
            Assert.True(chromatic.IsSupported);
            chromatic.Render(uber);
            Assert.Contains("CHROMATIC_ABERRATION", uber.shaderKeywords);
            // Intensity 0.5 becomes 0.015, that is, intensity × 0.03.
            Assert.Equal(0.015f, uber.GetFloat("_ChromaticAberration_Amount"), 5);
            var lookup = (Texture2D)uber.GetTexture("_ChromaticAberration_Spectrum");
            // With no spectral texture given, the renderer builds a 3×1 lookup whose first pixel
            // is pure red.
            Assert.Equal(3, lookup.width);
            Assert.Equal(1, lookup.height);
            Assert.Equal(Color.red, lookup.GetPixel(0, 0));
            var given = new Texture2D(8, 1);
            model.settings = new ChromaticAberrationModel.Settings { intensity = 0.5f, spectralTexture = given };
            chromatic.Render(uber);
            Assert.Same(given, uber.GetTexture("_ChromaticAberration_Spectrum"));
            // A default Settings makes IsSupported false.
            model.settings = new ChromaticAberrationModel.Settings();
            Assert.False(chromatic.IsSupported);
        }

        [Fact]
        public void GrainGeneratesItsLookupAndIsOffWithoutHalfFloatTextures()
        {
            var model = new GrainModel();
            var grain = Renderer<GrainRenderer, GrainModel>(model);
            Assert.True(grain.IsSupported);
            grain.Render(uber);
            Assert.Contains("GRAIN", uber.shaderKeywords);
            // Single proves the lookup was blitted exactly once, with pass 1 for the default
            // settings.
            Assert.Equal("Blit null -> Grain Lookup Texture with Hidden/Post FX/Grain Generator pass 1", Graphics.Log.Single());
            Assert.Equal(new Vector4(0.8f, 10f, 0f, 0f), uber.GetVector("_Grain_Params1"));
            Assert.Equal(10f, uber.GetVector("_Grain_Params2").x);
            // 1080 / 192 = 5.625.
            Assert.Equal(1080f / 192f, uber.GetVector("_Grain_Params2").y);
            var settings = GrainModel.Settings.defaultSettings;
            settings.colored = false;
            settings.size = 2f;
            model.settings = settings;
            // With colored false the generator uses pass 0. Size 2 gives 5 where the defaults gave
            // 10.
            grain.Render(uber);
            Assert.EndsWith("pass 0", Graphics.Log.Last());
            Assert.Equal(5f, uber.GetVector("_Grain_Params2").x);
            // Without ARGBHalf render textures, grain reports itself unsupported.
            SystemInfo.UnsupportedFormats.Add(RenderTextureFormat.ARGBHalf);
            Assert.False(grain.IsSupported);
        }

        [Fact]
        public void EyeAdaptationWritesSlotZeroFirstThenAlternatesAndDrawsTheDebugHistogram()
        {
            var eye = Renderer<EyeAdaptationRenderer, EyeAdaptationModel>(new EyeAdaptationModel());
            var source = new RenderTexture(1920, 1080, 0, RenderTextureFormat.ARGBHalf);
            var first = eye.RenderHistogramEyeAdaptation(source, uber);
            // Log entry 1 is the second blit of the first call, and it uses pass 1.
            Assert.Contains("with Hidden/Post FX/Eye Adaptation pass 1", Graphics.Log[1]);
            var second = eye.RenderHistogramEyeAdaptation(source, uber);
            var third = eye.RenderHistogramEyeAdaptation(source, uber);
            var fourth = eye.RenderHistogramEyeAdaptation(source, uber);
            // The first two calls return the same texture and the third returns the other one, so
            // after the first frame the output alternates between two textures.
            Assert.Same(first, second);
            Assert.NotSame(second, third);
            Assert.Same(second, fourth);
            // Pass 2 stays unused until the eye-adaptation debug view is selected below.
            Assert.DoesNotContain(Graphics.Log, line => line.EndsWith("pass 2"));
            var material = context.materialFactory.Get("Hidden/Post FX/Eye Adaptation");
            Assert.Equal(new Vector4(0.45f, 0.95f, 1f / 32f, 2f), material.GetVector("_Params"));
            Assert.Contains("AUTO_KEY_VALUE", material.shaderKeywords);
            // Switching the profile's debug view to EyeAdaptation adds a pass 2 draw on the next
            // call and sets the debug width to 256.
            context.profile.debugViews.settings = new BuiltinDebugViewsModel.Settings { mode = BuiltinDebugViewsModel.DebugMode.EyeAdaptation };
            eye.RenderHistogramEyeAdaptation(source, uber);
            Assert.EndsWith("with Hidden/Post FX/Eye Adaptation pass 2", Graphics.Log.Last());
            Assert.Equal(256f, material.GetFloat("_DebugWidth"));
        }

        /// <summary>
        /// Runs the render into a new buffer and returns it, so a test can inspect the recorded
        /// command text.
        /// </summary>
        static CommandBuffer Record(Action<CommandBuffer> render)
        {
            var cb = new CommandBuffer();
            render(cb);
            return cb;
        }

        [Fact]
        public void FogEnablesTheModeKeywordAndSkipsTheSkyboxWithPassOne()
        {
            var model = new FogModel();
            var fog = new FogRenderer();
            model.enabled = true;
            fog.Init(context, model);
            RenderSettings.fog = true;
            // Fog stays inactive with scene fog on until the camera renders deferred.
            Assert.False(fog.IsActive);
            camera.actualRenderingPath = RenderingPath.DeferredShading;
            Assert.True(fog.IsActive);
            var material = context.materialFactory.Get("Hidden/Post FX/Fog");
            foreach (var mode in new[] { FogMode.Linear, FogMode.Exponential, FogMode.ExponentialSquared })
            {
                RenderSettings.fogMode = mode;
                fog.Render(new CommandBuffer());
                // Each mode leaves exactly one keyword on the material, so switching modes
                // replaces the previous keyword.
                Assert.Equal(new[] { mode == FogMode.Linear ? "FOG_LINEAR" : mode == FogMode.Exponential ? "FOG_EXP" : "FOG_EXP2" }, material.shaderKeywords);
            }
            // With the default settings the skybox is excluded, which uses pass 1.
            Assert.Contains("Blit _TempRT -> CameraTarget with Hidden/Post FX/Fog pass 1", Record(fog.Render).Commands);
            model.settings = new FogModel.Settings { excludeSkybox = false };
            // An HDR camera in linear colour space changes two things: the temporary target format
            // (the first command) and the fog colour, which is passed linear.
            camera.allowHDR = true;
            QualitySettings.activeColorSpace = ColorSpace.Linear;
            var commands = Record(fog.Render).Commands;
            Assert.Contains("Blit _TempRT -> CameraTarget with Hidden/Post FX/Fog pass 0", commands);
            Assert.EndsWith("DefaultHDR", commands[0]);
            Assert.Equal(RenderSettings.fogColor.linear, material.GetColor("_FogColor"));
        }

        /// <summary>
        /// Starts from the default settings with only the mode replaced, and gives each view its
        /// own model.
        /// </summary>
        BuiltinDebugViewsRenderer DebugViews(BuiltinDebugViewsModel.DebugMode mode)
        {
            var settings = BuiltinDebugViewsModel.Settings.defaultSettings;
            settings.mode = mode;
            var views = new BuiltinDebugViewsRenderer();
            views.Init(context, new BuiltinDebugViewsModel { settings = settings });
            return views;
        }

        [Fact]
        public void DebugViewsDrawDepthNormalsAndMotionArrowsThenInterrupt()
        {
            Assert.False(DebugViews(BuiltinDebugViewsModel.DebugMode.None).IsActive);
            var depth = DebugViews(BuiltinDebugViewsModel.DebugMode.Depth);
            Assert.True(depth.IsActive);
            Assert.Equal(DepthTextureMode.Depth, depth.GetCameraDepthTextureMode());
            Assert.Equal(CameraEvent.BeforeImageEffectsOpaque, depth.GetCameraEvent());
            // Depth view records exactly these two commands, with a depth scale of 1.
            Assert.Equal(new[] { "SetGlobalFloat _DepthScale 1", "Blit null -> CameraTarget with Hidden/Post FX/Builtin Debug Views pass 0" }, Record(depth.Render).Commands);
            // Rendering a debug view interrupts the context, which stops the other effects from
            // drawing over it.
            Assert.True(context.interrupted);
            var normals = DebugViews(BuiltinDebugViewsModel.DebugMode.Normals);
            Assert.Equal(DepthTextureMode.DepthNormals, normals.GetCameraDepthTextureMode());
            Assert.EndsWith("pass 1", Record(normals.Render).Commands.Single());
            var motion = DebugViews(BuiltinDebugViewsModel.DebugMode.MotionVectors);
            Assert.Equal(DepthTextureMode.Depth | DepthTextureMode.MotionVectors, motion.GetCameraDepthTextureMode());
            Assert.Equal(CameraEvent.BeforeImageEffects, motion.GetCameraEvent());
            var commands = Record(motion.Render).Commands;
            // 24 rows of arrows and 24 * 1920 / 1080 = 42 columns, six vertices each.
            Assert.Contains("DrawMesh 6048 vertices with Hidden/Post FX/Builtin Debug Views pass 4", commands);
            // The x value is 1 / (24 × 1920 / 1080) before rounding down to 42, which is 1 / 42.67
            // = 0.0234. The y value is 1 / 24 = 0.0417.
            Assert.Contains("SetGlobalVector _Scale (0.0234, 0.0417, 0.0000, 0.0000)", commands);
            // The temporary target used for the arrows is released as the last command.
            Assert.Equal("ReleaseTemporaryRT _TempRT", commands.Last());
        }

        [Fact]
        public void ModelsResetToTheirDefaultsAfterAPreset()
        {
            // Each preset must differ from the defaults, or the check after ResetSettings would
            // prove nothing.
            var motionBlur = new MotionBlurModel();
            motionBlur.ApplyPreset16();
            Assert.NotEqual(MotionBlurModel.Settings.defaultSettings, motionBlur.settings);
            motionBlur.ResetSettings();
            Assert.Equal(MotionBlurModel.Settings.defaultSettings, motionBlur.settings);
            var eye = new EyeAdaptationModel();
            eye.ApplyPreset15();
            Assert.NotEqual(EyeAdaptationModel.Settings.defaultSettings, eye.settings);
            eye.ResetSettings();
            Assert.Equal(EyeAdaptationModel.Settings.defaultSettings, eye.settings);
            var vignette = new VignetteModel();
            vignette.ApplyMaskedHighPreset();
            Assert.NotEqual(VignetteModel.Settings.defaultSettings, vignette.settings);
            vignette.ResetSettings();
            Assert.Equal(VignetteModel.Settings.defaultSettings, vignette.settings);
            // An empty Settings also resets to the defaults, not just a preset.
            var grain = new GrainModel { settings = new GrainModel.Settings() };
            grain.ResetSettings();
            Assert.Equal(GrainModel.Settings.defaultSettings, grain.settings);
        }
    }
}
