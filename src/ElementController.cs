using UnityEngine;

/// <summary>
/// A piece on the grid: its cell, its steps left and its kind. A swipe on it moves it while the
/// game runs and it has steps left.
/// </summary>
public class ElementController : MonoBehaviour {

	/// <summary>
	/// SINGLE is the first kind's other name; both are the same value.
	/// </summary>
	public enum ElementType
	{
		SIMPLE,
		SINGLE = SIMPLE,
		JUMPER,
		LOCKED
	}

	public Vector2 coordinatePos;
	public int numSteps;
	public ElementType currentElemenType;

	/// <summary>
	/// Set when a swipe has started this piece moving, so that MoveScript spends its step on
	/// arrival; pushed pieces never set it.
	/// </summary>
	public bool controlStart;

	public MoveScript moveScript;
	public AnimationController animationController;

	Vector3 swipeStart;

	void Awake()
	{
		moveScript = GetComponent<MoveScript>();
		animationController = GetComponentInChildren<AnimationController>();
	}

	public void SetType(ElementType type)
	{
		currentElemenType = type;
	}

	void OnMouseDown()
	{
		swipeStart = Input.mousePosition;
	}

	/// <summary>
	/// The longer axis of the swipe gives the direction; a tap without movement does nothing.
	/// </summary>
	void OnMouseUp()
	{
		Vector3 swipe = Input.mousePosition - swipeStart;
		if (swipe == Vector3.zero || !GameEventer.Instance.canMove || numSteps <= 0)
		{
			return;
		}

		MoveScript.Direct direct;
		if (System.Math.Abs(swipe.x) > System.Math.Abs(swipe.y))
		{
			direct = swipe.x > 0 ? MoveScript.Direct.RIGHT : MoveScript.Direct.LEFT;
		}
		else
		{
			direct = swipe.y > 0 ? MoveScript.Direct.UP : MoveScript.Direct.DOWN;
		}

		switch (currentElemenType)
		{
		case ElementType.JUMPER:
			moveScript.Jump(direct);
			break;
		case ElementType.LOCKED:
			moveScript.MoveType2(direct);
			break;
		default:
			moveScript.Move(direct);
			break;
		}

		if (moveScript.currentDirect != MoveScript.Direct.STOP)
		{
			UndoScript.Instance.UndoClear();
			controlStart = true;
		}
	}
}
