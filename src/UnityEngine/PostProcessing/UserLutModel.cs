/*
 * Keeps a serializable settings value of a lookup texture and a blending factor, which starts at,
 * and resets to, no texture with a factor of 1.
 */
using System;

namespace UnityEngine.PostProcessing
{
    [Serializable]
    public class UserLutModel : PostProcessingModel
    {
        [Serializable]
        public struct Settings
        {
            [TooltipAttribute("Custom lookup texture (strip format, e.g. 256x16).")]
            public Texture2D lut;
        /// <summary>
        /// RangeAttribute only limits the value in the Unity inspector, so code assigning through
        /// settings can still store any float.
        /// </summary>
        [RangeAttribute(0f, 1f)]
            [TooltipAttribute("Blending factor.")]
            public float contribution;

            public static UserLutModel.Settings defaultSettings
            {
                get
                {
                    return new UserLutModel.Settings()
                    {
                        lut = null,
                        contribution = 1f
                    };
                }
            }
        }

        [SerializeField]
        UserLutModel.Settings m_Settings = UserLutModel.Settings.defaultSettings;

        public override void ResetSettings()
        {
            this.m_Settings = UserLutModel.Settings.defaultSettings;
        }

        /// <summary>
        /// Settings is a struct, so the getter hands back a copy, and changing one field means
        /// assigning the whole edited value back.
        /// </summary>
        public UserLutModel.Settings settings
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
