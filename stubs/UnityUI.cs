// Stand-in for Unity's UI and event system (UnityEngine.UI, UnityEngine.EventSystems): the
// handler interfaces and event data that the host sends as Unity's EventSystem does, and the UI
// components the project reads. Nothing is drawn.
namespace UnityEngine.EventSystems
{
	public interface IEventSystemHandler { }
	public interface IPointerDownHandler : IEventSystemHandler { void OnPointerDown(PointerEventData eventData); }
	public interface IPointerUpHandler : IEventSystemHandler { void OnPointerUp(PointerEventData eventData); }
	public interface IPointerClickHandler : IEventSystemHandler { void OnPointerClick(PointerEventData eventData); }
	public interface ISubmitHandler : IEventSystemHandler { void OnSubmit(BaseEventData eventData); }
	public interface IBeginDragHandler : IEventSystemHandler { void OnBeginDrag(PointerEventData eventData); }
	public interface IDragHandler : IEventSystemHandler { void OnDrag(PointerEventData eventData); }
	public interface IEndDragHandler : IEventSystemHandler { void OnEndDrag(PointerEventData eventData); }

	public class BaseEventData { }

	public struct RaycastResult
	{
		public GameObject gameObject;
	}

	public class PointerEventData : BaseEventData
	{
		public enum InputButton { Left, Right, Middle }
		public Vector2 position;
		public Vector2 pressPosition;
		public InputButton button;
		public Camera pressEventCamera;
		public RaycastResult pointerCurrentRaycast;
	}
}

namespace UnityEngine.UI
{
	public class Graphic : Behaviour
	{
		public Color color = Color.white;
	}

	public class Image : Graphic { }

	public class Text : Graphic
	{
		public string text = "";
	}

	public class Button : Behaviour { }
}

namespace DG.Tweening
{
	// Stand-in for the DOTween namespace: SliverCoinManager names it and calls nothing in it.
	internal static class DOTweenNamespace { }
}
