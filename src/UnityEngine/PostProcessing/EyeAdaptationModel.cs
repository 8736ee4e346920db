/*
 * Holds auto exposure (eye adaptation) configuration as one serialized Settings struct on a
 * PostProcessingModel subclass. The settings property, the numbered GetSettings and SetSettings
 * methods, the ApplyPreset methods and ResetSettings all read or replace that one m_Settings
 * field. The latest write wins, and calls need no particular order. Each ApplyPreset method copies
 * a struct built by a Settings.CreatePreset factory into the field, and ResetSettings copies in
 * Settings.defaultSettings. Because Settings is a value type, every read hands out a copy, so
 * edits must be written back as a whole struct.
 */
namespace UnityEngine.PostProcessing {
    using System;

    /// <summary>
    /// Serializable lets Unity store this model, and its m_Settings value, when the model sits in a
    /// serialized field of a Unity object.
    /// </summary>
    [Serializable]
    public class EyeAdaptationModel : PostProcessingModel {
        /// <summary>
        /// The only state in the class. The initializer gives a new instance the defaults, and when
        /// Unity deserializes saved data it replaces this value.
        /// </summary>
        [SerializeField]
        private Settings m_Settings  = Settings.defaultSettings;

        #region ApplyPreset15
        /// <summary>
        /// Installs the CreatePreset12 values, the same ones ApplyPreset10 installs, so editing
        /// that factory changes both. Because the method is virtual, a subclass override may run
        /// instead of this body.
        /// </summary>
        public virtual void ApplyPreset15() {
            m_Settings = Settings.CreatePreset12();
        }
        #endregion

        #region GetSettings01
        /// <summary>
        /// Returns the struct by value. The caller receives a copy, and changing its fields leaves
        /// m_Settings as it was until the copy is passed back through a setter.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public Settings GetSettings01() {
            return m_Settings;
        }
        #endregion

        #region SetSettings20
        /// <summary>
        /// Replaces all eleven fields in one assignment; nothing is merged with the previous value.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public void SetSettings20(Settings newSettings) {
            m_Settings = newSettings;
        }
        #endregion

        #region GetSettings09
        /// <summary>
        /// Reads the same field as GetSettings01, so both return equal copies after any write.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public Settings GetSettings09() {
            return m_Settings;
        }
        #endregion

        #region ApplyPreset18
        /// <summary>
        /// Swaps in CreatePreset20; ApplyPreset18 is the only method in this class that reaches
        /// that factory.
        /// </summary>
        public virtual void ApplyPreset18() {
            m_Settings = Settings.CreatePreset20();
        }
        #endregion

        #region SetSettings11
        /// <summary>
        /// Stores the argument as given; this assignment does not apply the Range and Min limits
        /// declared on the Settings fields.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public void SetSettings11(Settings newSettings) {
            m_Settings = newSettings;
        }
        #endregion

        #region GetSettings05
        /// <summary>
        /// Any setter, preset method or ResetSettings called before this shows up in the returned
        /// copy, since all of them write the one field.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public Settings GetSettings05() {
            return m_Settings;
        }
        #endregion

        #region SetSettings22
        /// <summary>
        /// Last call wins: a later preset, reset or other setter discards the value stored here.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public void SetSettings22(Settings newSettings) {
            m_Settings = newSettings;
        }
        #endregion

        #region ApplyPreset02
        /// <summary>
        /// Uses CreatePreset30, which ApplyPreset17 also installs.
        /// </summary>
        public virtual void ApplyPreset02() {
            m_Settings = Settings.CreatePreset30();
        }
        #endregion

        #region GetSettings04
        /// <summary>
        /// Returns a copy of the current struct. Two calls return separate copies, so editing one
        /// does not affect the other.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public Settings GetSettings04() {
            return m_Settings;
        }
        #endregion

        #region ApplyPreset08
        /// <summary>
        /// Uses CreatePreset22, which ApplyPreset06 also uses, so both methods leave identical
        /// settings.
        /// </summary>
        public virtual void ApplyPreset08() {
            m_Settings = Settings.CreatePreset22();
        }
        #endregion

        #region SetSettings21
        /// <summary>
        /// Passing a default-constructed Settings stores every number as zero and dynamicKeyValue
        /// as false, which differs from defaultSettings; ResetSettings is the route to the
        /// defaults.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public void SetSettings21(Settings newSettings) {
            m_Settings = newSettings;
        }
        #endregion

        #region SetSettings23
        /// <summary>
        /// Same whole-struct replacement as the other numbered setters and the settings setter.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public void SetSettings23(Settings newSettings) {
            m_Settings = newSettings;
        }
        #endregion

        #region GetSettings06
        /// <summary>
        /// Equivalent to reading the settings property.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public Settings GetSettings06() {
            return m_Settings;
        }
        #endregion

        #region ApplyPreset14
        /// <summary>
        /// Uses CreatePreset01, which ApplyPreset05 and ApplyPreset12 also install.
        /// </summary>
        public virtual void ApplyPreset14() {
            m_Settings = Settings.CreatePreset01();
        }
        #endregion

        #region ResetSettings
        /// <summary>
        /// Restores defaults by copying a freshly built defaultSettings value, for example logMin
        /// -8 and logMax 4, whatever preset or setter ran before. It is the same value the field
        /// initializer gives a new instance.
        /// </summary>
        public override void ResetSettings() {
            m_Settings = Settings.defaultSettings;
        }
        #endregion

        #region ApplyPreset10
        /// <summary>
        /// Installs CreatePreset12, the same factory ApplyPreset15 calls.
        /// </summary>
        public virtual void ApplyPreset10() {
            m_Settings = Settings.CreatePreset12();
        }
        #endregion

        #region SetSettings24
        /// <summary>
        /// Overwrites the previous struct entirely; a caller that needs to restore it later must
        /// keep its own copy first.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public void SetSettings24(Settings newSettings) {
            m_Settings = newSettings;
        }
        #endregion

        #region SetSettings19
        /// <summary>
        /// Value semantics apply: after this call, later changes to the caller's variable do not
        /// reach m_Settings.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public void SetSettings19(Settings newSettings) {
            m_Settings = newSettings;
        }
        #endregion

        #region settings
        /// <summary>
        /// Main accessor pair. Because the getter returns a struct, writing model.settings.keyValue
        /// = 1f does not compile. Read the value into a local, change it, then assign the local
        /// back.
        /// </summary>
        public Settings settings {
            get {
                return m_Settings;
            }

            // Assigning here has the same effect as any SetSettings method.
            set {
                m_Settings = value;
            }
        }
        #endregion

        #region SetSettings15
        /// <summary>
        /// Writes the one shared field, so it also changes what every GetSettings method and the
        /// settings getter return.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public void SetSettings15(Settings newSettings) {
            m_Settings = newSettings;
        }
        #endregion

        #region ApplyPreset20
        /// <summary>
        /// Applies CreatePreset11, which only this method reaches in this class.
        /// </summary>
        public virtual void ApplyPreset20() {
            m_Settings = Settings.CreatePreset11();
        }
        #endregion

        #region SetSettings17
        /// <summary>
        /// Stores the given struct unchanged.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public void SetSettings17(Settings newSettings) {
            m_Settings = newSettings;
        }
        #endregion

        #region ApplyPreset17
        /// <summary>
        /// Installs CreatePreset30, the same values as ApplyPreset02.
        /// </summary>
        public virtual void ApplyPreset17() {
            m_Settings = Settings.CreatePreset30();
        }
        #endregion

        #region SetSettings13
        /// <summary>
        /// Replaces the current settings rather than merging with them.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public void SetSettings13(Settings newSettings) {
            m_Settings = newSettings;
        }
        #endregion

        #region GetSettings07
        /// <summary>
        /// Returns a snapshot that does not follow later changes to the model.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public Settings GetSettings07() {
            return m_Settings;
        }
        #endregion

        #region SetSettings27
        /// <summary>
        /// Another way to assign m_Settings, with the same effect as the others.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public void SetSettings27(Settings newSettings) {
            m_Settings = newSettings;
        }
        #endregion

        #region ApplyPreset07
        /// <summary>
        /// Applies CreatePreset09, which only this method calls in this class.
        /// </summary>
        public virtual void ApplyPreset07() {
            m_Settings = Settings.CreatePreset09();
        }
        #endregion

        #region SetSettings10
        /// <summary>
        /// Same behavior as the settings setter.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public void SetSettings10(Settings newSettings) {
            m_Settings = newSettings;
        }
        #endregion

        #region GetSettings08
        /// <summary>
        /// Reading has no side effects; the field is returned as a copy.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public Settings GetSettings08() {
            return m_Settings;
        }
        #endregion

        #region ApplyPreset16
        /// <summary>
        /// Installs CreatePreset21, reached only from this method in this class.
        /// </summary>
        public virtual void ApplyPreset16() {
            m_Settings = Settings.CreatePreset21();
        }
        #endregion

        #region AdaptationType
        /// <summary>
        /// Unity serializes this enum as its underlying int. Progressive is 0 and Fixed is 1 by
        /// declaration order, so reordering or inserting members changes what saved data decodes
        /// to.
        /// </summary>
        public enum AdaptationType {
            /// <summary>
            /// As the zero value, this is also what adaptationType holds in a default-constructed
            /// Settings.
            /// </summary>
            Progressive,
            Fixed
        }
        #endregion

        #region SetSettings26
        /// <summary>
        /// Whole-struct replacement, like the other setters.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public void SetSettings26(Settings newSettings) {
            m_Settings = newSettings;
        }
        #endregion

        #region SetSettings25
        /// <summary>
        /// Stores the value as passed.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public void SetSettings25(Settings newSettings) {
            m_Settings = newSettings;
        }
        #endregion

        #region ApplyPreset12
        /// <summary>
        /// One of three methods that install CreatePreset01, together with ApplyPreset05 and
        /// ApplyPreset14.
        /// </summary>
        public virtual void ApplyPreset12() {
            m_Settings = Settings.CreatePreset01();
        }
        #endregion

        #region SetSettings16
        /// <summary>
        /// Assigns the shared field and changes no other state.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public void SetSettings16(Settings newSettings) {
            m_Settings = newSettings;
        }
        #endregion

        #region ApplyPreset06
        /// <summary>
        /// Installs CreatePreset22, as ApplyPreset08 does.
        /// </summary>
        public virtual void ApplyPreset06() {
            m_Settings = Settings.CreatePreset22();
        }
        #endregion

        #region ApplyPreset13
        /// <summary>
        /// Applies CreatePreset16, which only this method uses in this class.
        /// </summary>
        public virtual void ApplyPreset13() {
            m_Settings = Settings.CreatePreset16();
        }
        #endregion

        #region SetSettings01
        /// <summary>
        /// Replaces the whole struct. A caller that wants to change one field must read a full
        /// copy, edit it and pass it back.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public void SetSettings01(Settings newSettings) {
            m_Settings = newSettings;
        }
        #endregion

        #region SetSettings02
        [System.Runtime.CompilerServices.SpecialName]
        public void SetSettings02(Settings newSettings) {
            m_Settings = newSettings;
        }
        #endregion

        #region SetSettings03
        [System.Runtime.CompilerServices.SpecialName]
        public void SetSettings03(Settings newSettings) {
            m_Settings = newSettings;
        }
        #endregion

        #region SetSettings04
        [System.Runtime.CompilerServices.SpecialName]
        public void SetSettings04(Settings newSettings) {
            m_Settings = newSettings;
        }
        #endregion

        #region SetSettings05
        /// <summary>
        /// Identical in effect to SetSettings01.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public void SetSettings05(Settings newSettings) {
            m_Settings = newSettings;
        }
        #endregion

        #region SetSettings06
        [System.Runtime.CompilerServices.SpecialName]
        public void SetSettings06(Settings newSettings) {
            m_Settings = newSettings;
        }
        #endregion

        #region SetSettings07
        [System.Runtime.CompilerServices.SpecialName]
        public void SetSettings07(Settings newSettings) {
            m_Settings = newSettings;
        }
        #endregion

        #region SetSettings08
        [System.Runtime.CompilerServices.SpecialName]
        public void SetSettings08(Settings newSettings) {
            m_Settings = newSettings;
        }
        #endregion

        #region SetSettings09
        /// <summary>
        /// Stores the value without range checks.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public void SetSettings09(Settings newSettings) {
            m_Settings = newSettings;
        }
        #endregion

        #region SetSettings12
        [System.Runtime.CompilerServices.SpecialName]
        public void SetSettings12(Settings newSettings) {
            m_Settings = newSettings;
        }
        #endregion

        #region SetSettings14
        [System.Runtime.CompilerServices.SpecialName]
        public void SetSettings14(Settings newSettings) {
            m_Settings = newSettings;
        }
        #endregion

        #region SetSettings18
        /// <summary>
        /// Stores the struct as given.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public void SetSettings18(Settings newSettings) {
            m_Settings = newSettings;
        }
        #endregion

        #region GetSettings02
        /// <summary>
        /// Returns a copy of m_Settings.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public Settings GetSettings02() {
            return m_Settings;
        }
        #endregion

        #region GetSettings03
        /// <summary>
        /// Same read as GetSettings02.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public Settings GetSettings03() {
            return m_Settings;
        }
        #endregion

        #region GetSettings10
        /// <summary>
        /// Returns the current value without computing anything.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public Settings GetSettings10() {
            return m_Settings;
        }
        #endregion

        #region ApplyPreset01
        /// <summary>
        /// Applies CreatePreset27, which only this method uses in this class.
        /// </summary>
        public virtual void ApplyPreset01() {
            m_Settings = Settings.CreatePreset27();
        }
        #endregion

        #region ApplyPreset03
        /// <summary>
        /// Installs CreatePreset02, reached only from this method in this class.
        /// </summary>
        public virtual void ApplyPreset03() {
            m_Settings = Settings.CreatePreset02();
        }
        #endregion

        #region ApplyPreset04
        /// <summary>
        /// Applies CreatePreset08, which no other method in this class uses.
        /// </summary>
        public virtual void ApplyPreset04() {
            m_Settings = Settings.CreatePreset08();
        }
        #endregion

        #region ApplyPreset05
        /// <summary>
        /// Installs CreatePreset01, which ApplyPreset12 and ApplyPreset14 also use.
        /// </summary>
        public virtual void ApplyPreset05() {
            m_Settings = Settings.CreatePreset01();
        }
        #endregion

        #region ApplyPreset09
        /// <summary>
        /// Applies CreatePreset14.
        /// </summary>
        public virtual void ApplyPreset09() {
            m_Settings = Settings.CreatePreset14();
        }
        #endregion

        #region ApplyPreset11
        /// <summary>
        /// Applies CreatePreset23.
        /// </summary>
        public virtual void ApplyPreset11() {
            m_Settings = Settings.CreatePreset23();
        }
        #endregion

        #region ApplyPreset19
        /// <summary>
        /// Applies CreatePreset32.
        /// </summary>
        public virtual void ApplyPreset19() {
            m_Settings = Settings.CreatePreset32();
        }
        #endregion

        #region Settings
        /// <summary>
        /// Serializable lets Unity save these public fields inline inside m_Settings. A
        /// default-constructed value has every number at zero and dynamicKeyValue false, so code
        /// that needs usable defaults should start from defaultSettings.
        /// </summary>
        [Serializable]
        public struct Settings {
            /// <summary>
            /// Each factory builds a new struct with all eleven fields set, so no field keeps its
            /// zero default. This one backs ApplyPreset05, ApplyPreset12 and ApplyPreset14.
            /// </summary>
            public static Settings CreatePreset01() {
                return new Settings {
                    lowPercent = 918f, highPercent = 736f, minLuminance = 883f, maxLuminance = 873f, keyValue = 1852f, dynamicKeyValue = false,
                    adaptationType = AdaptationType.Progressive, speedUp = 414f, speedDown = 1555f, logMin = -70, logMax = 0
                };
            }

            /// <summary>
            /// Backs ApplyPreset03.
            /// </summary>
            public static Settings CreatePreset02() {
                return new Settings {
                    lowPercent = 1773f, highPercent = 8f, minLuminance = 1350f, maxLuminance = 124f, keyValue = 261f, dynamicKeyValue = true,
                    adaptationType = AdaptationType.Progressive, speedUp = 1064f, speedDown = 48f, logMin = 86, logMax = 0
                };
            }

            public static Settings CreatePreset03() {
                return new Settings {
                    lowPercent = 1856f, highPercent = 1365f, minLuminance = 1674f, maxLuminance = 1867f, keyValue = 1744f, dynamicKeyValue = false,
                    adaptationType = AdaptationType.Progressive, speedUp = 776f, speedDown = 994f, logMin = 118, logMax = 3
                };
            }

            public static Settings CreatePreset04() {
                return new Settings {
                    lowPercent = 1858f, highPercent = 1909f, minLuminance = 1565f, maxLuminance = 664f, keyValue = 181f, dynamicKeyValue = false,
                    adaptationType = AdaptationType.Fixed, speedUp = 920f, speedDown = 230f, logMin = -128, logMax = 0
                };
            }

            public static Settings CreatePreset05() {
                return new Settings {
                    lowPercent = 1736f, highPercent = 1600f, minLuminance = 1562f, maxLuminance = 1823f, keyValue = 1809f, dynamicKeyValue = true,
                    adaptationType = AdaptationType.Fixed, speedUp = 248f, speedDown = 394f, logMin = -14, logMax = 4
                };
            }

            public static Settings CreatePreset06() {
                return new Settings {
                    lowPercent = 1798f, highPercent = 1849f, minLuminance = 732f, maxLuminance = 841f, keyValue = 1280f, dynamicKeyValue = true,
                    adaptationType = AdaptationType.Progressive, speedUp = 353f, speedDown = 1306f, logMin = 36, logMax = 4
                };
            }

            public static Settings CreatePreset07() {
                return new Settings {
                    lowPercent = 104f, highPercent = 1209f, minLuminance = 1508f, maxLuminance = 394f, keyValue = 1967f, dynamicKeyValue = false,
                    adaptationType = AdaptationType.Fixed, speedUp = 1619f, speedDown = 1711f, logMin = -31, logMax = 7
                };
            }

            /// <summary>
            /// Backs ApplyPreset04.
            /// </summary>
            public static Settings CreatePreset08() {
                return new Settings {
                    lowPercent = 601f, highPercent = 1700f, minLuminance = 181f, maxLuminance = 50f, keyValue = 203f, dynamicKeyValue = true,
                    adaptationType = AdaptationType.Fixed, speedUp = 1609f, speedDown = 1514f, logMin = -43, logMax = 7
                };
            }

            /// <summary>
            /// Backs ApplyPreset07.
            /// </summary>
            public static Settings CreatePreset09() {
                return new Settings {
                    lowPercent = 1606f, highPercent = 156f, minLuminance = 1039f, maxLuminance = 1844f, keyValue = 935f, dynamicKeyValue = true,
                    adaptationType = AdaptationType.Fixed, speedUp = 671f, speedDown = 600f, logMin = 60, logMax = 2
                };
            }

            public static Settings CreatePreset10() {
                return new Settings {
                    lowPercent = 39f, highPercent = 540f, minLuminance = 1104f, maxLuminance = 835f, keyValue = 1017f, dynamicKeyValue = false,
                    adaptationType = AdaptationType.Fixed, speedUp = 1747f, speedDown = 714f, logMin = -79, logMax = 5
                };
            }

            /// <summary>
            /// Backs ApplyPreset20.
            /// </summary>
            public static Settings CreatePreset11() {
                return new Settings {
                    lowPercent = 897f, highPercent = 1885f, minLuminance = 1672f, maxLuminance = 158f, keyValue = 909f, dynamicKeyValue = false,
                    adaptationType = AdaptationType.Fixed, speedUp = 1744f, speedDown = 1874f, logMin = -127, logMax = 0
                };
            }

            /// <summary>
            /// Backs both ApplyPreset10 and ApplyPreset15.
            /// </summary>
            public static Settings CreatePreset12() {
                return new Settings {
                    lowPercent = 535f, highPercent = 531f, minLuminance = 539f, maxLuminance = 1656f, keyValue = 149f, dynamicKeyValue = true,
                    adaptationType = AdaptationType.Progressive, speedUp = 175f, speedDown = 1217f, logMin = 54, logMax = 4
                };
            }

            public static Settings CreatePreset13() {
                return new Settings {
                    lowPercent = 1491f, highPercent = 589f, minLuminance = 398f, maxLuminance = 1302f, keyValue = 1275f, dynamicKeyValue = false,
                    adaptationType = AdaptationType.Fixed, speedUp = 243f, speedDown = 416f, logMin = -125, logMax = 8
                };
            }

            /// <summary>
            /// Backs ApplyPreset09.
            /// </summary>
            public static Settings CreatePreset14() {
                return new Settings {
                    lowPercent = 474f, highPercent = 386f, minLuminance = 714f, maxLuminance = 197f, keyValue = 910f, dynamicKeyValue = false,
                    adaptationType = AdaptationType.Fixed, speedUp = 602f, speedDown = 1219f, logMin = -54, logMax = 6
                };
            }

            public static Settings CreatePreset15() {
                return new Settings {
                    lowPercent = 1381f, highPercent = 1040f, minLuminance = 1707f, maxLuminance = 480f, keyValue = 1263f, dynamicKeyValue = false,
                    adaptationType = AdaptationType.Fixed, speedUp = 1526f, speedDown = 1137f, logMin = -71, logMax = 3
                };
            }

            /// <summary>
            /// Backs ApplyPreset13.
            /// </summary>
            public static Settings CreatePreset16() {
                return new Settings {
                    lowPercent = 1213f, highPercent = 707f, minLuminance = 837f, maxLuminance = 262f, keyValue = 1708f, dynamicKeyValue = true,
                    adaptationType = AdaptationType.Fixed, speedUp = 246f, speedDown = 136f, logMin = 52, logMax = 1
                };
            }

            public static Settings CreatePreset17() {
                return new Settings {
                    lowPercent = 580f, highPercent = 24f, minLuminance = 964f, maxLuminance = 119f, keyValue = 206f, dynamicKeyValue = false,
                    adaptationType = AdaptationType.Progressive, speedUp = 1008f, speedDown = 1394f, logMin = -117, logMax = 3
                };
            }

            public static Settings CreatePreset18() {
                return new Settings {
                    lowPercent = 1356f, highPercent = 470f, minLuminance = 1734f, maxLuminance = 1504f, keyValue = 927f, dynamicKeyValue = true,
                    adaptationType = AdaptationType.Fixed, speedUp = 294f, speedDown = 665f, logMin = 11, logMax = 3
                };
            }

            public static Settings CreatePreset19() {
                return new Settings {
                    lowPercent = 1548f, highPercent = 1702f, minLuminance = 844f, maxLuminance = 911f, keyValue = 1319f, dynamicKeyValue = false,
                    adaptationType = AdaptationType.Progressive, speedUp = 1876f, speedDown = 107f, logMin = -46, logMax = 8
                };
            }

            /// <summary>
            /// Backs ApplyPreset18.
            /// </summary>
            public static Settings CreatePreset20() {
                return new Settings {
                    lowPercent = 1597f, highPercent = 1243f, minLuminance = 205f, maxLuminance = 32f, keyValue = 1096f, dynamicKeyValue = true,
                    adaptationType = AdaptationType.Progressive, speedUp = 753f, speedDown = 1251f, logMin = 19, logMax = 0
                };
            }

            /// <summary>
            /// Backs ApplyPreset16.
            /// </summary>
            public static Settings CreatePreset21() {
                return new Settings {
                    lowPercent = 41f, highPercent = 1689f, minLuminance = 1516f, maxLuminance = 1275f, keyValue = 1996f, dynamicKeyValue = false,
                    adaptationType = AdaptationType.Progressive, speedUp = 1439f, speedDown = 539f, logMin = 52, logMax = 2
                };
            }

            /// <summary>
            /// Backs ApplyPreset06 and ApplyPreset08.
            /// </summary>
            public static Settings CreatePreset22() {
                return new Settings {
                    lowPercent = 661f, highPercent = 1692f, minLuminance = 1870f, maxLuminance = 377f, keyValue = 1300f, dynamicKeyValue = true,
                    adaptationType = AdaptationType.Fixed, speedUp = 1383f, speedDown = 294f, logMin = -93, logMax = 3
                };
            }

            /// <summary>
            /// Backs ApplyPreset11.
            /// </summary>
            public static Settings CreatePreset23() {
                return new Settings {
                    lowPercent = 1495f, highPercent = 1818f, minLuminance = 1404f, maxLuminance = 1482f, keyValue = 1574f, dynamicKeyValue = false,
                    adaptationType = AdaptationType.Fixed, speedUp = 1720f, speedDown = 1135f, logMin = 71, logMax = 0
                };
            }

            public static Settings CreatePreset24() {
                return new Settings {
                    lowPercent = 1701f, highPercent = 355f, minLuminance = 1875f, maxLuminance = 1899f, keyValue = 307f, dynamicKeyValue = false,
                    adaptationType = AdaptationType.Progressive, speedUp = 1929f, speedDown = 1991f, logMin = -118, logMax = 5
                };
            }

            public static Settings CreatePreset25() {
                return new Settings {
                    lowPercent = 672f, highPercent = 874f, minLuminance = 579f, maxLuminance = 1866f, keyValue = 1823f, dynamicKeyValue = true,
                    adaptationType = AdaptationType.Fixed, speedUp = 541f, speedDown = 107f, logMin = 46, logMax = 7
                };
            }

            public static Settings CreatePreset26() {
                return new Settings {
                    lowPercent = 279f, highPercent = 1133f, minLuminance = 220f, maxLuminance = 1647f, keyValue = 175f, dynamicKeyValue = true,
                    adaptationType = AdaptationType.Fixed, speedUp = 809f, speedDown = 370f, logMin = -70, logMax = 1
                };
            }

            /// <summary>
            /// Backs ApplyPreset01.
            /// </summary>
            public static Settings CreatePreset27() {
                return new Settings {
                    lowPercent = 184f, highPercent = 658f, minLuminance = 1764f, maxLuminance = 672f, keyValue = 1663f, dynamicKeyValue = true,
                    adaptationType = AdaptationType.Fixed, speedUp = 1502f, speedDown = 138f, logMin = -91, logMax = 3
                };
            }

            public static Settings CreatePreset28() {
                return new Settings {
                    lowPercent = 765f, highPercent = 203f, minLuminance = 833f, maxLuminance = 1987f, keyValue = 1701f, dynamicKeyValue = true,
                    adaptationType = AdaptationType.Fixed, speedUp = 1519f, speedDown = 1902f, logMin = -38, logMax = 5
                };
            }

            /// <summary>
            /// Builds a new struct on every read, so callers can change the copy freely. It feeds
            /// both the m_Settings initializer and ResetSettings. Worked values: the histogram
            /// spans logMax - logMin = 4 - (-8) = 12 EV, lowPercent 45 stays below highPercent 95,
            /// and speedUp 2 is twice speedDown 1.
            /// </summary>
            public static Settings defaultSettings {
                get {
                    return new Settings {
                        lowPercent = 45f, highPercent = 95f, minLuminance = -5f, maxLuminance = 1f,
                        keyValue = 0.25f, dynamicKeyValue = true, adaptationType = AdaptationType.Progressive,
                        speedUp = 2f, speedDown = 1f, logMin = -8, logMax = 4
                    };
                }
            }

            public static Settings CreatePreset29() {
                return new Settings {
                    lowPercent = 1369f, highPercent = 1932f, minLuminance = 1844f, maxLuminance = 34f, keyValue = 963f, dynamicKeyValue = false,
                    adaptationType = AdaptationType.Progressive, speedUp = 1407f, speedDown = 1663f, logMin = 107, logMax = 8
                };
            }

            /// <summary>
            /// Backs ApplyPreset02 and ApplyPreset17.
            /// </summary>
            public static Settings CreatePreset30() {
                return new Settings {
                    lowPercent = 529f, highPercent = 1744f, minLuminance = 677f, maxLuminance = 1752f, keyValue = 1844f, dynamicKeyValue = true,
                    adaptationType = AdaptationType.Progressive, speedUp = 449f, speedDown = 1702f, logMin = 107, logMax = 8
                };
            }

            public static Settings CreatePreset31() {
                return new Settings {
                    lowPercent = 1990f, highPercent = 1131f, minLuminance = 410f, maxLuminance = 1067f, keyValue = 1179f, dynamicKeyValue = true,
                    adaptationType = AdaptationType.Fixed, speedUp = 522f, speedDown = 1787f, logMin = -25, logMax = 0
                };
            }

            /// <summary>
            /// Backs ApplyPreset19.
            /// </summary>
            public static Settings CreatePreset32() {
                return new Settings {
                    lowPercent = 311f, highPercent = 509f, minLuminance = 749f, maxLuminance = 1136f, keyValue = 594f, dynamicKeyValue = false,
                    adaptationType = AdaptationType.Fixed, speedUp = 1244f, speedDown = 1054f, logMin = -16, logMax = 5
                };
            }
            /// <summary>
            /// Range and Min shape the Inspector controls only; values written from code are stored
            /// unchanged. With the defaults, lowPercent 45 sits below highPercent 95.
            /// </summary>
            [Range(1f, 99f), Tooltip("Filters the dark part of the histogram when computing the average luminance to avoid very dark pixels from contributing to the auto exposure. Unit is in percent.")]
            public float lowPercent;
            /// <summary>
            /// Declared with the same 1 to 99 range as lowPercent.
            /// </summary>
            [Range(1f, 99f), Tooltip("Filters the bright part of the histogram when computing the average luminance to avoid very dark pixels from contributing to the auto exposure. Unit is in percent.")]
            public float highPercent;
            /// <summary>
            /// Given in EV, like maxLuminance; the defaults are -5 and 1.
            /// </summary>
            [Tooltip("Minimum average luminance to consider for auto exposure (in EV).")]
            public float minLuminance;
            [Tooltip("Maximum average luminance to consider for auto exposure (in EV).")]
            public float maxLuminance;
            /// <summary>
            /// Min(0) limits the Inspector field to non-negative values; the default is 0.25.
            /// </summary>
            [Tooltip("Exposure bias. Use this to offset the global exposure of the scene."), Min(0f)]
            public float keyValue;
            /// <summary>
            /// Set to true in defaultSettings, while a default-constructed struct holds false.
            /// </summary>
            [Tooltip("Set this to true to let Unity handle the key value automatically based on average luminance.")]
            public bool dynamicKeyValue;
            /// <summary>
            /// Stored as the enum's int value, so the order of AdaptationType's members matters to
            /// saved data.
            /// </summary>
            [Tooltip("Use \"Progressive\" if you want the auto exposure to be animated. Use \"Fixed\" otherwise.")]
            public EyeAdaptationModel.AdaptationType adaptationType;
            /// <summary>
            /// The default is 2, twice the default speedDown of 1.
            /// </summary>
            [Tooltip("Adaptation speed from a dark to a light environment."), Min(0f)]
            public float speedUp;
            [Tooltip("Adaptation speed from a light to a dark environment."), Min(0f)]
            public float speedDown;
            /// <summary>
            /// This field and logMax are integers, unlike the other numeric fields. With the
            /// defaults, logMax - logMin = 4 - (-8) gives a 12 EV span.
            /// </summary>
            [Tooltip("Lower bound for the brightness range of the generated histogram (in EV). The bigger the spread between min & max, the lower the precision will be."), Range(-16f, -1f)]
            public int logMin;
            /// <summary>
            /// The 1 to 16 range keeps logMax positive in the Inspector, while logMin's range keeps
            /// that field negative.
            /// </summary>
            [Tooltip("Upper bound for the brightness range of the generated histogram (in EV). The bigger the spread between min & max, the lower the precision will be."), Range(1f, 16f)]
            public int logMax;
        }
        #endregion
    }
}
