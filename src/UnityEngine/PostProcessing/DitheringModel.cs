/*
 * Dithering has no options: its Settings struct is empty, so the model carries only the enabled
 * flag from its base class.
 */
using System;

namespace UnityEngine.PostProcessing
{
    [Serializable]
    public class DitheringModel : PostProcessingModel
    {
        [Serializable]
        public struct Settings
        {
            public static DitheringModel.Settings defaultSettings
            {
                get
                {
                    // An empty struct, so every default is the same value.
                    return new DitheringModel.Settings();
                }
            }
        }

        [SerializeField]
        DitheringModel.Settings m_Settings = DitheringModel.Settings.defaultSettings;

        public override void ResetSettings()
        {
            this.m_Settings = DitheringModel.Settings.defaultSettings;
        }

        public DitheringModel.Settings settings
        {
            get
            {
                return this.m_Settings;
            }
            set
            {
                this.m_Settings = value;
            }
        }
    }
}
