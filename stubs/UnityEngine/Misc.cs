// Stand-in for the Unity engine's inspector attributes, WWW (file:// URLs only), UI (Image,
// Button, InputField), UnityEvent and the SceneManagement namespace.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute { }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class HideInInspector : Attribute { }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class RangeAttribute : Attribute
    {
        public RangeAttribute(float min, float max) { }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class MinAttribute : Attribute
    {
        public MinAttribute(float min) { }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class TooltipAttribute : Attribute
    {
        public TooltipAttribute(string tooltip) { }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class ColorUsageAttribute : Attribute
    {
        public ColorUsageAttribute(bool showAlpha) { }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class AddComponentMenu : Attribute
    {
        public AddComponentMenu(string menuName) { }
    }

    // Reads a file:// URL at once; a missing file sets error.
    public partial class WWW : IDisposable
    {
        readonly string path;

        public WWW(string url, byte[] postData, Dictionary<string, string> headers)
        {
            path = url.StartsWith("file://") ? url.Substring("file://".Length) : url;
            if (!File.Exists(path)) error = "Couldn't open file " + path;
        }

        public string error { get; private set; }
        /// <summary>
        /// Always true, and progress is always 1, because the file is read when a property is used.
        /// In Unity these report a download still in progress.
        /// </summary>
        public bool isDone { get { return true; } }
        public float progress { get { return 1f; } }
        public float uploadProgress { get { return 1f; } }
        public Dictionary<string, string> responseHeaders { get { return new Dictionary<string, string>(); } }
        public byte[] bytes { get { return error == null ? File.ReadAllBytes(path) : new byte[0]; } }
        public string text { get { return error == null ? File.ReadAllText(path) : ""; } }
        public Texture2D texture { get { return error == null ? Texture2D.FromFile(path) : null; } }
        public void Dispose() { }
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        readonly List<UnityAction> listeners = new List<UnityAction>();
        public void AddListener(UnityAction call) { listeners.Add(call); }
        public void Invoke() { foreach (var call in listeners.ToArray()) call(); }
    }
}

namespace UnityEngine.UI
{
    public class Graphic : MonoBehaviour
    {
        public Color color = Color.white;
    }

    public class Image : Graphic { }

    public class Selectable : MonoBehaviour { }

    public class Button : Selectable
    {
        public class ButtonClickedEvent : Events.UnityEvent { }

        public ButtonClickedEvent onClick = new ButtonClickedEvent();
    }

    public class InputField : Selectable
    {
        public string text = "";
    }
}

namespace UnityEngine.SceneManagement
{
    // Only named by a using directive; a namespace needs a type to exist.
    public struct Scene { }
}
