/*
 * Records an element's step count and the opposite of its current direction for UndoScript to pass
 * to UndoMove. It also stores its grid position moved by the mover's deltaX or deltaY against
 * currentDirect.
 */
using UnityEngine;

public class Undo
{
	public ElementController undoElement;

	public MoveScript.Direct undoCurrentDirect;

	public int undoX;
	public int undoY;

	public int undoStep;

	public Undo(ElementController element)
	{
		undoElement = element;

		undoStep = element.numSteps;

		undoX = (int)element.coordinatePos.x;
		undoY = (int)element.coordinatePos.y;
		// For example, an element at (2, 5) with currentDirect DOWN and deltaY 3 stores y 8 and
		// direction UP.
		switch(element.moveScript.currentDirect)
		{
		case MoveScript.Direct.DOWN:
			undoY += element.moveScript.deltaY;
			undoCurrentDirect = MoveScript.Direct.UP;
			break;
		case MoveScript.Direct.UP:
			undoY -= element.moveScript.deltaY;
			undoCurrentDirect = MoveScript.Direct.DOWN;
			break;
		case MoveScript.Direct.RIGHT:
			undoX -= element.moveScript.deltaX;
			undoCurrentDirect = MoveScript.Direct.LEFT;
			break;
		case MoveScript.Direct.LEFT:
			undoX += element.moveScript.deltaX;
			undoCurrentDirect = MoveScript.Direct.RIGHT;
			break;
		}
	}
}
