using System.Collections.Generic;

namespace UnityEngine.PostProcessing
{
    /// <summary>
    /// Makes one material per shader name and hands the same one back on every later call.
    /// </summary>
    public sealed class MaterialFactory
    {
        readonly Dictionary<string, Material> m_Materials = new Dictionary<string, Material>();

        public Material Get(string shaderName)
        {
            Material material;
            if (!m_Materials.TryGetValue(shaderName, out material))
            {
                material = new Material(Shader.Find(shaderName))
                {
                    name = shaderName,
                    hideFlags = HideFlags.DontSave
                };
                m_Materials.Add(shaderName, material);
            }
            return material;
        }
    }
}
