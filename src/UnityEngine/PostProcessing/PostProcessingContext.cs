namespace UnityEngine.PostProcessing
{
    /// <summary>
    /// What the effects of one camera share: its profile, the factories, and the camera's size,
    /// viewport and buffers.
    /// </summary>
    public class PostProcessingContext
    {
        public PostProcessingProfile profile;
        public Camera camera;
        public MaterialFactory materialFactory;
        public RenderTextureFactory renderTextureFactory;

        public PostProcessingContext(Camera camera, PostProcessingProfile profile)
        {
            this.camera = camera;
            this.profile = profile;
            materialFactory = new MaterialFactory();
            renderTextureFactory = new RenderTextureFactory();
        }

        /// <summary>
        /// Set by an effect that takes over the whole frame, such as a debug view, so the effects
        /// after it skip this frame.
        /// </summary>
        public bool interrupted { get; private set; }

        public void Interrupt()
        {
            interrupted = true;
        }

        public bool isGBufferAvailable
        {
            get { return camera.actualRenderingPath == RenderingPath.DeferredShading; }
        }

        public bool isHdr
        {
            get { return camera.allowHDR; }
        }

        public int width
        {
            get { return camera.pixelWidth; }
        }

        public int height
        {
            get { return camera.pixelHeight; }
        }

        public Rect viewport
        {
            get { return camera.rect; }
        }
    }
}
