using UnityEngine.Rendering;

namespace UnityEngine.PostProcessing
{
    /// <summary>
    /// Base of the effects that write their keywords and properties into the uber material.
    /// </summary>
    public abstract class PostProcessEffectRenderer<T> where T : PostProcessingModel
    {
        public T model { get; private set; }

        public PostProcessingContext context { get; private set; }

        public void Init(PostProcessingContext context, T model)
        {
            this.context = context;
            this.model = model;
        }

        public abstract bool IsSupported { get; }

        public virtual void Render(Material uberMaterial)
        {
        }

        public virtual void OnEnable()
        {
        }

        public virtual void OnDisable()
        {
        }
    }

    /// <summary>
    /// Base of the effects that record their passes into a command buffer run at a camera event.
    /// </summary>
    public abstract class PostProcessCommandBufferRenderer<T> : PostProcessEffectRenderer<T> where T : PostProcessingModel
    {
        public abstract bool IsActive { get; }

        public override bool IsSupported
        {
            get { return IsActive; }
        }

        public virtual DepthTextureMode GetCameraDepthTextureMode()
        {
            return DepthTextureMode.None;
        }

        public abstract string GetName();

        public abstract CameraEvent GetCameraEvent();

        public abstract void Render(CommandBuffer cb);
    }
}
