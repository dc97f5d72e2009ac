// Stands in for UnityEngine.EventSystems: the pointer and drag handler interfaces, the event data, and
// UIBehaviour. There is no raycasting input module here: the host delivers input by calling a component's
// handler methods with `new PointerEventData()`, as Unity's event system would.
namespace UnityEngine.EventSystems
{
    public interface IPointerClickHandler { void OnPointerClick(PointerEventData eventData); }
    public interface IPointerDownHandler { void OnPointerDown(PointerEventData eventData); }
    public interface IPointerUpHandler { void OnPointerUp(PointerEventData eventData); }
    public interface IPointerExitHandler { void OnPointerExit(PointerEventData eventData); }
    public interface IBeginDragHandler { void OnBeginDrag(PointerEventData eventData); }
    public interface IDragHandler { void OnDrag(PointerEventData eventData); }
    public interface IEndDragHandler { void OnEndDrag(PointerEventData eventData); }
    public interface IDropHandler { void OnDrop(PointerEventData eventData); }

    public abstract class UIBehaviour : MonoBehaviour
    {
    }

    public class PointerEventData
    {
        /// <summary>Screen position of the pointer, in pixels.</summary>
        public Vector2 position { get; set; }

        /// <summary>The object being dragged, if any.</summary>
        public GameObject pointerDrag { get; set; }
    }
}
