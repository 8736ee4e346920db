/*
 * Runs several post-processing effects against one deferred-shading camera and prints what they
 * leave behind. Each renderer first gets the shared context and its enabled model through Init,
 * then renders. Dithering, chromatic aberration, grain and eye adaptation write into one uber
 * material, while fog and the debug views record into a command buffer through Run. Each debug
 * view gets its own context, so one mode's interruption does not carry into the next.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.PostProcessing;
using UnityEngine.Rendering;

namespace PostProcessingExample
{
    /// <summary>
    /// Sets up a camera, a context, a profile and the models, runs each effect, and prints the
    /// uber material's keywords and properties and each command buffer's commands.
    /// </summary>
    public static class Program
    {
        public static void Main()
        {
            var camera = new GameObject("Camera").AddComponent<Camera>();
            // Deferred shading makes the context report a G-buffer as available.
            camera.actualRenderingPath = RenderingPath.DeferredShading;
            var profile = new PostProcessingProfile();
            var context = new PostProcessingContext(camera, profile);
            // This one material collects the keywords and properties of all four effects below, so
            // it is printed once, after the last of them.
            var uber = new Material(Shader.Find("Hidden/Post FX/Uber Shader"));

            var dithering = new DitheringRenderer();
            dithering.Init(context, new DitheringModel { enabled = true });
            dithering.Render(uber);

            var chromatic = new SpectralAberrationRenderer();
            chromatic.Init(context, new ChromaticAberrationModel { enabled = true });
            chromatic.Render(uber);

            var grain = new GrainRenderer();
            grain.Init(context, new GrainModel { enabled = true });
            grain.Render(uber);

            // Set on the profile that the context holds, before the eye adaptation renderer is
            // initialised and run.
            profile.debugViews.settings = new BuiltinDebugViewsModel.Settings { mode = BuiltinDebugViewsModel.DebugMode.EyeAdaptation };
            var eyeAdaptation = new EyeAdaptationRenderer();
            eyeAdaptation.Init(context, new EyeAdaptationModel { enabled = true });
            var source = new RenderTexture(context.width, context.height, 0, RenderTextureFormat.ARGBHalf) { name = "Camera image" };
            var first = eyeAdaptation.RenderHistogramEyeAdaptation(source, uber);
            var second = eyeAdaptation.RenderHistogramEyeAdaptation(source, uber);
            var third = eyeAdaptation.RenderHistogramEyeAdaptation(source, uber);
            // Compares the returned textures by reference: frames 1 and 2, then frames 2 and 3.
            Console.WriteLine("eye adaptation: frames 1 and 2 wrote {0} texture, frame 3 {1}", first == second ? "the same" : "another", third == second ? "the same" : "the other");
            Print("uber material", uber);
            Print("Graphics.Blit", Graphics.Log.ToArray());

            RenderSettings.fog = true;
            RenderSettings.fogMode = FogMode.Linear;
            var fog = new FogRenderer();
            fog.Init(context, new FogModel { enabled = true });
            // The factory keeps one material per shader name, so this is the same fog material
            // that any caller of this context's factory gets by that name.
            Run(fog.GetName(), fog.IsActive, fog.Render, context.materialFactory.Get("Hidden/Post FX/Fog"));

            foreach (var mode in new[] { BuiltinDebugViewsModel.DebugMode.Depth, BuiltinDebugViewsModel.DebugMode.Normals, BuiltinDebugViewsModel.DebugMode.MotionVectors })
            {
                // A new context each time: interrupted has no way back to false, so a shared
                // context would show the first mode's interruption for every later mode.
                var debugContext = new PostProcessingContext(camera, new PostProcessingProfile());
                // Settings is a struct, so this is a copy; the mode is set on the copy and the
                // copy is handed to the model.
                var settings = BuiltinDebugViewsModel.Settings.defaultSettings;
                settings.mode = mode;
                var views = new BuiltinDebugViewsRenderer();
                views.Init(debugContext, new BuiltinDebugViewsModel { settings = settings });
                Run(views.GetName() + " " + mode, views.IsActive, views.Render, null);
                Console.WriteLine("context interrupted: " + debugContext.interrupted);
            }
        }

        /// <summary>
        /// Records into the buffer only when the effect is active, but prints the buffer, and the
        /// material if one is given, either way.
        /// </summary>
        static void Run(string name, bool active, Action<CommandBuffer> render, Material material)
        {
            var cb = new CommandBuffer { name = name };
            if (active) render(cb);
            Print(name + " commands", cb.Commands.ToArray());
            if (material != null) Print(name + " material", material);
        }

        static void Print(string title, Material material)
        {
            // The keyword line comes first, then one line per property, with textures printed by
            // name.
            Print(title, new[] { "keywords: " + string.Join(" ", material.shaderKeywords) }
                .Concat(material.Properties.Select(p => p.Key + " = " + (p.Value is Texture ? ((Texture)p.Value).name : p.Value))).ToArray());
        }

        static void Print(string title, string[] lines)
        {
            Console.WriteLine(title + ":");
            foreach (var line in lines) Console.WriteLine("  " + line);
        }
    }
}
