/*
 * Turns the five UI pointer callbacks into UnityEvents that can be wired in the inspector. Each
 * explicitly implemented interface method forwards to a protected virtual method of the same name,
 * which invokes the matching event. Subclasses can override those methods to add behaviour.
 * ClearEvent strips listeners from all five events.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Events;

public abstract class buttonevent : MonoBehaviour, IPointerDownHandler, IPointerUpHandler, IPointerEnterHandler, IPointerExitHandler, IPointerClickHandler
{
	public UnityEvent onPointerDown;
	public UnityEvent onPointerUp;
	public UnityEvent onPointerEnter;
	public UnityEvent onPointerClick;
	public UnityEvent onPointerExit;


	protected virtual void OnPointerClick(PointerEventData eventData)
	{
		onPointerClick.Invoke();
	}

	/// <summary>
	/// RemoveAllListeners removes only listeners added from code; ones set in the inspector stay.
	/// </summary>
	public void ClearEvent()
	{
		onPointerDown.RemoveAllListeners();
		onPointerUp.RemoveAllListeners();
		onPointerEnter.RemoveAllListeners();
		onPointerClick.RemoveAllListeners();
		onPointerExit.RemoveAllListeners();
	}

	protected virtual void OnPointerExit(PointerEventData eventData)
	{
		onPointerExit.Invoke();
	}

	protected virtual void OnPointerEnter(PointerEventData eventData)
	{
		onPointerEnter.Invoke();
	}

	protected virtual void OnPointerUp(PointerEventData eventData)
	{
		onPointerUp.Invoke();
	}

	protected virtual void OnPointerDown(PointerEventData eventData)
	{
		onPointerDown.Invoke();
	}

	/// <summary>
	/// Explicit implementations keep the handlers off the public surface while the event system
	/// still reaches the overridable virtuals.
	/// </summary>
	void IPointerClickHandler.OnPointerClick(PointerEventData eventData)
	{
		OnPointerClick(eventData);
	}

	void IPointerDownHandler.OnPointerDown(PointerEventData eventData)
	{
		OnPointerDown(eventData);
	}

	void IPointerEnterHandler.OnPointerEnter(PointerEventData eventData)
	{
		OnPointerEnter(eventData);
	}

	void IPointerExitHandler.OnPointerExit(PointerEventData eventData)
	{
		OnPointerExit(eventData);
	}

	void IPointerUpHandler.OnPointerUp(PointerEventData eventData)
	{
		OnPointerUp(eventData);
	}
}
