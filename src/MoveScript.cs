/*
 * Moves one grid-bound game element in four directions and animates the slide. Move, MoveType2 and
 * Jump only choose a destination: each writes the new cell into element.coordinatePos, stores that
 * cell's world position in targetPos and sets currentDirect. FixedUpdate then drives the
 * Rigidbody2D toward targetPos on each physics step until it arrives and resets currentDirect to
 * STOP. Pushing works by recursion: a linecast ahead finds an adjacent element, and that element's
 * own MoveScript is checked or moved first. UndoMove reuses the same slide with nowUndo set, so on
 * arrival it skips step counting and undo recording.
 */
using UnityEngine;

public class MoveScript : MonoBehaviour {
	private AnimationController animationController;

	public enum Direct
	{
		STOP, UP, DOWN, RIGHT, LEFT
	}

	/// <summary>
	/// Velocity per axis while sliding; FixedUpdate multiplies it by the sign h or v, so a LEFT
	/// move gives (-4, 0).
	/// </summary>
	public Vector2 speed = new Vector2(4, 4);
	/// <summary>
	/// Each pair of check transforms (…1 and …2) gives the two ends of the linecast that looks for
	/// a neighbour on that side.
	/// </summary>
	public Transform leftCheck1;
	public Transform rightCheck1;
	public Transform leftCheck2;
	public Transform rightCheck2;
	public Transform upCheck1;
	public Transform downCheck1;
	public Transform upCheck2;
	public Transform downCheck2;
	/// <summary>
	/// STOP means idle; any other value makes FixedUpdate keep sliding toward targetPos.
	/// </summary>
	public Direct currentDirect;
	/// <summary>
	/// Cells covered by the last move on each axis. Move, Jump and MoveType2 reset them to 1, and
	/// only Jump grows them while it skips occupied cells.
	/// </summary>
	public int deltaX;
	public int deltaY;
	private LevelGenerator grid;
	/// <summary>
	/// Set by UndoMove and cleared on arrival; it selects the FixedUpdate branch that neither
	/// records undo nor counts steps.
	/// </summary>
	private bool nowUndo;
	public bool undoWasUsed;
	private ElementController element;
	public Vector2 movement;
	/// <summary>
	/// World position of the destination cell, looked up from grid.coordinateMatrix by the cell
	/// indices.
	/// </summary>
	private Vector2 targetPos;
	/// <summary>
	/// Direction signs (-1, 0 or 1) for x and y. Both are zeroed on arrival, so a later move along
	/// one axis leaves the other at 0.
	/// </summary>
	private int h;
	private int v;
	private CellController targetPosController;

	void Start () {
		element = GetComponent<ElementController>();
		// The grid bounds (gridX, gridY), the cell world positions and the cell occupancy all come
		// from this scene object named Level.
		grid = GameObject.Find("Level").GetComponent<LevelGenerator>();
		animationController = GetComponentInChildren<AnimationController>();
	}

	void Update () {
	}

	/// <summary>
	/// Answers whether this element can take one step toward toDirect, without moving anything. The
	/// target cell must lie inside the grid. If the simpleBlock linecast hits an object tagged
	/// element, that object's MoveScript must itself pass CheckMove in the same direction, so a row
	/// of touching elements is tested down to its far end. Example moving LEFT: A at x=2 touches B
	/// at x=1; B finds x=0 in range and nothing ahead, so both return true. With B at x=0 instead,
	/// B fails and so does A.
	/// </summary>
	public bool CheckMove(Direct toDirect) {

		if(element.currentElemenType != ElementController.ElementType.LOCKED) {
			int currPosX = (int)element.coordinatePos.x;
			int currPosY = (int)element.coordinatePos.y;
			bool canMove = false;
			bool withHelp = false;
			MoveScript neighbour = null;

			switch(toDirect)
			{
			case Direct.LEFT:
				if(currPosX - 1 >= 0) {
					RaycastHit2D hit2d = Physics2D.Linecast(leftCheck1.position, leftCheck2.position, 1 << LayerMask.NameToLayer("simpleBlock"));
					// A hit that is not tagged element, or that has no MoveScript, leaves
					// neighbour null and so counts as free.
					if(hit2d.transform != null) {
						if(hit2d.transform.gameObject.tag.Equals("element")) {
							neighbour = hit2d.transform.gameObject.GetComponent<MoveScript>();
						}
					}
					if(neighbour != null && neighbour.CheckMove(Direct.LEFT)) {
						withHelp = true;
					} else if(neighbour == null) {
						withHelp = true;
					}
					canMove = true;
				}
				break;
			case Direct.RIGHT:
				if(currPosX + 1 < grid.gridX) {
					RaycastHit2D hit2d = Physics2D.Linecast(rightCheck1.position, rightCheck2.position, 1 << LayerMask.NameToLayer("simpleBlock"));
					if(hit2d.transform != null) {
						if(hit2d.transform.gameObject.tag.Equals("element")) {
							neighbour = hit2d.transform.gameObject.GetComponent<MoveScript>();
						}
					}
					if(neighbour != null && neighbour.CheckMove(Direct.RIGHT)) {
						withHelp = true;
					} else if(neighbour == null) {
						withHelp = true;
					}
					canMove = true;
				}
				break;
			case Direct.UP:
				if(currPosY + 1 < grid.gridY) {
					RaycastHit2D hit2d = Physics2D.Linecast(upCheck1.position, upCheck2.position, 1 << LayerMask.NameToLayer("simpleBlock"));
					if(hit2d.transform != null) {
						if(hit2d.transform.gameObject.tag.Equals("element")) {
							neighbour = hit2d.transform.gameObject.GetComponent<MoveScript>();
						}
					}
					if(neighbour != null && neighbour.CheckMove(Direct.UP)) {
						withHelp = true;
					} else if(neighbour == null) {
						withHelp = true;
					}
					canMove = true;
				}
				break;
			case Direct.DOWN:
				if(currPosY - 1 >= 0) {
					RaycastHit2D hit2d = Physics2D.Linecast(downCheck1.position, downCheck2.position, 1 << LayerMask.NameToLayer("simpleBlock"));
					if(hit2d.transform != null) {
						if(hit2d.transform.gameObject.tag.Equals("element")) {
							neighbour = hit2d.transform.gameObject.GetComponent<MoveScript>();
						}
					}
					if(neighbour != null && neighbour.CheckMove(Direct.DOWN)) {
						withHelp = true;
					} else if(neighbour == null) {
						withHelp = true;
					}
					canMove = true;
				}
				break;
			}
			return canMove && withHelp;
		}
		// A LOCKED element never moves: it plays its lock animation and shows the string keyed
		// Tut_7. Because this runs inside the recursion, a locked element at the end of a pushed
		// row reacts too.
		animationController.SetAnimation("lock_right");
		Substring.Instance.PrintStringByKey("Tut_7", 2f);
		return false;
	}

	/// <summary>
	/// Takes one step with pushing. Once CheckMove approves the whole chain, the neighbour ahead is
	/// found again and moved first, so every element in the row takes the same step, from the far
	/// end back. Only the logical cell, targetPos and currentDirect change here; FixedUpdate
	/// performs the slide. If CheckMove fails, these fields stay as they were.
	/// </summary>
	public void Move(Direct toDirect) {

		int currPosX = (int)element.coordinatePos.x;
		int currPosY = (int)element.coordinatePos.y;
		deltaX = 1;
		deltaY = 1;

		switch(toDirect)
		{
		case Direct.LEFT:
			if(CheckMove(Direct.LEFT)) {
				MoveScript neighbour = null;
				RaycastHit2D hit2d = Physics2D.Linecast(leftCheck1.position, leftCheck2.position, 1 << LayerMask.NameToLayer("simpleBlock"));
				if(hit2d.transform != null) {
					if(hit2d.transform.gameObject.tag.Equals("element")) {
						neighbour = hit2d.transform.gameObject.GetComponent<MoveScript>();
					}
				}
				if(neighbour != null) {
					neighbour.Move(Direct.LEFT);
					// deltaX is 1 here, so the target is the adjacent cell, which CheckMove has
					// already confirmed is inside the grid.
					targetPos = grid.coordinateMatrix[currPosX - deltaX, currPosY];
					currentDirect = Direct.LEFT;
					element.coordinatePos.x = currPosX - deltaX;
				} else if(neighbour == null) {
					targetPos = grid.coordinateMatrix[currPosX - deltaX, currPosY];
					currentDirect = Direct.LEFT;
					element.coordinatePos.x = currPosX - deltaX;
				}
			}
			break;
		case Direct.RIGHT:
			if(CheckMove(Direct.RIGHT)) {
				MoveScript neighbour = null;
				RaycastHit2D hit2d = Physics2D.Linecast(rightCheck1.position, rightCheck2.position, 1 << LayerMask.NameToLayer("simpleBlock"));
				if(hit2d.transform != null) {
					if(hit2d.transform.gameObject.tag.Equals("element")) {
						neighbour = hit2d.transform.gameObject.GetComponent<MoveScript>();
					}
				}
				if(neighbour != null) {
					neighbour.Move(Direct.RIGHT);
					targetPos = grid.coordinateMatrix[currPosX + deltaX, currPosY];
					currentDirect = Direct.RIGHT;
					element.coordinatePos.x = currPosX + deltaX;
				} else if(neighbour == null) {
					targetPos = grid.coordinateMatrix[currPosX + deltaX, currPosY];
					currentDirect = Direct.RIGHT;
					element.coordinatePos.x = currPosX + deltaX;
				}
			}
			break;
		case Direct.UP:
			if(CheckMove(Direct.UP)) {
				MoveScript neighbour = null;
				RaycastHit2D hit2d = Physics2D.Linecast(upCheck1.position, upCheck2.position, 1 << LayerMask.NameToLayer("simpleBlock"));
				if(hit2d.transform != null) {
					if(hit2d.transform.gameObject.tag.Equals("element")) {
						neighbour = hit2d.transform.gameObject.GetComponent<MoveScript>();
					}
				}
				if(neighbour != null) {
					neighbour.Move(Direct.UP);
					targetPos = grid.coordinateMatrix[currPosX, currPosY + deltaY];
					currentDirect = Direct.UP;
					element.coordinatePos.y = currPosY + deltaY;
				} else if(neighbour == null) {
					targetPos = grid.coordinateMatrix[currPosX, currPosY + deltaY];
					currentDirect = Direct.UP;
					element.coordinatePos.y = currPosY + deltaY;
				}
			}
			break;
		case Direct.DOWN:
			if(CheckMove(Direct.DOWN)) {
				MoveScript neighbour = null;
				RaycastHit2D hit2d = Physics2D.Linecast(downCheck1.position, downCheck2.position, 1 << LayerMask.NameToLayer("simpleBlock"));
				if(hit2d.transform != null) {
					if(hit2d.transform.gameObject.tag.Equals("element")) {
						neighbour = hit2d.transform.gameObject.GetComponent<MoveScript>();
					}
				}
				if(neighbour != null) {
					neighbour.Move(Direct.DOWN);
					targetPos = grid.coordinateMatrix[currPosX, currPosY - deltaY];
					currentDirect = Direct.DOWN;
					element.coordinatePos.y = currPosY - deltaY;
				} else if(neighbour == null) {
					targetPos = grid.coordinateMatrix[currPosX, currPosY - deltaY];
					currentDirect = Direct.DOWN;
					element.coordinatePos.y = currPosY - deltaY;
				}
			}
			break;
		}
	}

	/// <summary>
	/// Leaps over a run of occupied cells to the first free one. It reads
	/// grid.allCells[].hasElement instead of using linecasts and does not check LOCKED. Example: at
	/// x=3 jumping LEFT with cells 2 and 1 occupied and 0 free, deltaX grows 1, 2, 3 and the target
	/// becomes x=0. If the run reaches the grid edge, the index passes the edge, the final check
	/// fails and nothing changes.
	/// </summary>
	public void Jump(Direct toDirect) {

		int currPosX = (int)element.coordinatePos.x;
		int currPosY = (int)element.coordinatePos.y;
		deltaX = 1;
		deltaY = 1;

		switch(toDirect)
		{
		case Direct.LEFT:
			// The bound is tested before the cell is read, and the short-circuit && keeps the
			// index inside the array.
			while(currPosX - deltaX >= 0 && grid.allCells[currPosX - deltaX, currPosY].hasElement) {
				deltaX++;
			}
			
			if(currPosX - deltaX >= 0) {
				targetPos = grid.coordinateMatrix[currPosX - deltaX, currPosY];
				currentDirect = Direct.LEFT;
				element.coordinatePos.x = currPosX - deltaX;
			}
			break;
		case Direct.RIGHT:
			while(currPosX + deltaX < grid.gridX && grid.allCells[currPosX + deltaX, currPosY].hasElement) {
				deltaX++;
			}
			
			if(currPosX + deltaX < grid.gridX) {
				targetPos = grid.coordinateMatrix[currPosX + deltaX, currPosY];
				currentDirect = Direct.RIGHT;
				element.coordinatePos.x = currPosX + deltaX;
			}
			break;
		case Direct.UP:
			while(currPosY + deltaY < grid.gridY && grid.allCells[currPosX, currPosY + deltaY].hasElement) {
				deltaY++;
			}
			
			if(currPosY + deltaY < grid.gridY) {
				targetPos = grid.coordinateMatrix[currPosX, currPosY + deltaY];
				currentDirect = Direct.UP;
				element.coordinatePos.y = currPosY + deltaY;
			}
			break;
		case Direct.DOWN:
			while(currPosY - deltaY >= 0 && grid.allCells[currPosX, currPosY - deltaY].hasElement) {
				deltaY++;
			}
			
			if(currPosY - deltaY >= 0) {
				targetPos = grid.coordinateMatrix[currPosX, currPosY - deltaY];
				currentDirect = Direct.DOWN;
				element.coordinatePos.y = currPosY - deltaY;
			}
			break;
		}
	}

	/// <summary>
	/// Another one-step move with pushing. It skips CheckMove for itself, so it never consults this
	/// element's LOCKED state, and asks only the neighbour ahead. If that neighbour passes
	/// CheckMove, it is moved first and this element follows; if it fails, neither moves. With
	/// nothing ahead, the grid bound is the only requirement.
	/// </summary>
	public void MoveType2(Direct toDirect) {

		int currPosX = (int)element.coordinatePos.x;
		int currPosY = (int)element.coordinatePos.y;
		deltaX = 1;
		deltaY = 1;

		switch (toDirect) {
		case Direct.LEFT:
			if (currPosX - deltaX >= 0) {
				MoveScript neighbour = null;
				RaycastHit2D hit2d = Physics2D.Linecast (leftCheck1.position, leftCheck2.position, 1 << LayerMask.NameToLayer ("simpleBlock"));
				if (hit2d.transform != null) {
					if (hit2d.transform.gameObject.tag.Equals ("element")) {
						neighbour = hit2d.transform.gameObject.GetComponent<MoveScript> ();
					}
				}
				if (neighbour != null) {
					if(neighbour.CheckMove(Direct.LEFT)) {
						neighbour.Move (Direct.LEFT);
						targetPos = grid.coordinateMatrix [currPosX - 1, currPosY];
						currentDirect = Direct.LEFT;
						element.coordinatePos.x = currPosX - 1;
					}
				} else if (neighbour == null) {
					targetPos = grid.coordinateMatrix [currPosX - 1, currPosY];
					currentDirect = Direct.LEFT;
					element.coordinatePos.x = currPosX - 1;
				}
			}
			break;
		case Direct.RIGHT:
			if (currPosX + deltaX < grid.gridX) {
				MoveScript neighbour = null;
				RaycastHit2D hit2d = Physics2D.Linecast (rightCheck1.position, rightCheck2.position, 1 << LayerMask.NameToLayer ("simpleBlock"));
				if (hit2d.transform != null) {
					if (hit2d.transform.gameObject.tag.Equals ("element")) {
						neighbour = hit2d.transform.gameObject.GetComponent<MoveScript> ();
					}
				}
				if (neighbour != null) {
					if(neighbour.CheckMove(Direct.RIGHT)) {
						neighbour.Move (Direct.RIGHT);
						targetPos = grid.coordinateMatrix [currPosX + 1, currPosY];
						currentDirect = Direct.RIGHT;
						element.coordinatePos.x = currPosX + 1;
					}
				} else if (neighbour == null) {
					targetPos = grid.coordinateMatrix [currPosX + 1, currPosY];
					currentDirect = Direct.RIGHT;
					element.coordinatePos.x = currPosX + 1;
				}
			}
			break;
		case Direct.UP:
			if (currPosY + deltaY < grid.gridY) {
				MoveScript neighbour = null;
				RaycastHit2D hit2d = Physics2D.Linecast (upCheck1.position, upCheck2.position, 1 << LayerMask.NameToLayer ("simpleBlock"));
				if (hit2d.transform != null) {
					if (hit2d.transform.gameObject.tag.Equals ("element")) {
						neighbour = hit2d.transform.gameObject.GetComponent<MoveScript> ();
					}
				}
				if (neighbour != null) {
					if(neighbour.CheckMove(Direct.UP)) {
						neighbour.Move (Direct.UP);
						targetPos = grid.coordinateMatrix [currPosX, currPosY + 1];
						currentDirect = Direct.UP;
						element.coordinatePos.y = currPosY + 1;
					}
				} else if (neighbour == null) {
					targetPos = grid.coordinateMatrix [currPosX, currPosY + 1];
					currentDirect = Direct.UP;
					element.coordinatePos.y = currPosY + 1;
				}
			}
			break;
		case Direct.DOWN:
			if (currPosY - deltaY >= 0) {
				MoveScript neighbour = null;
				RaycastHit2D hit2d = Physics2D.Linecast (downCheck1.position, downCheck2.position, 1 << LayerMask.NameToLayer ("simpleBlock"));
				if (hit2d.transform != null) {
					if (hit2d.transform.gameObject.tag.Equals ("element")) {
						neighbour = hit2d.transform.gameObject.GetComponent<MoveScript> ();
					}
				}
				if (neighbour != null) {
					if(neighbour.CheckMove(Direct.DOWN)) {
						neighbour.Move (Direct.DOWN);
						targetPos = grid.coordinateMatrix [currPosX, currPosY - 1];
						currentDirect = Direct.DOWN;
						element.coordinatePos.y = currPosY - 1;
					}
				} else if (neighbour == null) {
					targetPos = grid.coordinateMatrix [currPosX, currPosY - 1];
					currentDirect = Direct.DOWN;
					element.coordinatePos.y = currPosY - 1;
				}
			}
			break;
		}
	}

	/// <summary>
	/// Runs the slide that a move or UndoMove set up, once per physics step. Both branches steer
	/// with h and v and treat arrival as the moment both rounded coordinates equal the rounded
	/// target. On arrival they zero h and v, set STOP and pick the rest animation: SLEEP when
	/// numSteps is 0, otherwise STAY.
	/// </summary>
	void FixedUpdate() {

		if(currentDirect != Direct.STOP && !nowUndo) {
			if(!undoWasUsed) {
				// undoWasUsed stops the same move being recorded again on later frames. It is
				// cleared when an undo move finishes, or by UndoScript.UndoClear when a swipe
				// starts the next move.
				UndoScript.Instance.AddObjectsToUndo(element);
				undoWasUsed = true;
			}
			if(currentDirect == Direct.LEFT) {
				h = -1;
			}
			if(currentDirect == Direct.RIGHT) {
				h = 1;
			}
			if(currentDirect == Direct.UP) {
				v = 1;
			}
			if(currentDirect == Direct.DOWN) {
				v = -1;
			}
			
			Vector3 curPos = transform.position;
			// Rounding to one decimal tolerates small offsets: 1.96 and 2.04 both round to 2.0 and
			// so match a target of 2.0.
			curPos.x = (float)System.Math.Round(curPos.x, 1);
			curPos.y = (float)System.Math.Round(curPos.y, 1);
			targetPos.x = (float)System.Math.Round(targetPos.x, 1);
			targetPos.y = (float)System.Math.Round(targetPos.y, 1);
			
			if (curPos.x == targetPos.x && curPos.y == targetPos.y) {
				h = 0;
				v = 0;
				currentDirect = Direct.STOP;

				// Only a move flagged by controlStart counts as a step: numSteps drops by one,
				// WAS_STEP is raised and the flag is cleared, so the step is counted once.
				if(element.controlStart) {
					element.numSteps--;
					GameEventer.Instance.HandleEvent(GameEventer.GameEvent.WAS_STEP);
					element.controlStart = false;
				}

				if(element.numSteps == 0) {
					animationController.SwitchState(AnimationController.AnimState.SLEEP);
				}
				else {
					animationController.SwitchState(AnimationController.AnimState.STAY);
				}
			}
		} else if(currentDirect != Direct.STOP && nowUndo) {

			if(currentDirect == Direct.LEFT) {
				h = -1;
			}
			if(currentDirect == Direct.RIGHT) {
				h = 1;
			}
			if(currentDirect == Direct.UP) {
				v = 1;
			}
			if(currentDirect == Direct.DOWN) {
				v = -1;
			}

			Vector3 curPos = transform.position;
			curPos.x = (float)System.Math.Round(curPos.x, 1);
			curPos.y = (float)System.Math.Round(curPos.y, 1);
			targetPos.x = (float)System.Math.Round(targetPos.x, 1);
			targetPos.y = (float)System.Math.Round(targetPos.y, 1);

			if (curPos.x == targetPos.x && curPos.y == targetPos.y) {
				h = 0;
				v = 0;
				currentDirect = Direct.STOP;
				// Clearing undoWasUsed here lets the element's next normal move be recorded again.
				nowUndo = false;
				undoWasUsed = false;

				if(element.numSteps == 0) {
					animationController.SwitchState(AnimationController.AnimState.SLEEP);
				}
				else {
					animationController.SwitchState(AnimationController.AnimState.STAY);
				}
			}
		}

		// Runs in every branch, idle included. With h and v at 0 the body's velocity is set to
		// zero, and while either is nonzero the MOVED animation is kept on.
		movement.Set(speed.x * h, speed.y * v);
		GetComponent<Rigidbody2D>().velocity = movement;
		if(h != 0 || v != 0) {
			element.animationController.SwitchState(AnimationController.AnimState.MOVED);
		}
	}

	/// <summary>
	/// Starts a slide back to the cell saved in an Undo record. The logical cell is updated at once
	/// and the direction is taken from the record as stored. nowUndo then makes FixedUpdate finish
	/// the slide without recording it or counting a step.
	/// </summary>
	public void UndoMove(Undo undoElement) {
		currentDirect = undoElement.undoCurrentDirect;
		targetPos = grid.coordinateMatrix[undoElement.undoX, undoElement.undoY];
		element.coordinatePos.x = undoElement.undoX;
		element.coordinatePos.y = undoElement.undoY;
		nowUndo = true;
	}
}
