/*
 * Holds the debug-view settings: which single view is shown, plus the options of the depth and
 * motion-vector views. Settings is a struct, so a caller reads a copy, changes it and assigns it
 * back through the settings property. IsModeActive compares the stored mode with one given mode;
 * since only one mode is stored, at most one view counts as active at a time.
 */
using System;

namespace UnityEngine.PostProcessing
{
    [Serializable]
    public class BuiltinDebugViewsModel : PostProcessingModel
    {
        public enum DebugMode
        {
            /// <summary>
            /// The default: no debug view.
            /// </summary>
            None,
            Depth,
            Normals,
            MotionVectors,
            EyeAdaptation
        }

        [Serializable]
        public struct DepthSettings
        {
            [RangeAttribute(0f, 1f)]
            [TooltipAttribute("Scales the camera's far plane before the depth is shown.")]
            public float scale;
        }

        [Serializable]
        public struct MotionVectorsSettings
        {
            [RangeAttribute(0f, 1f)]
            [TooltipAttribute("Opacity of the source image under the motion views.")]
            public float sourceOpacity;

            [RangeAttribute(0f, 1f)]
            [TooltipAttribute("Opacity of the per-pixel motion image.")]
            public float motionImageOpacity;

            [TooltipAttribute("Scales the per-pixel motion.")]
            public float motionImageAmplitude;

            [RangeAttribute(0f, 1f)]
            [TooltipAttribute("Opacity of the motion arrows.")]
            public float motionVectorsOpacity;

            /// <summary>
            /// Sets the number of arrow rows from 8 to 64; the default is 24.
            /// </summary>
            [RangeAttribute(8, 64)]
            [TooltipAttribute("Rows of motion arrows; the columns follow the screen's aspect.")]
            public int motionVectorsResolution;

            [TooltipAttribute("Scales the motion arrows.")]
            public float motionVectorsAmplitude;
        }

        [Serializable]
        public struct Settings
        {
            public BuiltinDebugViewsModel.DebugMode mode;
            public BuiltinDebugViewsModel.DepthSettings depth;
            public BuiltinDebugViewsModel.MotionVectorsSettings motionVectors;
            /// <summary>
            /// Builds a new value on each read, so changing one copy never changes the defaults.
            /// </summary>
            public static BuiltinDebugViewsModel.Settings defaultSettings
            {
                get
                {
                    return new BuiltinDebugViewsModel.Settings()
                    {
                        mode = DebugMode.None,
                        depth = new DepthSettings() { scale = 1f },
                        motionVectors = new MotionVectorsSettings()
                        {
                            sourceOpacity = 1f,
                            motionImageOpacity = 0f,
                            motionImageAmplitude = 16f,
                            motionVectorsOpacity = 1f,
                            motionVectorsResolution = 24,
                            motionVectorsAmplitude = 64f
                        }
                    };
                }
            }
        }

        [SerializeField]
        BuiltinDebugViewsModel.Settings m_Settings = BuiltinDebugViewsModel.Settings.defaultSettings;

        public override void ResetSettings()
        {
            this.m_Settings = BuiltinDebugViewsModel.Settings.defaultSettings;
        }

        /// <summary>
        /// Returns a copy, so changing a field of the returned value leaves the model unchanged
        /// until the changed copy is assigned back.
        /// </summary>
        public BuiltinDebugViewsModel.Settings settings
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

        /// <summary>
        /// True only when the stored mode equals the given one; None counts as a mode here.
        /// </summary>
        public bool IsModeActive(BuiltinDebugViewsModel.DebugMode mode)
        {
            return this.m_Settings.mode == mode;
        }
    }
}
