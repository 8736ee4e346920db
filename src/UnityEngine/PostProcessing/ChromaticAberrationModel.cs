/*
 * Holds the chromatic aberration settings: an optional spectral texture and an intensity from 0 to
 * 1. The struct is copied in and out through the settings property, and ResetSettings restores the
 * defaults of no texture and an intensity of 0.1.
 */
using System;

namespace UnityEngine.PostProcessing
{
    [Serializable]
    public class ChromaticAberrationModel : PostProcessingModel
    {
        [Serializable]
        public struct Settings
        {
            [TooltipAttribute("Shift from red at the centre to blue at the edges; none uses a built-in red-green-blue ramp.")]
            public Texture2D spectralTexture;

            [RangeAttribute(0f, 1f)]
            [TooltipAttribute("Amount of tangential distortion.")]
            public float intensity;
            public static ChromaticAberrationModel.Settings defaultSettings
            {
                get
                {
                    return new ChromaticAberrationModel.Settings()
                    {
                        spectralTexture = null,
                        intensity = 0.1f
                    };
                }
            }
        }

        [SerializeField]
        ChromaticAberrationModel.Settings m_Settings = ChromaticAberrationModel.Settings.defaultSettings;

        public override void ResetSettings()
        {
            this.m_Settings = ChromaticAberrationModel.Settings.defaultSettings;
        }

        public ChromaticAberrationModel.Settings settings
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
