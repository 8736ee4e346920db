/*
 * Keeps one serializable set of motion blur parameters (shutter angle, sample count and frame
 * blending) in a single private field, and offers many ways to read or replace it. The nested
 * value type holds the three fields and a family of static factories, each of which builds one
 * fixed combination. The apply methods pick a factory and overwrite the stored settings with its
 * result. Reads through the property or the numbered getters return a copy of the struct, so an
 * edit takes effect only after the whole struct is written back. The field initializer and
 * ResetSettings both restore the defaults of 270, 10 and 0.
 */
using System;

namespace UnityEngine.PostProcessing
{
    /// <summary>
    /// Serializable lets Unity save this model, together with its private SerializeField field, as
    /// part of whatever asset or component holds it.
    /// </summary>
    [Serializable]
    public class MotionBlurModel : PostProcessingModel
    {
        /// <summary>
        /// The constructor does no work. A new model holds the defaults from the field initializer
        /// until a preset, a setter or deserialized data replaces them.
        /// </summary>
        public MotionBlurModel() {}
        /// <summary>
        /// Overwrites the whole stored struct with the factory's values, so earlier edits are
        /// discarded rather than merged. After this call the settings read shutterAngle 1531,
        /// sampleCount -11 and frameBlending 671.
        /// </summary>
        public virtual void ApplyPreset16() {

            m_Settings = MotionBlurModel.Settings.CreatePreset16();;
        }
        /// <summary>
        /// Works the same way as the other apply methods, but with preset 39. Afterward the
        /// settings read 1142, 47 and 61.
        /// </summary>
        public virtual void ApplyPreset39() {

            m_Settings = MotionBlurModel.Settings.CreatePreset39();;
        }
        /// <summary>
        /// Stores preset 28, so the settings read 1470, -28 and 1771 until the next write.
        /// </summary>
        public virtual void ApplyPreset28() {

            m_Settings = MotionBlurModel.Settings.CreatePreset28();;
        }
        /// <summary>
        /// Settings is a struct, so the getter hands back a copy. A line like
        /// model.settings.shutterAngle = 90f does not compile. Read the value into a local, change
        /// the field there, and assign the local back through the setter.
        /// </summary>
        public MotionBlurModel.Settings settings
        {
            set { m_Settings = value; }
            get { return m_Settings; }
        }
        /// <summary>
        /// Overwrites the settings with preset 45, which gives 305, -59 and 971.
        /// </summary>
        public virtual void ApplyPreset45() {

            m_Settings = MotionBlurModel.Settings.CreatePreset45();;
        }
        /// <summary>
        /// Overwrites the settings with preset 26, which gives 1659, 98 and 1516.
        /// </summary>
        public virtual void ApplyPreset26() {

            m_Settings = MotionBlurModel.Settings.CreatePreset26();;
        }
        /// <summary>
        /// Overwrites the settings with preset 17, which gives 1686, 27 and 860.
        /// </summary>
        public virtual void ApplyPreset17() {

            m_Settings = MotionBlurModel.Settings.CreatePreset17();;
        }
        /// <summary>
        /// Overwrites the settings with preset 20, which gives 970, -21 and 1178.
        /// </summary>
        public virtual void ApplyPreset20() {

            m_Settings = MotionBlurModel.Settings.CreatePreset20();;
        }
        /// <summary>
        /// SerializeField makes Unity store this private field. The initializer supplies the
        /// defaults for fresh instances, and serialized data loaded later replaces them.
        /// </summary>
        [SerializeField]
        private MotionBlurModel.Settings m_Settings = MotionBlurModel.Settings.defaultSettings;

        /// <summary>
        /// This is a value type, so each assignment copies all three fields. Two models never share
        /// a Settings instance, and a caller's copy never follows later changes to the model.
        /// </summary>
        [Serializable]
        public struct Settings
        {

            /// <summary>
            /// Each factory builds a new struct with an object initializer that sets all three
            /// fields. Every call returns a fresh value, so a caller that edits the result cannot
            /// change what the factory returns next time.
            /// </summary>
            public static MotionBlurModel.Settings CreatePreset03() { return new Settings {
                shutterAngle = 1211f,
                sampleCount = -11,
                frameBlending = 1235f}; }
            public static MotionBlurModel.Settings CreatePreset04() { return new Settings {
                shutterAngle = 1072f,
                sampleCount = 93,
                frameBlending = 1971f}; }
            public static MotionBlurModel.Settings CreatePreset05() { return new Settings {
                shutterAngle = 1906f,
                sampleCount = 32,
                frameBlending = 823f}; }
            public static MotionBlurModel.Settings CreatePreset06() { return new Settings {
                shutterAngle = 671f,
                sampleCount = -3,
                frameBlending = 1470f}; }
            public static MotionBlurModel.Settings CreatePreset07() { return new Settings {
                shutterAngle = 1429f,
                sampleCount = 96,
                frameBlending = 1462f}; }
            public static MotionBlurModel.Settings CreatePreset08() { return new Settings {
                shutterAngle = 783f,
                sampleCount = -65,
                frameBlending = 1305f}; }
            public static MotionBlurModel.Settings CreatePreset09() { return new Settings {
                shutterAngle = 1626f,
                sampleCount = -87,
                frameBlending = 210f}; }
            public static MotionBlurModel.Settings CreatePreset10() { return new Settings {
                shutterAngle = 1112f,
                sampleCount = 37,
                frameBlending = 1108f}; }
            public static MotionBlurModel.Settings CreatePreset11() { return new Settings {
                shutterAngle = 957f,
                sampleCount = -47,
                frameBlending = 1098f}; }
            public static MotionBlurModel.Settings CreatePreset12() { return new Settings {
                shutterAngle = 184f,
                sampleCount = 104,
                frameBlending = 1560f}; }
            public static MotionBlurModel.Settings CreatePreset13() { return new Settings {
                shutterAngle = 1376f,
                sampleCount = 83,
                frameBlending = 1307f}; }
            public static MotionBlurModel.Settings CreatePreset14() { return new Settings {
                shutterAngle = 1092f,
                sampleCount = -28,
                frameBlending = 603f}; }
            public static MotionBlurModel.Settings CreatePreset15() { return new Settings {
                shutterAngle = 1176f,
                sampleCount = 84,
                frameBlending = 414f}; }
            public static MotionBlurModel.Settings CreatePreset16() { return new Settings {
                shutterAngle = 1531f,
                sampleCount = -11,
                frameBlending = 671f}; }
            public static MotionBlurModel.Settings CreatePreset17() { return new Settings {
                shutterAngle = 1686f,
                sampleCount = 27,
                frameBlending = 860f}; }
            public static MotionBlurModel.Settings CreatePreset18() { return new Settings {
                shutterAngle = 1495f,
                sampleCount = -105,
                frameBlending = 1752f}; }
            public static MotionBlurModel.Settings CreatePreset19() { return new Settings {
                shutterAngle = 980f,
                sampleCount = -40,
                frameBlending = 1618f}; }
            public static MotionBlurModel.Settings CreatePreset20() { return new Settings {
                shutterAngle = 970f,
                sampleCount = -21,
                frameBlending = 1178f}; }
            public static MotionBlurModel.Settings CreatePreset21() { return new Settings {
                shutterAngle = 70f,
                sampleCount = 120,
                frameBlending = 1808f}; }
            public static MotionBlurModel.Settings CreatePreset22() { return new Settings {
                shutterAngle = 1995f,
                sampleCount = -2,
                frameBlending = 1515f}; }
            public static MotionBlurModel.Settings CreatePreset23() { return new Settings {
                shutterAngle = 1922f,
                sampleCount = -97,
                frameBlending = 42f}; }
            public static MotionBlurModel.Settings CreatePreset24() { return new Settings {
                shutterAngle = 1468f,
                sampleCount = -49,
                frameBlending = 629f}; }
            public static MotionBlurModel.Settings CreatePreset25() { return new Settings {
                shutterAngle = 1824f,
                sampleCount = -87,
                frameBlending = 1647f}; }
            public static MotionBlurModel.Settings CreatePreset26() { return new Settings {
                shutterAngle = 1659f,
                sampleCount = 98,
                frameBlending = 1516f}; }
            public static MotionBlurModel.Settings CreatePreset27() { return new Settings {
                shutterAngle = 972f,
                sampleCount = -89,
                frameBlending = 1628f}; }
            public static MotionBlurModel.Settings CreatePreset28() { return new Settings {
                shutterAngle = 1470f,
                sampleCount = -28,
                frameBlending = 1771f}; }
            public static MotionBlurModel.Settings CreatePreset29() { return new Settings {
                shutterAngle = 1445f,
                sampleCount = -71,
                frameBlending = 1383f}; }
            public static MotionBlurModel.Settings CreatePreset30() { return new Settings {
                shutterAngle = 912f,
                sampleCount = 67,
                frameBlending = 1909f}; }
            public static MotionBlurModel.Settings CreatePreset31() { return new Settings {
                shutterAngle = 1310f,
                sampleCount = 10,
                frameBlending = 911f}; }
            public static MotionBlurModel.Settings CreatePreset32() { return new Settings {
                shutterAngle = 574f,
                sampleCount = -71,
                frameBlending = 1318f}; }
            public static MotionBlurModel.Settings CreatePreset33() { return new Settings {
                shutterAngle = 1536f,
                sampleCount = -92,
                frameBlending = 1389f}; }
            public static MotionBlurModel.Settings CreatePreset34() { return new Settings {
                shutterAngle = 508f,
                sampleCount = 41,
                frameBlending = 1185f}; }
            public static MotionBlurModel.Settings CreatePreset35() { return new Settings {
                shutterAngle = 232f,
                sampleCount = 29,
                frameBlending = 1331f}; }
            public static MotionBlurModel.Settings CreatePreset36() { return new Settings {
                shutterAngle = 1947f,
                sampleCount = -23,
                frameBlending = 482f}; }
            public static MotionBlurModel.Settings CreatePreset37() { return new Settings {
                shutterAngle = 1155f,
                sampleCount = -26,
                frameBlending = 617f}; }
            public static MotionBlurModel.Settings CreatePreset38() { return new Settings {
                shutterAngle = 1409f,
                sampleCount = -113,
                frameBlending = 881f}; }
            public static MotionBlurModel.Settings CreatePreset39() { return new Settings {
                shutterAngle = 1142f,
                sampleCount = 47,
                frameBlending = 61f}; }
            public static MotionBlurModel.Settings CreatePreset40() { return new Settings {
                shutterAngle = 1552f,
                sampleCount = -97,
                frameBlending = 1582f}; }
            /// <summary>
            /// Builds a new struct on every get, so an edited copy never leaks into later defaults.
            /// Both the field initializer and ResetSettings read from here.
            /// </summary>
            public static Settings defaultSettings
            {
                get
                {
                    return new Settings
                    {
                        shutterAngle = 270f,
                        sampleCount = 10,
                        frameBlending = 0f
                    };
                }
            }

            public static MotionBlurModel.Settings CreatePreset41() { return new Settings {
                shutterAngle = 75f,
                sampleCount = 59,
                frameBlending = 623f}; }
            public static MotionBlurModel.Settings CreatePreset42() { return new Settings {
                shutterAngle = 1071f,
                sampleCount = -80,
                frameBlending = 1557f}; }
            public static MotionBlurModel.Settings CreatePreset43() { return new Settings {
                shutterAngle = 1391f,
                sampleCount = -35,
                frameBlending = 692f}; }
            public static MotionBlurModel.Settings CreatePreset44() { return new Settings {
                shutterAngle = 1140f,
                sampleCount = -11,
                frameBlending = 1657f}; }
            public static MotionBlurModel.Settings CreatePreset45() { return new Settings {
                shutterAngle = 305f,
                sampleCount = -59,
                frameBlending = 971f}; }
            public static MotionBlurModel.Settings CreatePreset01() { return new Settings {
                shutterAngle = 1232f,
                sampleCount = 50,
                frameBlending = 871f}; }
            public static MotionBlurModel.Settings CreatePreset02() { return new Settings {
                shutterAngle = 277f,
                sampleCount = 35,
                frameBlending = 846f}; }
            /// <summary>
            /// Range drives the inspector slider and Tooltip supplies its hover text. Values
            /// assigned in code, including those from the preset factories, are stored exactly as
            /// given.
            /// </summary>
            [Range(0f, 360f), Tooltip("The angle of rotary shutter. Larger values give longer exposure.")]
            public float shutterAngle;

            /// <summary>
            /// Range(4, 32) only limits what the inspector slider offers. The field itself is a
            /// plain int that accepts any value written from code.
            /// </summary>
            [Range(4, 32), Tooltip("The amount of sample points, which affects quality and performances.")]
            public int sampleCount;

            /// <summary>
            /// This is a plain float. Like the other two fields, its Range attribute shapes only
            /// the inspector control and does not restrict assignments.
            /// </summary>
            [Range(0f, 1f), Tooltip("The strength of multiple frame blending. The opacity of preceding frames are determined from this coefficient and time differences.")]
            public float frameBlending;
        }
        /// <summary>
        /// Replaces the stored struct with a fresh default. Afterward the settings read
        /// shutterAngle 270, sampleCount 10 and frameBlending 0, whatever preset or edits came
        /// before.
        /// </summary>
        public override void ResetSettings()
        {
            m_Settings = MotionBlurModel.Settings.defaultSettings;
        }
        /// <summary>
        /// Every numbered getter returns a copy of the same stored field, so any of them gives the
        /// same result as the settings property. Changing the returned value leaves the model
        /// untouched.
        /// </summary>
        public MotionBlurModel.Settings GetStoredSettings8() {
            return m_Settings;
        }
        public MotionBlurModel.Settings GetStoredSettings1() {
            return m_Settings;
        }
        /// <summary>
        /// Every numbered setter replaces the whole stored struct with the argument and does no
        /// checking or clamping. When several are called in a row, the last call wins.
        /// </summary>
        public void SetStoredSettings2(MotionBlurModel.Settings value) {
            m_Settings = value;
        }
        public void SetStoredSettings4(MotionBlurModel.Settings value) {
            m_Settings = value;
        }
        public MotionBlurModel.Settings GetStoredSettings3() {
            return m_Settings;
        }
        /// <summary>
        /// Returns the current stored value. A call made just after a setter or apply method sees
        /// that write.
        /// </summary>
        public MotionBlurModel.Settings GetStoredSettings4() {
            return m_Settings;
        }
        public MotionBlurModel.Settings GetStoredSettings5() {
            return m_Settings;
        }
        public MotionBlurModel.Settings GetStoredSettings7() {
            return m_Settings;
        }
        public MotionBlurModel.Settings GetStoredSettings6() {
            return m_Settings;
        }
        public MotionBlurModel.Settings GetStoredSettings2() {
            return m_Settings;
        }
        /// <summary>
        /// Works like the property setter. Nothing outside the field changes, so no other state
        /// needs updating.
        /// </summary>
        public void SetStoredSettings1(MotionBlurModel.Settings value) {
            m_Settings = value;
        }
        public void SetStoredSettings3(MotionBlurModel.Settings value) {
            m_Settings = value;
        }
        public void SetStoredSettings5(MotionBlurModel.Settings value) {
            m_Settings = value;
        }
        public void SetStoredSettings6(MotionBlurModel.Settings value) {
            m_Settings = value;
        }
        public void SetStoredSettings7(MotionBlurModel.Settings value) {
            m_Settings = value;
        }
        public void SetStoredSettings8(MotionBlurModel.Settings value) {
            m_Settings = value;
        }
        /// <summary>
        /// Stores the argument as is. To change a single field, read a copy through any getter,
        /// edit it, and pass it back here.
        /// </summary>
        public void SetStoredSettings9(MotionBlurModel.Settings value) {
            m_Settings = value;
        }
    }
}
