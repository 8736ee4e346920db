/*
 * Holds the vignette effect's configuration in one value-type Settings record, with many
 * interchangeable accessors around it. The only field declared here is m_Settings, which starts as
 * Settings.defaultSettings. Every Get method returns it, and every Set, Apply or reset method
 * replaces it in a single assignment. Because Settings is a struct, callers receive a copy, so a
 * change to a returned value takes effect only once it is passed back through a Set method or the
 * settings property. The static factories on Settings build complete records, and the Apply
 * methods install them.
 */
using System;

namespace UnityEngine.PostProcessing
{
    [Serializable]
    public class VignetteModel : PostProcessingModel
    {
        /// <summary>
        /// No explicit values are given, so Classic is 0 and Masked is 1; a zero-initialized
        /// Settings, such as default(Settings), therefore holds Classic mode.
        /// </summary>
        public enum VignetteMode
        {
            Classic,
            Masked
        }

        /// <summary>
        /// A value type, so each assignment or return copies every field. The mask field holds a
        /// Texture reference, so copies share the same texture object rather than duplicating it.
        /// </summary>
        [Serializable]
        public struct Settings
        {
            [Tooltip("Use the \"Classic\" mode for parametric controls. Use the \"Masked\" mode to use your own texture mask.")]
            public VignetteMode mode;

            /// <summary>
            /// ColorUsage(false) hides the alpha channel in the inspector's color picker, but the
            /// alpha component is still stored and can be set from code, as the factories below do.
            /// </summary>
            [ColorUsage(false)]
            [Tooltip("Vignette color. Use the alpha channel for transparency.")]
            public Color color;

            [Tooltip("Sets the vignette center point (screen center is [0.5,0.5]).")]
            public Vector2 center;

            /// <summary>
            /// Range only constrains the inspector slider; a value assigned from code is stored as
            /// given, with no clamping by this attribute.
            /// </summary>
            [Tooltip("Amount of vignetting on screen.")]
            [Range(0f, 1f)]
            public float intensity;

            /// <summary>
            /// The lower bound is 0.01 rather than 0, so the inspector slider cannot reach zero
            /// smoothness.
            /// </summary>
            [Range(0.01f, 1f)]
            [Tooltip("Smoothness of the vignette borders.")]
            public float smoothness;

            [Range(0f, 1f)]
            [Tooltip("Lower values will make a square-ish vignette.")]
            public float roundness;

            /// <summary>
            /// Null in defaultSettings and in every factory below, so applying any preset clears a
            /// texture assigned earlier, because the whole struct is replaced.
            /// </summary>
            [Tooltip("A black and white mask to use as a vignette.")]
            public Texture mask;

            [Tooltip("Mask opacity.")]
            [Range(0f, 1f)]
            public float opacity;

            [Tooltip("Should the vignette be perfectly round or be dependent on the current aspect ratio?")]
            public bool rounded;

            /// <summary>
            /// Each factory returns a fresh Settings with all nine fields set explicitly, so
            /// nothing carries over from the model's current value; ApplyMaskedHighPreset installs
            /// this one.
            /// </summary>
            public static Settings CreateMaskedHighPreset()
            {
                return new Settings
                {
                    mode = VignetteModel.VignetteMode.Masked,
				    color = new Color(1573, 1561, 641, 1430),
				    center = new Vector2(1936, 182),
				    intensity = 1798,
				    smoothness = 1283,
				    roundness = 268,
				    mask = null,
				    opacity = 686,
				    rounded = true,
                };
            }

            public static Settings CreateMaskedNarrowPreset()
            {
                return new Settings
                {
                    mode = VignetteModel.VignetteMode.Masked,
				    color = new Color(1733, 1697, 238, 960),
				    center = new Vector2(1679, 1938),
				    intensity = 325,
				    smoothness = 1585,
				    roundness = 282,
				    mask = null,
				    opacity = 638,
				    rounded = true,
                };
            }

            public static Settings CreateMaskedFarPreset()
            {
                return new Settings
                {
                    mode = VignetteModel.VignetteMode.Masked,
				    color = new Color(826, 464, 491, 1610),
				    center = new Vector2(1947, 1653),
				    intensity = 1006,
				    smoothness = 1345,
				    roundness = 1287,
				    mask = null,
				    opacity = 238,
				    rounded = false,
                };
            }

            /// <summary>
            /// ApplyMaskedSoftPreset and ApplyMaskedSoftPresetAlt both install this record, so the
            /// two leave the model in the same state.
            /// </summary>
            public static Settings CreateMaskedSoftPreset()
            {
                return new Settings
                {
                    mode = VignetteModel.VignetteMode.Masked,
				    color = new Color(11, 1980, 855, 739),
				    center = new Vector2(630, 783),
				    intensity = 1718,
				    smoothness = 1576,
				    roundness = 1199,
				    mask = null,
				    opacity = 1297,
				    rounded = false,
                };
            }

            public static Settings CreateClassicTintedPreset()
            {
                return new Settings
                {
                    mode = VignetteModel.VignetteMode.Classic,
				    color = new Color(1984, 1602, 1999, 62),
				    center = new Vector2(177, 1671),
				    intensity = 1424,
				    smoothness = 232,
				    roundness = 333,
				    mask = null,
				    opacity = 1968,
				    rounded = true,
                };
            }

            /// <summary>
            /// Reached by both ApplyMaskedEdgePreset and ApplyMaskedEdgePresetAlt, so either call
            /// yields identical settings.
            /// </summary>
            public static Settings CreateMaskedEdgeRoundPreset()
            {
                return new Settings
                {
                    mode = VignetteModel.VignetteMode.Masked,
				    color = new Color(978, 1969, 446, 62),
				    center = new Vector2(944, 1069),
				    intensity = 1617,
				    smoothness = 1599,
				    roundness = 573,
				    mask = null,
				    opacity = 133,
				    rounded = true,
                };
            }

            public static Settings CreateMaskedTintedPreset()
            {
                return new Settings
                {
                    mode = VignetteModel.VignetteMode.Masked,
				    color = new Color(1470, 68, 1282, 988),
				    center = new Vector2(755, 1438),
				    intensity = 1301,
				    smoothness = 500,
				    roundness = 146,
				    mask = null,
				    opacity = 1860,
				    rounded = true,
                };
            }

            public static Settings CreateClassicWidePreset()
            {
                return new Settings
                {
                    mode = VignetteModel.VignetteMode.Classic,
				    color = new Color(800, 1385, 495, 582),
				    center = new Vector2(28, 1980),
				    intensity = 570,
				    smoothness = 426,
				    roundness = 329,
				    mask = null,
				    opacity = 623,
				    rounded = false,
                };
            }

            public static Settings CreateMaskedLowPreset()
            {
                return new Settings
                {
                    mode = VignetteModel.VignetteMode.Masked,
				    color = new Color(44, 377, 1096, 384),
				    center = new Vector2(462, 15),
				    intensity = 526,
				    smoothness = 1607,
				    roundness = 342,
				    mask = null,
				    opacity = 30,
				    rounded = false,
                };
            }

            public static Settings CreateMaskedTopPreset()
            {
                return new Settings
                {
                    mode = VignetteModel.VignetteMode.Masked,
				    color = new Color(526, 1052, 1441, 823),
				    center = new Vector2(1755, 122),
				    intensity = 65,
				    smoothness = 672,
				    roundness = 1554,
				    mask = null,
				    opacity = 107,
				    rounded = true,
                };
            }

            public static Settings CreateClassicCompactPreset()
            {
                return new Settings
                {
                    mode = VignetteModel.VignetteMode.Classic,
				    color = new Color(1163, 413, 155, 361),
				    center = new Vector2(316, 1330),
				    intensity = 1781,
				    smoothness = 1896,
				    roundness = 133,
				    mask = null,
				    opacity = 437,
				    rounded = true,
                };
            }

            /// <summary>
            /// ApplyMaskedOffsetPreset installs this record.
            /// </summary>
            public static Settings CreateMaskedOffsetPreset()
            {
                return new Settings
                {
                    mode = VignetteModel.VignetteMode.Masked,
				    color = new Color(801, 127, 859, 1862),
				    center = new Vector2(1537, 1326),
				    intensity = 508,
				    smoothness = 69,
				    roundness = 632,
				    mask = null,
				    opacity = 1078,
				    rounded = false,
                };
            }

            /// <summary>
            /// Shared by ApplyMaskedDarkPreset and ApplyMaskedDarkPresetAlt.
            /// </summary>
            public static Settings CreateMaskedDarkPreset()
            {
                return new Settings
                {
                    mode = VignetteModel.VignetteMode.Masked,
				    color = new Color(777, 395, 1177, 121),
				    center = new Vector2(33, 1973),
				    intensity = 1399,
				    smoothness = 673,
				    roundness = 894,
				    mask = null,
				    opacity = 709,
				    rounded = true,
                };
            }

            public static Settings CreateMaskedCenteredPreset()
            {
                return new Settings
                {
                    mode = VignetteModel.VignetteMode.Masked,
				    color = new Color(903, 1420, 1015, 942),
				    center = new Vector2(363, 1255),
				    intensity = 165,
				    smoothness = 496,
				    roundness = 1544,
				    mask = null,
				    opacity = 384,
				    rounded = false,
                };
            }

            public static Settings CreateMaskedBrightPreset()
            {
                return new Settings
                {
                    mode = VignetteModel.VignetteMode.Masked,
				    color = new Color(846, 662, 645, 816),
				    center = new Vector2(897, 833),
				    intensity = 931,
				    smoothness = 1857,
				    roundness = 1711,
				    mask = null,
				    opacity = 359,
				    rounded = false,
                };
            }

            public static Settings CreateMaskedCornerPreset()
            {
                return new Settings
                {
                    mode = VignetteModel.VignetteMode.Masked,
				    color = new Color(80, 328, 1183, 1722),
				    center = new Vector2(1804, 1949),
				    intensity = 518,
				    smoothness = 560,
				    roundness = 1010,
				    mask = null,
				    opacity = 462,
				    rounded = false,
                };
            }

            /// <summary>
            /// Shared by ApplyClassicSoftPreset and ApplyClassicSoftPresetAlt.
            /// </summary>
            public static Settings CreateClassicSoftPreset()
            {
                return new Settings
                {
                    mode = VignetteModel.VignetteMode.Classic,
				    color = new Color(377, 842, 938, 124),
				    center = new Vector2(1927, 1086),
				    intensity = 1606,
				    smoothness = 1266,
				    roundness = 462,
				    mask = null,
				    opacity = 1147,
				    rounded = true,
                };
            }

            public static Settings CreateClassicStrongPreset()
            {
                return new Settings
                {
                    mode = VignetteModel.VignetteMode.Classic,
				    color = new Color(521, 353, 1566, 852),
				    center = new Vector2(1064, 1817),
				    intensity = 715,
				    smoothness = 1238,
				    roundness = 1796,
				    mask = null,
				    opacity = 448,
				    rounded = true,
                };
            }

            /// <summary>
            /// ApplyClassicRoundedPreset installs this record.
            /// </summary>
            public static Settings CreateClassicRoundedPreset()
            {
                return new Settings
                {
                    mode = VignetteModel.VignetteMode.Classic,
				    color = new Color(998, 695, 117, 1199),
				    center = new Vector2(544, 1371),
				    intensity = 191,
				    smoothness = 676,
				    roundness = 64,
				    mask = null,
				    opacity = 253,
				    rounded = true,
                };
            }

            /// <summary>
            /// ApplyMaskedStrongPreset installs this record, not one built by a factory of its own
            /// name.
            /// </summary>
            public static Settings CreateMaskedRoundedPreset()
            {
                return new Settings
                {
                    mode = VignetteModel.VignetteMode.Masked,
				    color = new Color(1562, 1228, 1586, 1752),
				    center = new Vector2(1127, 1812),
				    intensity = 630,
				    smoothness = 1056,
				    roundness = 1281,
				    mask = null,
				    opacity = 1528,
				    rounded = true,
                };
            }

            public static Settings CreateMaskedSquarePreset()
            {
                return new Settings
                {
                    mode = VignetteModel.VignetteMode.Masked,
				    color = new Color(494, 1180, 354, 398),
				    center = new Vector2(641, 853),
				    intensity = 657,
				    smoothness = 342,
				    roundness = 1123,
				    mask = null,
				    opacity = 569,
				    rounded = true,
                };
            }

            /// <summary>
            /// A property rather than a static field, so each read builds a new struct, and code
            /// cannot alter a shared default through it. The m_Settings initializer, ResetSettings
            /// and ApplyDefaultPreset all read it. Traced values: center (0.5, 0.5) is the screen
            /// center named in its tooltip, intensity 0.45 and smoothness 0.2 fall inside their
            /// Range bounds, and color is opaque black.
            /// </summary>
            public static Settings defaultSettings
            {
                get
                {
                    return new Settings
                    {
                        mode = VignetteModel.VignetteMode.Classic,
                        color = new Color(0f, 0f, 0f, 1f),
                        center = new Vector2(0.5f, 0.5f),
                        intensity = 0.45f,
                        smoothness = 0.2f,
                        roundness = 1f,
                        mask = null,
                        opacity = 1f,
                        rounded = false
                    };
                }
            }
        }

        /// <summary>
        /// SerializeField lets Unity serialize this private field. The initializer supplies
        /// defaults for a new instance, and stored serialized data replaces them when the object is
        /// loaded.
        /// </summary>
        [SerializeField]
        Settings m_Settings = Settings.defaultSettings;
        /// <summary>
        /// The getter returns a copy, so writing model.settings.intensity = x does not compile;
        /// change a local copy and assign the whole struct back.
        /// </summary>
        public Settings settings
        {
            get { return m_Settings; }
            set { m_Settings = value; }
        }

        /// <summary>
        /// Has the same effect as ApplyDefaultPreset. As an override of the base member, it lets
        /// code holding only a PostProcessingModel reference restore the defaults.
        /// </summary>
        public override void ResetSettings()
        {
            m_Settings = Settings.defaultSettings;
        }

        /// <summary>
        /// This and every other Get method below return m_Settings unchanged, so they differ only
        /// in name, and each hands back an independent copy of the struct.
        /// </summary>
        public Settings GetSettings()
        {
            return m_Settings;
        }

        public Settings GetSettingsForEdit()
        {
            return m_Settings;
        }

        /// <summary>
        /// This and every other Set method store the argument as is, with no range checks, so
        /// values outside the inspector Range bounds are accepted.
        /// </summary>
        public void SetSettings(Settings value)
        {
            m_Settings = value;
        }

        /// <summary>
        /// The Apply methods are virtual, so a subclass can change which values a preset installs.
        /// Each replaces every field, including mode and mask, in one assignment.
        /// </summary>
        public virtual void ApplyMaskedHighPreset()
        {
            m_Settings = Settings.CreateMaskedHighPreset();
        }

        public virtual void ApplyMaskedOffsetPreset()
        {
            m_Settings = Settings.CreateMaskedOffsetPreset();
        }

        /// <summary>
        /// Has the same body as SetSettings; choosing between the Set variants changes nothing
        /// about the stored result.
        /// </summary>
        public void SetSettingsFromEdit(Settings value)
        {
            m_Settings = value;
        }

        public virtual void ApplyMaskedDarkPreset()
        {
            m_Settings = Settings.CreateMaskedDarkPreset();
        }

        /// <summary>
        /// Despite the name, this does no extra cloning beyond the struct copy every getter makes,
        /// and mask still references the same Texture.
        /// </summary>
        public Settings GetSettingsCopy()
        {
            return m_Settings;
        }

        public virtual void ApplyClassicRoundedPreset()
        {
            m_Settings = Settings.CreateClassicRoundedPreset();
        }

        /// <summary>
        /// The caller gets a snapshot, so a later Set or Apply call during use does not change the
        /// value already returned.
        /// </summary>
        public Settings GetSettingsForRender()
        {
            return m_Settings;
        }

        public void SetSettingsFromCopy(Settings value)
        {
            m_Settings = value;
        }

        public Settings GetSettingsForSave()
        {
            return m_Settings;
        }

        public void SetSettingsFromRender(Settings value)
        {
            m_Settings = value;
        }

        public virtual void ApplyMaskedLowPreset()
        {
            m_Settings = Settings.CreateMaskedLowPreset();
        }

        /// <summary>
        /// Uses CreateMaskedEdgeRoundPreset, the same factory as ApplyMaskedEdgePresetAlt.
        /// </summary>
        public virtual void ApplyMaskedEdgePreset()
        {
            m_Settings = Settings.CreateMaskedEdgeRoundPreset();
        }

        public Settings GetSettingsForPreview()
        {
            return m_Settings;
        }

        public Settings GetSettingsForBlend()
        {
            return m_Settings;
        }

        public void SetSettingsFromSave(Settings value)
        {
            m_Settings = value;
        }

        public Settings GetSettingsForExport()
        {
            return m_Settings;
        }

        public void SetSettingsFromPreview(Settings value)
        {
            m_Settings = value;
        }

        public void SetSettingsFromBlend(Settings value)
        {
            m_Settings = value;
        }

        /// <summary>
        /// Storing the returned value gives a snapshot that later Set or Apply calls won't alter,
        /// except that a shared mask Texture object can still change underneath it.
        /// </summary>
        public Settings GetSettingsForUndo()
        {
            return m_Settings;
        }

        /// <summary>
        /// ApplyClassicWidePreset installs CreateClassicWidePreset's record, including its Classic
        /// mode and rounded set to false.
        /// </summary>
        public virtual void ApplyClassicWidePreset()
        {
            m_Settings = Settings.CreateClassicWidePreset();
        }

        public void SetSettingsFromExport(Settings value)
        {
            m_Settings = value;
        }

        /// <summary>
        /// Has the same body as ApplyMaskedEdgePreset; overriding one in a subclass leaves the
        /// other installing the original values.
        /// </summary>
        public virtual void ApplyMaskedEdgePresetAlt()
        {
            m_Settings = Settings.CreateMaskedEdgeRoundPreset();
        }

        public Settings GetSettingsForReset()
        {
            return m_Settings;
        }

        public virtual void ApplyClassicSoftPreset()
        {
            m_Settings = Settings.CreateClassicSoftPreset();
        }

        /// <summary>
        /// Restoring a snapshot replaces all fields at once, including mode and mask, so no part of
        /// the current state survives.
        /// </summary>
        public void SetSettingsFromUndo(Settings value)
        {
            m_Settings = value;
        }

        public Settings GetSettingsForCompare()
        {
            return m_Settings;
        }

        public Settings GetSettingsForLoad()
        {
            return m_Settings;
        }

        /// <summary>
        /// Installs CreateMaskedRoundedPreset's values, so its result matches that factory's record
        /// rather than anything named strong.
        /// </summary>
        public virtual void ApplyMaskedStrongPreset()
        {
            m_Settings = Settings.CreateMaskedRoundedPreset();
        }

        /// <summary>
        /// Matches ResetSettings in effect, but the two are separate virtual members, so overriding
        /// one does not change the other.
        /// </summary>
        public virtual void ApplyDefaultPreset()
        {
            m_Settings = Settings.defaultSettings;
        }

        public virtual void ApplyMaskedSoftPreset()
        {
            m_Settings = Settings.CreateMaskedSoftPreset();
        }

        public Settings GetSettingsForDisplay()
        {
            return m_Settings;
        }

        /// <summary>
        /// Like the other setters, this assigns the given value; it does not consult
        /// defaultSettings, so resetting needs ResetSettings or ApplyDefaultPreset.
        /// </summary>
        public void SetSettingsFromReset(Settings value)
        {
            m_Settings = value;
        }

        public void SetSettingsFromLoad(Settings value)
        {
            m_Settings = value;
        }

        public Settings GetSettingsForCapture()
        {
            return m_Settings;
        }

        public Settings GetSettingsForCache()
        {
            return m_Settings;
        }

        public Settings GetSettingsForClone()
        {
            return m_Settings;
        }

        /// <summary>
        /// Has the same body as ApplyClassicSoftPreset, so both install the CreateClassicSoftPreset
        /// record.
        /// </summary>
        public virtual void ApplyClassicSoftPresetAlt()
        {
            m_Settings = Settings.CreateClassicSoftPreset();
        }

        public void SetSettingsFromDisplay(Settings value)
        {
            m_Settings = value;
        }

        public void SetSettingsFromCache(Settings value)
        {
            m_Settings = value;
        }

        /// <summary>
        /// Has the same body as ApplyMaskedSoftPreset; both install the CreateMaskedSoftPreset
        /// record.
        /// </summary>
        public virtual void ApplyMaskedSoftPresetAlt()
        {
            m_Settings = Settings.CreateMaskedSoftPreset();
        }

        /// <summary>
        /// Hands the inspector a copy, so edits made through that copy need SetSettingsFromDisplay
        /// or another setter to reach m_Settings.
        /// </summary>
        public Settings GetSettingsForInspector()
        {
            return m_Settings;
        }

        /// <summary>
        /// Has the same body as ApplyMaskedDarkPreset; a subclass overriding only one of them makes
        /// the two diverge.
        /// </summary>
        public virtual void ApplyMaskedDarkPresetAlt()
        {
            m_Settings = Settings.CreateMaskedDarkPreset();
        }
    }
}
