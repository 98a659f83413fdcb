/*
 * Turns pointer drags into UnityEvents. Each drag step adds its horizontal movement, as a fraction
 * of screen width, to CurrentDrag, then reports progress toward DragDistance and the pointer
 * position. The running total is reset when a drag begins and when it ends.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class JSwipe : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler
{
	public UnityEngine.Events.UnityEvent OnDragBegin;
	public JamDragEvent Drag;
	public JamDragProgressEvent DragProgress;


	protected float CurrentDrag;
	public float DragDistance = 1f;

	public System.Func<PointerEventData, float> Evaluation;

	[SerializeField]
	public enum Direction
	{
		Horizontal,
		Vertical
	}
	public Direction currentDirection;
	public bool InverseSwipe;

	#region EVENTS

	public virtual void OnBeginDrag(PointerEventData eventData)
	{
		CurrentDrag = 0;
	}

	public virtual void OnDrag(PointerEventData eventData)
	{
		// With a 1000-pixel-wide screen and DragDistance 0.5, a 100-pixel step adds 0.1, so
		// progress reads 0.2; a negative total clamps to 0.
		CurrentDrag += eventData.delta.x / Screen.width;
		if (CurrentDrag < DragDistance)
		{
			DragProgress?.Invoke(Mathf.Clamp01(CurrentDrag / DragDistance));
		}
		Drag?.Invoke(eventData.position);
	}

	public virtual void OnEndDrag(PointerEventData eventData)
	{
		CurrentDrag = 0;
	}

	#endregion

}
[System.Serializable] public class JamDragEvent : UnityEngine.Events.UnityEvent<Vector2>{}
[System.Serializable] public class JamDragProgressEvent : UnityEngine.Events.UnityEvent<float>{}
