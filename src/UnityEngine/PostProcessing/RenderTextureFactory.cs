using System.Collections.Generic;

namespace UnityEngine.PostProcessing
{
    /// <summary>
    /// Temporary render textures: a released texture is handed out again to the next request of
    /// the same size, depth and format.
    /// </summary>
    public sealed class RenderTextureFactory
    {
        readonly List<RenderTexture> m_Free = new List<RenderTexture>();

        public RenderTexture Get(int width, int height, int depthBuffer, RenderTextureFormat format, RenderTextureReadWrite rw, FilterMode filterMode, TextureWrapMode wrapMode, string name)
        {
            RenderTexture rt = m_Free.Find(t => t.width == width && t.height == height && t.depth == depthBuffer && t.format == format);
            if (rt == null)
                rt = new RenderTexture(width, height, depthBuffer, format);
            m_Free.Remove(rt);
            rt.filterMode = filterMode;
            rt.wrapMode = wrapMode;
            rt.name = name;
            return rt;
        }

        public void Release(RenderTexture rt)
        {
            if (rt != null && !m_Free.Contains(rt))
                m_Free.Add(rt);
        }
    }
}
