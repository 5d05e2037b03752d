// Stand-in for Unity's EventSystems: the pointer and drag handler interfaces that the host calls as
// Unity's EventSystem would, PointerEventData, and UIBehaviour, the base of the UI components.
namespace UnityEngine.EventSystems
{
    public interface IEventSystemHandler
    {
    }

    public interface IPointerDownHandler : IEventSystemHandler
    {
        void OnPointerDown(PointerEventData eventData);
    }

    public interface IPointerUpHandler : IEventSystemHandler
    {
        void OnPointerUp(PointerEventData eventData);
    }

    public interface IPointerClickHandler : IEventSystemHandler
    {
        void OnPointerClick(PointerEventData eventData);
    }

    public interface IBeginDragHandler : IEventSystemHandler
    {
        void OnBeginDrag(PointerEventData eventData);
    }

    public interface IDragHandler : IEventSystemHandler
    {
        void OnDrag(PointerEventData eventData);
    }

    public interface IEndDragHandler : IEventSystemHandler
    {
        void OnEndDrag(PointerEventData eventData);
    }

    public interface IDropHandler : IEventSystemHandler
    {
        void OnDrop(PointerEventData eventData);
    }

    public class BaseEventData
    {
    }

    /// <summary>
    /// A pointer event at a screen point (pixels), with its movement since the last one.
    /// </summary>
    public class PointerEventData : BaseEventData
    {
        public Vector2 position { get; set; }

        public Vector2 delta { get; set; }
    }

    public abstract class UIBehaviour : MonoBehaviour
    {
    }
}
