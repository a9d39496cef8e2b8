// Stand-in for UnityEngine.EventSystems: the pointer handler interfaces, PointerEventData, RaycastResult and
// EventSystem. The host delivers pointer events to the handlers (EngineHost.Press/Release/Enter).
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.EventSystems
{
	public interface IEventSystemHandler { }
	public interface IPointerDownHandler : IEventSystemHandler { void OnPointerDown(PointerEventData eventData); }
	public interface IPointerUpHandler : IEventSystemHandler { void OnPointerUp(PointerEventData eventData); }
	public interface IPointerClickHandler : IEventSystemHandler { void OnPointerClick(PointerEventData eventData); }
	public interface IPointerEnterHandler : IEventSystemHandler { void OnPointerEnter(PointerEventData eventData); }
	public interface IPointerExitHandler : IEventSystemHandler { void OnPointerExit(PointerEventData eventData); }

	public class PointerEventData
	{
		public PointerEventData(EventSystem eventSystem) { }
		public Vector2 position { get; set; }
	}

	public struct RaycastResult
	{
		public GameObject gameObject;
	}

	public class EventSystem : Behaviour
	{
		internal static GameObject pointed;
		internal static EventSystem system;
		public static EventSystem current => system != null ? system : system = Engine.AllObjects().Where(g => g.activeInHierarchy).Select(g => g.components.OfType<EventSystem>().FirstOrDefault()).FirstOrDefault(e => e != null) ?? new GameObject("EventSystem").AddComponent<EventSystem>();
		// What the host's pointer is over (no geometry here: the object the host pressed).
		public void RaycastAll(PointerEventData eventData, List<RaycastResult> raycastResults)
		{
			if (pointed != null && pointed.activeInHierarchy) raycastResults.Add(new RaycastResult { gameObject = pointed });
		}
	}
}
