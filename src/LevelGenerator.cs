/*
 * Builds the play grid for the current level from LevelDataSource's number table. Each recognised
 * code spawns a cell, codes 1 and 3 to 7 also spawn an element, and the fractional part of the
 * number sets that element's step count. Start measures the camera width and runs InitLevel, which
 * places objects at spacing-sized intervals and records them in coordinateMatrix and allCells.
 * TransformGrid then shifts and scales them into view before START_GAME is raised. Each element's
 * steps are added to GameEventer's allStepsCount as it is spawned.
 */
using System;
using UnityEngine;
using System.Collections;

public class LevelGenerator : MonoBehaviour {
	public GameObject cellObject;
	public GameObject elementObjectT1;
	public GameObject elementObjectT2;
	public GameObject elementObjectT3;

	public ElementController[,] elements;

	private ArrayList allObjects;

	/// <summary>
	/// Indexed [x, y], column first, the reverse of the level table's [row, column].
	/// </summary>
	public Vector3[,] coordinateMatrix { get; set; }

	public CellController[,] allCells { get; set; }

	public int gridX;
	public int gridY;
	float gridW;
	float gridH;
	float deltaH;
	float deltaW;
	/// <summary>
	/// Visible world width of the orthographic camera: size 5 with aspect 0.5 gives 5 * 2 * 0.5 =
	/// 5.
	/// </summary>
	float cameraW;

	float spacing;

	/// <summary>
	/// Only feeds gridW and gridH, and through them the scale ratio in TransformGrid; positions use
	/// spacing instead.
	/// </summary>
	public float manualCellW;

	public Vector2 startPosition;
	

	// Use this for initialization
	void Start () {
		cameraW = Camera.main.orthographicSize * 2.0f * Camera.main.aspect;

		//given our level
		InitLevel(LevelDataSource.currentLevel);
		TransformGrid();

		GameEventer.Instance.HandleEvent(GameEventer.GameEvent.START_GAME);
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	private void InitLevel(int level)
	{
        float[,] levelGrid = LevelDataSource.GetLevel(level);

        allObjects = new ArrayList();

		gridY = levelGrid.GetLength(0);
		gridX = levelGrid.GetLength(1);

		coordinateMatrix = new Vector3[gridX, gridY];
		allCells = new CellController[gridX, gridY];

		// Leaves one more slot than there are columns: cameraW 5 and gridX 4 give a spacing of 1.
		spacing = cameraW / (gridX + 1);

		gridH = (gridY + 1) * manualCellW;
		gridW = (gridX + 1) * manualCellW;

		// Both offsets are taken from the width. With cameraW 5 and spacing 1, every object moves
		// by -1.5 on x and on y.
		deltaW = cameraW / 2.0f - spacing;
		deltaH = cameraW / 2.0f - spacing;

		for (int i = 0; i < gridY; i++)
		{
			for(int j = 0; j < gridX; j++)
			{

				// Table row i becomes y = i * spacing, so row 0 ends up lowest on screen.
				Vector3 spawnPos = new Vector3(j, i, 0) * spacing;
				coordinateMatrix[j, i] = spawnPos;

				// The integer part picks the kind. 0 gives a cell with its default type and 2 a
				// target cell. 1, 4 and 6 give an empty cell with an element from prefab T1, T2 or
				// T3, and 3, 5 and 7 give the same on a target cell. Only T1 elements get
				// SetType(SIMPLE). Other codes spawn nothing and leave allCells null there.
				switch ((int)levelGrid[i, j])
				{

				// Empty 
				case 0:
					GameObject cell = GameObject.Instantiate(cellObject, spawnPos, Quaternion.identity) as GameObject;
					CellController cc = cell.GetComponent<CellController>();
					cc.coordinatePos = new Vector2(j, i);
					allCells[j, i] = cc;
					allObjects.Add(cell);
					break;

				case 2:
					cell = GameObject.Instantiate(cellObject, spawnPos, Quaternion.identity) as GameObject;
					cc = cell.GetComponent<CellController>();
					cc.SetType(CellController.CellType.TARGET);
					cc.coordinatePos = new Vector2(j, i);
					allCells[j, i] = cc;
					allObjects.Add(cell);
					break;
				
				case 1:
					cell = GameObject.Instantiate(cellObject, spawnPos, Quaternion.identity) as GameObject;
					cc = cell.GetComponent<CellController>();
					cc.coordinatePos = new Vector2(j, i);
					allCells[j, i] = cc;
					cc.SetType(CellController.CellType.EMPTY);
					
					allObjects.Add(cell);

					GameObject element = GameObject.Instantiate(elementObjectT1, spawnPos, Quaternion.identity) as GameObject;

					ElementController ec = element.GetComponent<ElementController>();
					ec.coordinatePos = new Vector2(j, i);
					// GetFract of 1.3 gives 3 steps; a whole number such as 1 gives 0.
					ec.numSteps = GetFract(levelGrid[i, j]);
					ec.SetType(ElementController.ElementType.SIMPLE);

					GameEventer.Instance.allStepsCount += ec.numSteps;
					allObjects.Add(element);

					break;
					
				case 3:

					cell = GameObject.Instantiate(cellObject, spawnPos, Quaternion.identity) as GameObject;
					cc = cell.GetComponent<CellController>();
					cc.coordinatePos = new Vector2(j, i);
					allCells[j, i] = cc;
					cc.SetType(CellController.CellType.TARGET);
					
					allObjects.Add(cell);

					element = GameObject.Instantiate(elementObjectT1, spawnPos, Quaternion.identity) as GameObject;

					ec = element.GetComponent<ElementController>();
					ec.coordinatePos = new Vector2(j, i);
					ec.SetType(ElementController.ElementType.SIMPLE);
					ec.numSteps = GetFract(levelGrid[i, j]);

					GameEventer.Instance.allStepsCount += ec.numSteps;
					allObjects.Add(element);
					break;
				
				case 4:
					cell = GameObject.Instantiate(cellObject, spawnPos, Quaternion.identity) as GameObject;
					cc = cell.GetComponent<CellController>();
					cc.coordinatePos = new Vector2(j, i);
					allCells[j, i] = cc;
					cc.SetType(CellController.CellType.EMPTY);

					allObjects.Add(cell);

					element = GameObject.Instantiate(elementObjectT2, spawnPos, Quaternion.identity) as GameObject;

					ec = element.GetComponent<ElementController>();
					ec.coordinatePos = new Vector2(j, i);
					ec.numSteps = GetFract(levelGrid[i, j]);

					GameEventer.Instance.allStepsCount += ec.numSteps;

					allObjects.Add(element);

					break;

				case 5:

					cell = GameObject.Instantiate(cellObject, spawnPos, Quaternion.identity) as GameObject;
					cc = cell.GetComponent<CellController>();
					cc.coordinatePos = new Vector2(j, i);
					allCells[j, i] = cc;
					cc.SetType(CellController.CellType.TARGET);
					
					allObjects.Add(cell);

					element = GameObject.Instantiate(elementObjectT2, spawnPos, Quaternion.identity) as GameObject;

					ec = element.GetComponent<ElementController>();
					ec.coordinatePos = new Vector2(j, i);
					ec.numSteps = GetFract(levelGrid[i, j]);

					GameEventer.Instance.allStepsCount += ec.numSteps;

					allObjects.Add(element);
					break;
					
				case 6:
					cell = GameObject.Instantiate(cellObject, spawnPos, Quaternion.identity) as GameObject;
					cc = cell.GetComponent<CellController>();
					cc.coordinatePos = new Vector2(j, i);
					allCells[j, i] = cc;
					cc.SetType(CellController.CellType.EMPTY);
					
					allObjects.Add(cell);

					element = GameObject.Instantiate(elementObjectT3, spawnPos, Quaternion.identity) as GameObject;

					ec = element.GetComponent<ElementController>();
					ec.coordinatePos = new Vector2(j, i);
					ec.numSteps = GetFract(levelGrid[i, j]);

					GameEventer.Instance.allStepsCount += ec.numSteps;

					allObjects.Add(element);
					break;
					
				case 7:
					cell = GameObject.Instantiate(cellObject, spawnPos, Quaternion.identity) as GameObject;
					cc = cell.GetComponent<CellController>();
					cc.coordinatePos = new Vector2(j, i);
					allCells[j, i] = cc;
					cc.SetType(CellController.CellType.TARGET);
					
					allObjects.Add(cell);

					element = GameObject.Instantiate(elementObjectT3, spawnPos, Quaternion.identity) as GameObject;

					ec = element.GetComponent<ElementController>();
					ec.coordinatePos = new Vector2(j, i);
					ec.numSteps = GetFract(levelGrid[i, j]);

					GameEventer.Instance.allStepsCount += ec.numSteps;

					allObjects.Add(element);
					break;

				}
			}
		}
	}

	/// <summary>
	/// Scales the fraction by 10 or 100 according to its decimal places, so 1.25 gives 0.25 * 100 =
	/// 25. With three or more places the multiplier stays 1 and the result rounds to 0 or 1.
	/// Rounding absorbs float error such as 0.2999999 * 10.
	/// </summary>
	private int GetFract(float num)
	{
		int multiplier = 1;
		int digits = GetFractionalDigitCount((decimal)num);
		switch (digits)
		{
		case 1:
			multiplier = 10;
			break;
		case 2:
			multiplier = 100;
			break;
		}

		return (int)Math.Round(((num % 1) * multiplier), 0);
	}
	/// <summary>
	/// Multiplies by 10 until no fraction remains, counting the passes: 0.25 takes two. In decimal
	/// 0.3 is exact, so the loop stops after one pass.
	/// </summary>
	int GetFractionalDigitCount (decimal x)
	{
		x = Math.Abs(x);
		int count = 0;
		while (x % 1 != 0)
		{
			count++;
			x *= 10;
		}
		return count;
	}

	private void TransformGrid()
	{
		// Camera width over the layout width plus one. For example, gridX 4 and manualCellW 0.8
		// give gridW 4, and with cameraW 5 the ratio is 5 / 5 = 1.
		float ratio = cameraW / (gridW + 1);

		// Fit to camera screen
		foreach (GameObject obj in allObjects)
		{
			Vector3 position = obj.transform.position;
			// Positions are only shifted, not scaled, and assigning a Vector2 sets z to 0.
			obj.transform.position = new Vector2((position.x - deltaW), (position.y - deltaH));

			Vector2 scale = obj.transform.localScale;
			obj.transform.localScale = new Vector2(scale.x * ratio, scale.y * ratio);
		}

		// Transform coordinate matrix
		for (int i = 0; i < gridY; i++)
		{
			for (int j = 0; j < gridX; j++)
			{
				Vector3 position = coordinateMatrix[j, i];
				coordinateMatrix[j, i] = new Vector2((position.x - deltaW), (position.y - deltaH));
			}
		}
	}
}
