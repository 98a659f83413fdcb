/*
 * Drives a JToggle by dragging. Awake picks how a pointer step becomes a fraction of screen size,
 * and a drag starts from the toggle's current Progress. Each step pushes the clamped progress to
 * the toggle, and release settles it with Show or Hide by a threshold.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class JSwipeToggle : JSwipe
{
	public bool LeftToRight = true;
	public float ToggleFinishTreshold = 0.3f;

	public JToggle _TargetToggle;

	private void Awake()
	{
		if(currentDirection == Direction.Horizontal)
		{
			if(InverseSwipe)
			{
				Evaluation = (eventData) => eventData.delta.x / -Screen.width;
			}
			else
			{
				Evaluation = (eventData) => eventData.delta.x / Screen.width;
			}
		}
		else
		{
			if(InverseSwipe)
			{
				Evaluation = (eventData) => eventData.delta.y / -Screen.height;
			}
			else
			{
				Evaluation = (eventData) => eventData.delta.y / Screen.height;
			}
		}
	}



	public override void OnBeginDrag(PointerEventData eventData)
	{
		OnDragBegin?.Invoke();
		// Seeding from Progress lets a drag continue from the toggle's current state: with
		// Progress 0.4 and DragDistance 1, a 0.2 step gives p 0.6.
		CurrentDrag = _TargetToggle.Progress * DragDistance;
	}

	public override void OnDrag(PointerEventData eventData)
	{
		CurrentDrag += Evaluation(eventData);

		float p = Mathf.Clamp01(CurrentDrag / DragDistance);
		_TargetToggle.Execute(p);
	}

	public override void OnEndDrag(PointerEventData eventData)
	{
		if (_TargetToggle.Is_Open)
		{
			// With the 0.3 default, an open toggle hides below 0.7 and a closed one shows above
			// 0.3.
			if (_TargetToggle.Progress < (1.0f - ToggleFinishTreshold))
			{
				_TargetToggle.Hide();
			}
			else
			{
				_TargetToggle.Show();
			}
		}
		else
		{
			if (_TargetToggle.Progress > ToggleFinishTreshold)
			{
				_TargetToggle.Show();
			}
			else
			{
				_TargetToggle.Hide();
			}
		}
	}
	
}
