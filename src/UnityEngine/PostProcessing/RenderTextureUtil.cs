namespace UnityEngine.PostProcessing
{
    public static class RenderTextureUtil
    {
        /// <summary>
        /// Destroys a texture or mesh the effects made; null is ignored.
        /// </summary>
        public static void Destroy(Object obj)
        {
            if (obj != null)
                Object.Destroy(obj);
        }

        public static bool isLinearColorSpace
        {
            get { return QualitySettings.activeColorSpace == ColorSpace.Linear; }
        }
    }
}
