using System;

namespace UnityEngine.PostProcessing
{
    /// <summary>
    /// Base of every effect's settings model: whether the effect is on, and a way back to its
    /// defaults.
    /// </summary>
    [Serializable]
    public abstract class PostProcessingModel
    {
        [SerializeField]
        bool m_Enabled;

        public bool enabled
        {
            get
            {
                return m_Enabled;
            }
            set
            {
                m_Enabled = value;
            }
        }

        public abstract void ResetSettings();
    }
}
