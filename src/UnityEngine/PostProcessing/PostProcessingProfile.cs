namespace UnityEngine.PostProcessing
{
    /// <summary>
    /// The settings of a camera's effects; the effects here read its debug views.
    /// </summary>
    public class PostProcessingProfile
    {
        public BuiltinDebugViewsModel debugViews = new BuiltinDebugViewsModel();
    }
}
