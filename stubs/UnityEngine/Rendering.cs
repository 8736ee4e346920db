// Stand-in for the Unity engine's scene parts that are drawn: cameras, renderers, meshes,
// materials, shaders, textures, lights, lens flares and colliders, and for its GPU side. Nothing
// is drawn: materials keep their keywords and properties, textures and render textures their
// sizes and flags, and Graphics, compute shaders and command buffers record what is asked of them
// as text (Graphics.Log, ComputeShader.Log, CommandBuffer.Commands).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine.Rendering;

namespace UnityEngine
{
    public enum TextureFormat { ARGB32 = 5, RGB24 = 3, RGBA32 = 4 }
    public enum FilterMode { Point, Bilinear, Trilinear }
    public enum TextureWrapMode { Repeat, Clamp }
    public enum RenderTextureFormat { ARGB32 = 0, Depth = 1, ARGBHalf = 2, Default = 7, RFloat = 14, DefaultHDR = 9 }
    public enum RenderTextureReadWrite { Default, Linear, sRGB }
    [Flags] public enum DepthTextureMode { None = 0, Depth = 1, DepthNormals = 2, MotionVectors = 4 }
    public enum MeshTopology { Triangles = 0, Lines = 3, Points = 5 }
    public enum FogMode { Linear = 1, Exponential = 2, ExponentialSquared = 3 }
    public enum LightShadows { None, Hard, Soft }
    public enum ColorSpace { Gamma, Linear }
    public enum RenderingPath { Forward = 1, DeferredShading = 3 }

    public class Texture : Object
    {
        public virtual int width { get; set; }
        public virtual int height { get; set; }
        public FilterMode filterMode { get; set; }
        public TextureWrapMode wrapMode { get; set; }
        public int anisoLevel { get; set; }
    }

    public class Texture2D : Texture
    {
        Color[] pixels;

        public Texture2D(int width, int height) : this(width, height, TextureFormat.RGBA32, true) { }

        /// <summary>
        /// The format and mip chain arguments are ignored here and the texture only holds width ×
        /// height colours; Unity keeps the format and builds the mip levels.
        /// </summary>
        public Texture2D(int width, int height, TextureFormat format, bool mipChain)
        {
            this.width = width;
            this.height = height;
            pixels = new Color[width * height];
        }

        public void SetPixels(Color[] colors) { pixels = (Color[])colors.Clone(); }
        /// <summary>
        /// Reads the stored array at y * width + x, so an x past the edge lands on the next row and
        /// coordinates outside the array throw; Unity clamps or repeats out-of-range coordinates
        /// according to wrapMode.
        /// </summary>
        public Color GetPixel(int x, int y) { return pixels[y * width + x]; }
        /// <summary>
        /// Does nothing here; Unity uploads the changed pixels to the GPU.
        /// </summary>
        public void Apply() { }

        // A texture named after its file, with the size read from the PNG or JPEG header.
        internal static Texture2D FromFile(string path)
        {
            byte[] data = File.ReadAllBytes(path);
            int w = 0, h = 0;
            if (data.Length > 24 && data[0] == 0x89 && data[1] == (byte)'P')
            {
                w = data[16] << 24 | data[17] << 16 | data[18] << 8 | data[19];
                h = data[20] << 24 | data[21] << 16 | data[22] << 8 | data[23];
            }
            else
            {
                for (int i = 2; i + 8 < data.Length; i += 2 + (data[i + 2] << 8 | data[i + 3]))
                {
                    if (data[i] != 0xFF) break;
                    if (data[i + 1] >= 0xC0 && data[i + 1] <= 0xC3)
                    {
                        h = data[i + 5] << 8 | data[i + 6];
                        w = data[i + 7] << 8 | data[i + 8];
                        break;
                    }
                }
            }
            return new Texture2D(w, h) { name = Path.GetFileNameWithoutExtension(path) };
        }
    }

    public class RenderTexture : Texture
    {
        bool created;

        public RenderTexture(int width, int height, int depth, RenderTextureFormat format)
        {
            this.width = width;
            this.height = height;
            this.depth = depth;
            this.format = format;
        }

        public RenderTextureFormat format { get; private set; }
        public int depth { get; private set; }
        public bool IsCreated() { return created && !destroyed; }
        /// <summary>
        /// Always succeeds here; Unity's Create returns false when the texture cannot be made.
        /// </summary>
        public bool Create() { return created = true; }
        public void Release() { created = false; }
        internal void Used() { created = true; }
    }

    public sealed class Shader : Object
    {
        static readonly List<string> ids = new List<string>();
        static readonly Dictionary<string, Shader> shaders = new Dictionary<string, Shader>();

        public static int PropertyToID(string name)
        {
            lock (ids)
            {
                int id = ids.IndexOf(name);
                if (id >= 0) return id;
                ids.Add(name);
                return ids.Count - 1;
            }
        }

        internal static string IdToName(int id) { lock (ids) return ids[id]; }

        /// <summary>
        /// Any name gives a shader here, made on first request and cached after that; Unity returns
        /// null for a shader it cannot find.
        /// </summary>
        public static Shader Find(string name)
        {
            Shader shader;
            if (!shaders.TryGetValue(name, out shader)) shaders[name] = shader = new Shader { name = name };
            return shader;
        }

    }

    public class Material : Object
    {
        readonly List<string> keywords = new List<string>();

        // Every property set on the material, by name.
        public readonly SortedDictionary<string, object> Properties = new SortedDictionary<string, object>();

        public Material(Shader shader)
        {
            this.shader = shader;
            name = shader.name;
        }

        public Material(Material source)
        {
            shader = source.shader;
            name = source.name;
            keywords.AddRange(source.keywords);
            foreach (var p in source.Properties) Properties[p.Key] = p.Value;
        }

        public Shader shader { get; set; }

        public string[] shaderKeywords
        {
            get { return keywords.ToArray(); }
            set { keywords.Clear(); if (value != null) keywords.AddRange(value); }
        }

        public void EnableKeyword(string keyword) { if (!keywords.Contains(keyword)) keywords.Add(keyword); }

        public Texture mainTexture { get { return GetTexture("_MainTex"); } set { SetTexture("_MainTex", value); } }
        public Color color { get { return GetColor("_Color"); } set { SetColor("_Color", value); } }

        T Get<T>(string property) { object v; return Properties.TryGetValue(property, out v) ? (T)v : default(T); }

        public void SetFloat(string property, float value) { Properties[property] = value; }
        public void SetFloat(int id, float value) { SetFloat(Shader.IdToName(id), value); }
        public float GetFloat(string property) { return Get<float>(property); }
        public void SetVector(string property, Vector4 value) { Properties[property] = value; }
        public void SetVector(int id, Vector4 value) { SetVector(Shader.IdToName(id), value); }
        public Vector4 GetVector(string property) { return Get<Vector4>(property); }
        public void SetColor(string property, Color value) { Properties[property] = value; }
        public void SetColor(int id, Color value) { SetColor(Shader.IdToName(id), value); }
        public Color GetColor(string property) { return Get<Color>(property); }
        public void SetTexture(string property, Texture value) { Properties[property] = value; }
        public void SetTexture(int id, Texture value) { SetTexture(Shader.IdToName(id), value); }
        public Texture GetTexture(string property) { return Get<Texture>(property); }
        public void SetBuffer(string property, ComputeBuffer value) { Properties[property] = value; }
    }

    public sealed class Mesh : Object
    {
        public Vector3[] vertices = new Vector3[0];
        public Vector2[] uv = new Vector2[0];
        public Vector2[] uv2 = new Vector2[0];
        public int[] triangles = new int[0];

        public Bounds bounds
        {
            get
            {
                if (vertices.Length == 0) return new Bounds();
                Vector3 lo = vertices.Aggregate(Vector3.Min), hi = vertices.Aggregate(Vector3.Max);
                return new Bounds((lo + hi) * 0.5f, hi - lo);
            }
        }

        public void SetVertices(List<Vector3> list) { vertices = list.ToArray(); }
        public void SetUVs(int channel, List<Vector2> list) { if (channel == 0) uv = list.ToArray(); else uv2 = list.ToArray(); }
        /// <summary>
        /// Topology and submesh are ignored and the indices are always kept as triangles; Unity
        /// stores them per submesh together with their topology.
        /// </summary>
        public void SetIndices(int[] indices, MeshTopology topology, int submesh) { triangles = indices; }
        /// <summary>
        /// Does nothing here, so the mesh stays readable; in Unity, passing true frees the copy of
        /// the data kept for reading.
        /// </summary>
        public void UploadMeshData(bool markNoLongerReadable) { }
    }

    public class MeshFilter : Component
    {
        public Mesh mesh;
    }

    public class Renderer : Component
    {
        Material[] instances;

        public bool enabled = true;
        public Material[] sharedMaterials = new Material[0];

        // Reading materials gives this renderer its own copies, made once.
        public Material[] materials
        {
            get
            {
                if (instances == null)
                    instances = sharedMaterials.Select(m => new Material(m) { name = m.name + " (Instance)" }).ToArray();
                return instances;
            }
        }

        public Material material { get { return materials[0]; } }

        protected virtual Mesh BoundsMesh { get { var f = GetComponent<MeshFilter>(); return f == null ? null : f.mesh; } }

        // The mesh's box in world space.
        public Bounds bounds
        {
            get
            {
                var mesh = BoundsMesh;
                Bounds local = mesh == null ? new Bounds() : mesh.bounds;
                var m = transform.localToWorldMatrix;
                Bounds world = new Bounds(m.MultiplyPoint3x4(local.center), Vector3.zero);
                for (int i = 0; i < 8; i++)
                {
                    var e = local.extents;
                    var corner = local.center + new Vector3((i & 1) == 0 ? -e.x : e.x, (i & 2) == 0 ? -e.y : e.y, (i & 4) == 0 ? -e.z : e.z);
                    world.Encapsulate(new Bounds(m.MultiplyPoint3x4(corner), Vector3.zero));
                }
                return world;
            }
        }

        internal override Object Copy()
        {
            var copy = (Renderer)base.Copy();
            copy.instances = null;
            return copy;
        }
    }

    public class MeshRenderer : Renderer { }

    public class SkinnedMeshRenderer : Renderer
    {
        readonly Dictionary<int, float> weights = new Dictionary<int, float>();

        public Mesh sharedMesh;
        protected override Mesh BoundsMesh { get { return sharedMesh; } }
        public void SetBlendShapeWeight(int index, float value) { weights[index] = value; }
        public float GetBlendShapeWeight(int index) { float w; return weights.TryGetValue(index, out w) ? w : 0f; }
    }

    public class Light : Behaviour
    {
        public Color color = Color.white;
        public LightShadows shadows;
    }

    public class LensFlare : Behaviour
    {
        public Color color = Color.white;
    }

    public class Collider : Component
    {
        /// <summary>
        /// Never hits in this stub; in Unity every collider type can be raycast against.
        /// </summary>
        public virtual bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = new RaycastHit();
            return false;
        }
    }

    public class SphereCollider : Collider
    {
        public Vector3 center;
        public float radius = 0.5f;

        // The nearest point where the ray enters the sphere, within maxDistance.
        public override bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = new RaycastHit();
            Vector3 c = transform.TransformPoint(center), s = transform.lossyScale;
            float r = radius * Mathf.Max(Mathf.Abs(s.x), Mathf.Max(Mathf.Abs(s.y), Mathf.Abs(s.z)));
            Vector3 oc = ray.origin - c;
            float b = Vector3.Dot(oc, ray.direction), q = Vector3.Dot(oc, oc) - r * r, disc = b * b - q;
            if (disc < 0f) return false;
            float t = -b - Mathf.Sqrt(disc);
            if (t < 0f) t = -b + Mathf.Sqrt(disc);
            if (t < 0f || t > maxDistance) return false;
            hitInfo.distance = t;
            hitInfo.point = ray.GetPoint(t);
            hitInfo.normal = (hitInfo.point - c).normalized;
            hitInfo.collider = this;
            return true;
        }
    }

    public class Camera : Behaviour
    {
        /// <summary>
        /// Set once from the whole screen when the camera is made, and it does not follow rect or
        /// later screen changes; Unity derives the default aspect from the camera's viewport.
        /// </summary>
        float aspectRatio = (float)Screen.width / Screen.height;

        public float fieldOfView = 60f;
        public float nearClipPlane = 0.3f;
        public bool allowHDR;
        public RenderingPath actualRenderingPath = RenderingPath.Forward;
        public Rect rect = new Rect(0f, 0f, 1f, 1f);

        public float aspect { get { return aspectRatio; } set { aspectRatio = value; } }
        public int pixelWidth { get { return (int)(Screen.width * rect.width); } }
        public int pixelHeight { get { return (int)(Screen.height * rect.height); } }

        // The enabled camera tagged MainCamera.
        public static Camera main
        {
            get { return FindObjectsOfType<Camera>().FirstOrDefault(c => c.enabled && c.tag == "MainCamera"); }
        }

        float HalfHeight { get { return (float)Math.Tan(fieldOfView * Mathf.Deg2Rad * 0.5f); } }

        // x and y from 0 to 1 across the view, z the distance in front of the camera.
        public Vector3 WorldToViewportPoint(Vector3 position)
        {
            Vector3 v = Quaternion.Inverse(transform.rotation) * (position - transform.position);
            return new Vector3(0.5f + 0.5f * v.x / (v.z * HalfHeight * aspect), 0.5f + 0.5f * v.y / (v.z * HalfHeight), v.z);
        }

        public Ray ScreenPointToRay(Vector3 position)
        {
            var d = new Vector3((position.x / pixelWidth * 2f - 1f) * HalfHeight * aspect, (position.y / pixelHeight * 2f - 1f) * HalfHeight, 1f);
            return new Ray(transform.position + transform.rotation * d * nearClipPlane, transform.rotation * d);
        }
    }

    public static class Resources
    {
        // The Resources folder beside the program, where the build copies each Resources folder.
        public static T Load<T>(string path) where T : Object
        {
            string file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Resources", path);
            string dir = Path.GetDirectoryName(file);
            string found = Directory.Exists(dir)
                ? Directory.GetFiles(dir, Path.GetFileName(file) + ".*").FirstOrDefault(f => !f.EndsWith(".meta"))
                : null;
            if (found == null) return null;
            if (typeof(T) == typeof(ComputeShader)) return new ComputeShader { name = Path.GetFileName(path) } as T;
            // Every type other than ComputeShader is read as a Texture2D, so a T that Texture2D is
            // not gives null through the as cast, and a compute shader only gets its name without
            // its file being read; Unity loads the asset as the requested type.
            return Texture2D.FromFile(found) as T;
        }
    }

    public static class Graphics
    {
        public static readonly List<string> Log = new List<string>();

        public static void Blit(Texture source, RenderTexture dest)
        {
            Blit(source, dest, null, -1);
        }

        public static void Blit(Texture source, RenderTexture dest, Material mat, int pass)
        {
            // A null dest throws here, whereas in Unity it means drawing to the screen; nothing is
            // drawn, and dest is only marked created.
            dest.Used();
            Log.Add(string.Format("Blit {0} -> {1}{2}", Name(source), Name(dest), mat == null ? "" : " with " + mat.name + " pass " + pass));
        }

        internal static string Name(Object o) { return (object)o == null ? "null" : o.name; }
    }

    public sealed class ComputeBuffer
    {
        public ComputeBuffer(int count, int stride) { }
        /// <summary>
        /// The data is dropped and the buffer holds nothing; Unity copies it into the GPU buffer.
        /// </summary>
        public void SetData(Array data) { }
        public void Release() { }
    }

    public sealed class ComputeShader : Object
    {
        public readonly List<string> Log = new List<string>();

        /// <summary>
        /// Every kernel name gives 0 here; Unity gives each kernel of the shader its own index.
        /// </summary>
        public int FindKernel(string kernelName) { Log.Add("FindKernel " + kernelName); return 0; }
        public void SetBuffer(int kernel, string property, ComputeBuffer buffer) { Log.Add("SetBuffer " + property); }
        public void SetTexture(int kernel, string property, Texture texture) { Log.Add("SetTexture " + property + " " + Graphics.Name(texture)); }
        public void SetVector(string property, Vector4 value) { Log.Add("SetVector " + property + " " + value); }
        public void Dispatch(int kernel, int x, int y, int z) { Log.Add(string.Format("Dispatch {0}x{1}x{2}", x, y, z)); }
    }

    public static class SystemInfo
    {
        // Every format is supported unless the host lists it here.
        public static readonly HashSet<RenderTextureFormat> UnsupportedFormats = new HashSet<RenderTextureFormat>();
        /// <summary>
        /// Always true here, whatever the host; Unity reports what the device supports.
        /// </summary>
        public static bool supportsComputeShaders { get { return true; } }
        public static bool SupportsRenderTextureFormat(RenderTextureFormat format) { return !UnsupportedFormats.Contains(format); }
    }

    public static class RenderSettings
    {
        public static bool fog;
        public static Color fogColor = Color.gray;
        public static FogMode fogMode = FogMode.ExponentialSquared;
        public static float fogDensity = 0.01f;
        public static float fogStartDistance = 0f;
        public static float fogEndDistance = 300f;
    }

    public static class QualitySettings
    {
        public static ColorSpace activeColorSpace = ColorSpace.Gamma;
    }

    public static class GUI
    {
        /// <summary>
        /// Draws nothing here; Unity draws the texture in the given rectangle.
        /// </summary>
        public static void DrawTexture(Rect position, Texture image) { }
    }
}

namespace UnityEngine.Rendering
{
    public enum CameraEvent { BeforeImageEffectsOpaque = 12, AfterImageEffectsOpaque = 13, BeforeImageEffects = 18 }
    public enum BuiltinRenderTextureType { CameraTarget = 2 }

    // Names a render target by built-in type, shader property id or texture.
    public struct RenderTargetIdentifier
    {
        readonly string description;
        RenderTargetIdentifier(string description) { this.description = description; }
        public static implicit operator RenderTargetIdentifier(BuiltinRenderTextureType type) { return new RenderTargetIdentifier(type.ToString()); }
        public static implicit operator RenderTargetIdentifier(int nameID) { return new RenderTargetIdentifier(Shader.IdToName(nameID)); }
        public static implicit operator RenderTargetIdentifier(Texture texture) { return new RenderTargetIdentifier(Graphics.Name(texture)); }
        public override string ToString() { return description; }
    }

    public class CommandBuffer
    {
        public readonly List<string> Commands = new List<string>();

        public string name { get; set; }

        public void GetTemporaryRT(int nameID, int width, int height, int depthBuffer, FilterMode filter)
        {
            GetTemporaryRT(nameID, width, height, depthBuffer, filter, RenderTextureFormat.Default);
        }

        public void GetTemporaryRT(int nameID, int width, int height, int depthBuffer, FilterMode filter, RenderTextureFormat format)
        {
            Commands.Add(string.Format("GetTemporaryRT {0} {1}x{2} depth {3} {4} {5}", Shader.IdToName(nameID), width, height, depthBuffer, filter, format));
        }

        public void ReleaseTemporaryRT(int nameID) { Commands.Add("ReleaseTemporaryRT " + Shader.IdToName(nameID)); }
        public void Blit(RenderTargetIdentifier source, RenderTargetIdentifier dest) { Commands.Add(string.Format("Blit {0} -> {1}", source, dest)); }

        public void Blit(RenderTargetIdentifier source, RenderTargetIdentifier dest, Material mat, int pass)
        {
            Commands.Add(string.Format("Blit {0} -> {1} with {2} pass {3}", source, dest, mat.name, pass));
        }

        public void SetGlobalFloat(int nameID, float value) { Commands.Add(string.Format("SetGlobalFloat {0} {1}", Shader.IdToName(nameID), value)); }
        public void SetGlobalVector(int nameID, Vector4 value) { Commands.Add(string.Format("SetGlobalVector {0} {1}", Shader.IdToName(nameID), value)); }
        public void SetGlobalTexture(int nameID, RenderTargetIdentifier value) { Commands.Add(string.Format("SetGlobalTexture {0} {1}", Shader.IdToName(nameID), value)); }

        public void DrawMesh(Mesh mesh, Matrix4x4 matrix, Material material, int submeshIndex, int shaderPass)
        {
            Commands.Add(string.Format("DrawMesh {0} vertices with {1} pass {2}", mesh.vertices.Length, material.name, shaderPass));
        }
    }
}
