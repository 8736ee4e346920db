/*
 * Holds the film grain settings: coloured or grey grain, its strength, the particle size and how
 * much the scene's brightness lowers it. New models and ResetSettings both start from coloured
 * grain at 0.5 strength, size 1 and a luminance contribution of 0.8. The struct is copied in and
 * out through the settings property.
 */
using System;

namespace UnityEngine.PostProcessing
{
    [Serializable]
    public class GrainModel : PostProcessingModel
    {
        [Serializable]
        public struct Settings
        {
            [TooltipAttribute("Coloured grain rather than grey.")]
            public bool colored;

            [RangeAttribute(0f, 1f)]
            [TooltipAttribute("Grain strength; higher is more visible.")]
            public float intensity;

            [RangeAttribute(0.3f, 3f)]
            [TooltipAttribute("Grain particle size.")]
            public float size;

            [RangeAttribute(0f, 1f)]
            [TooltipAttribute("How much the scene's brightness lowers the grain: 0 keeps it even everywhere.")]
            public float luminanceContribution;
            public static GrainModel.Settings defaultSettings
            {
                get
                {
                    return new GrainModel.Settings()
                    {
                        colored = true,
                        intensity = 0.5f,
                        size = 1f,
                        luminanceContribution = 0.8f
                    };
                }
            }
        }

        [SerializeField]
        GrainModel.Settings m_Settings = GrainModel.Settings.defaultSettings;

        public override void ResetSettings()
        {
            this.m_Settings = GrainModel.Settings.defaultSettings;
        }

        public GrainModel.Settings settings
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
