/*
 * Holds the fog effect's one setting, whether the skybox is left unfogged, which is on by default.
 * The settings are copied in and out as a struct.
 */
using System;

namespace UnityEngine.PostProcessing
{
    [Serializable]
    public class FogModel : PostProcessingModel
    {
        [Serializable]
        public struct Settings
        {
            [TooltipAttribute("Leaves the skybox unfogged.")]
            public bool excludeSkybox;
            public static FogModel.Settings defaultSettings
            {
                get
                {
                    return new FogModel.Settings()
                    {
                        excludeSkybox = true
                    };
                }
            }
        }

        [SerializeField]
        FogModel.Settings m_Settings = FogModel.Settings.defaultSettings;

        public override void ResetSettings()
        {
            this.m_Settings = FogModel.Settings.defaultSettings;
        }

        public FogModel.Settings settings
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
