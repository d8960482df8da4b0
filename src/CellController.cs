using UnityEngine;

/// <summary>
/// One cell of the grid; a TARGET cell must hold a piece for the level to be won.
/// </summary>
public class CellController : MonoBehaviour {

	public enum CellType
	{
		EMPTY,
		TARGET
	}

	public Vector2 coordinatePos;
	public CellType cellType;

	/// <summary>
	/// True while a piece's coordinatePos is this cell; MoveScript sets that when a move starts.
	/// </summary>
	public bool hasElement
	{
		get
		{
			foreach (ElementController element in FindObjectsOfType<ElementController>())
			{
				if (element.coordinatePos == coordinatePos)
				{
					return true;
				}
			}
			return false;
		}
	}

	public void SetType(CellType type)
	{
		cellType = type;
	}
}
