// Stand-in for the Unity engine types that only UniRx's triggers and web helpers name: they let
// those UniRx files compile. Nothing in this project calls them.
using System.Collections.Generic;

namespace UnityEngine
{
    [System.AttributeUsage(System.AttributeTargets.Class)]
    public sealed class DisallowMultipleComponent : System.Attribute { }

    public class Collision { }
    public class Collision2D { }
    public class Collider2D : Component { }
    public class Joint2D : Behaviour { }
    public class Animator : Behaviour { }
    public struct AnimatorStateInfo { }
    public struct Hash128 { }
    public class AssetBundle : Object { }

    public class AsyncOperation : YieldInstruction
    {
        /// <summary>
        /// Always done and at full progress here; Unity's operation reports these as it runs.
        /// </summary>
        public bool isDone { get { return true; } }
        public float progress { get { return 1f; } }
    }

    public class StateMachineBehaviour
    {
        public virtual void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
        public virtual void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
        public virtual void OnStateIK(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
        public virtual void OnStateMove(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
        public virtual void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
        public virtual void OnStateMachineEnter(Animator animator, int stateMachinePathHash) { }
        public virtual void OnStateMachineExit(Animator animator, int stateMachinePathHash) { }
    }

    public class WWWForm
    {
        /// <summary>
        /// Always an empty body and a fresh, empty header set here; Unity's form returns its
        /// encoded fields and the matching content-type header.
        /// </summary>
        public byte[] data { get { return new byte[0]; } }
        public Dictionary<string, string> headers { get { return new Dictionary<string, string>(); } }
    }

    public partial class WWW
    {
        public WWW(string url) : this(url, null, null) { }
        public WWW(string url, WWWForm form) : this(url, form.data, form.headers) { }
        public WWW(string url, byte[] postData) : this(url, postData, null) { }
        /// <summary>
        /// Always null here; Unity gives the bundle once the download has finished.
        /// </summary>
        public AssetBundle assetBundle { get { return null; } }
        /// <summary>
        /// Version, hash and crc are ignored, and each call is a plain WWW for the url; Unity
        /// checks them against its cache.
        /// </summary>
        public static WWW LoadFromCacheOrDownload(string url, int version) { return new WWW(url); }
        public static WWW LoadFromCacheOrDownload(string url, int version, uint crc) { return new WWW(url); }
        public static WWW LoadFromCacheOrDownload(string url, Hash128 hash) { return new WWW(url); }
        public static WWW LoadFromCacheOrDownload(string url, Hash128 hash, uint crc) { return new WWW(url); }
    }
}

namespace UnityEngine.EventSystems
{
    public class BaseEventData { }
    public class AxisEventData : BaseEventData { }
    public class PointerEventData : BaseEventData { }
    public class UIBehaviour : MonoBehaviour { }
    public class EventTrigger : MonoBehaviour { }
    public interface IEventSystemHandler { }
    public interface IBeginDragHandler : IEventSystemHandler { void OnBeginDrag(PointerEventData eventData); }
    public interface ICancelHandler : IEventSystemHandler { void OnCancel(BaseEventData eventData); }
    public interface IDeselectHandler : IEventSystemHandler { void OnDeselect(BaseEventData eventData); }
    public interface IDragHandler : IEventSystemHandler { void OnDrag(PointerEventData eventData); }
    public interface IDropHandler : IEventSystemHandler { void OnDrop(PointerEventData eventData); }
    public interface IEndDragHandler : IEventSystemHandler { void OnEndDrag(PointerEventData eventData); }
    public interface IInitializePotentialDragHandler : IEventSystemHandler { void OnInitializePotentialDrag(PointerEventData eventData); }
    public interface IMoveHandler : IEventSystemHandler { void OnMove(AxisEventData eventData); }
    public interface IPointerClickHandler : IEventSystemHandler { void OnPointerClick(PointerEventData eventData); }
    public interface IPointerDownHandler : IEventSystemHandler { void OnPointerDown(PointerEventData eventData); }
    public interface IPointerEnterHandler : IEventSystemHandler { void OnPointerEnter(PointerEventData eventData); }
    public interface IPointerExitHandler : IEventSystemHandler { void OnPointerExit(PointerEventData eventData); }
    public interface IPointerUpHandler : IEventSystemHandler { void OnPointerUp(PointerEventData eventData); }
    public interface IScrollHandler : IEventSystemHandler { void OnScroll(PointerEventData eventData); }
    public interface ISelectHandler : IEventSystemHandler { void OnSelect(BaseEventData eventData); }
    public interface ISubmitHandler : IEventSystemHandler { void OnSubmit(BaseEventData eventData); }
    public interface IUpdateSelectedHandler : IEventSystemHandler { void OnUpdateSelected(BaseEventData eventData); }
}
