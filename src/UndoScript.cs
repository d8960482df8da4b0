/*
 * Singleton holding the Undo records of the latest moves. UndoStart restores each recorded
 * element's steps and moves it back. UndoClear resets each element's undoWasUsed flag and drops
 * the records.
 */
using UnityEngine;
using System.Collections;

public class UndoScript : MonoBehaviour {
	
	public ArrayList undoObjects;
	
	public static UndoScript Instance;
	
	void Awake() {
		if (Instance == null) {
			Instance = this;
			undoObjects = new ArrayList();
		} else {
			Destroy(this.gameObject);
		}
	}
	
	void Start()
	{
		
	}
	
	void Update()
	{
		
	}
	
	public bool UndoStart()
	{
		bool undoSucceed = false;

		if (undoObjects.Count != 0)
		{
			foreach(Undo obj in undoObjects)
			{
				obj.undoElement.numSteps = obj.undoStep;
				obj.undoElement.moveScript.UndoMove(obj);
			}

			undoSucceed = true;
		}

		// Records are cleared in every case, so an undo applies once; false means nothing was
		// recorded.
		undoObjects.Clear();

		return undoSucceed;
	}

	public void AddObjectsToUndo(ElementController element)
	{
		undoObjects.Add(new Undo(element));
	}

	public void UndoClear()
	{
		if (undoObjects.Count != 0)
		{
			foreach (Undo obj in undoObjects)
			{
				obj.undoElement.moveScript.undoWasUsed = false;
			}
		}

		undoObjects.Clear();
	}

}
