// The example host: it does the part of Unity's player and of the scenes, which are not written.
// It builds each scene's objects when the game loads it, turns typed lines into taps, swipes and
// the back key, runs frames and prints what the screen shows.
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public static class Program
{
	/// <summary>
	/// Frames per simulated second: Execute multiplies a command's seconds by this, so "wait 0.5"
	/// runs 25 frames and every other command runs 50.
	/// </summary>
	const int FRAMES_A_SECOND = 50;

	// The objects the host made, by name, inactive ones too; and those whose showing is printed.
	static Dictionary<string, GameObject> named = new Dictionary<string, GameObject>();
	/// <summary>
	/// BeginScene empties both collections before a scene is built, so a tap or click can only
	/// reach objects of the current scene. A later Make with an existing name replaces that entry.
	/// </summary>
	static List<GameObject> shown = new List<GameObject>();

	public static void Main()
	{
		// PlayerPrefs gets its file before Start, so every read and write the scenes make goes
		// through it.
		PlayerPrefs.UseFile("PlayerPrefs.txt");
		Start();
		// The menu is printed before any input is read, as it stands after its first second.
		Console.WriteLine(Screen());
		string line;
		// Reading stops at end of input or once Engine.quit is set.
		while (!Engine.quit && (line = Console.ReadLine()) != null)
		{
			try
			{
				Console.WriteLine(Execute(line));
			}
			catch (Exception e)
			{
				// A failing command prints its message and the loop goes on. InnerException is
				// preferred because Click calls through MethodInfo.Invoke, which wraps the called
				// method's own exception.
				Console.WriteLine("error: " + (e.InnerException ?? e).Message);
			}
		}
	}

	/// <summary>
	/// Opens the Main Menu Scene afresh and runs its first second.
	/// </summary>
	public static void Start()
	{
		// Each scene name maps to the method that builds its objects; a scene is only found by the
		// exact name used here.
		Engine.scenes["Main Menu Scene"] = MainMenuScene;
		Engine.scenes["Game Scene"] = GameScene;
		Engine.scenes["Results Scene"] = ResultsScene;
		Engine.Start("Main Menu Scene");
		Engine.Frames(FRAMES_A_SECOND);
	}

	/// <summary>
	/// Runs one command (tap, click, swipe, back, wait) and returns the screen after it.
	/// </summary>
	public static string Execute(string line)
	{
		// At most four parts, so a click's ARG keeps its spaces: "click x M a b" gives words[3] =
		// "a b". A missing word or an unknown name throws, which Main prints as an error.
		string[] words = line.Trim().Split(' ', 4);
		// Every command except wait is followed by one second of frames.
		float seconds = 1;
		switch (words[0])
		{
		case "tap":
			// Down and up are sent with no change to Input.mousePosition. An ElementController
			// sees a zero swipe and ignores it, while an EButton still fires buttonReleased.
			named[words[1]].SendMessage("OnMouseDown");
			named[words[1]].SendMessage("OnMouseUp");
			break;
		case "click":
			Click(named[words[1]], words[2], words.Length > 3 ? words[3] : null);
			break;
		case "swipe":
			// The cell is given as X then Y. First throws when no piece has exactly that
			// coordinatePos.
			Vector2 cell = new Vector2(int.Parse(words[1]), int.Parse(words[2]));
			ElementController piece = Object.FindObjectsOfType<ElementController>().First(e => e.coordinatePos == cell);
			// Any word other than left, right or up means down. A move of 100 on one axis makes
			// that axis the longer one in ElementController.OnMouseUp.
			Vector3 move = words[3] == "left" ? new Vector3(-100, 0, 0) : words[3] == "right" ? new Vector3(100, 0, 0) : words[3] == "up" ? new Vector3(0, 100, 0) : new Vector3(0, -100, 0);
			// Only the difference between the down and up positions matters, so the start point is
			// arbitrary.
			Input.mousePosition = new Vector3(200, 300, 0);
			piece.gameObject.SendMessage("OnMouseDown");
			Input.mousePosition = Input.mousePosition + move;
			piece.gameObject.SendMessage("OnMouseUp");
			break;
		case "back":
			// The key is only set here. Scene controllers check the back key during the frames run
			// below.
			Input.keyPressed = KeyCode.Escape;
			break;
		case "wait":
			// The cast below truncates: "wait 2.5" runs 125 frames, and "wait 0.01" gives 0.5, so
			// it runs none.
			seconds = float.Parse(words[1]);
			break;
		default:
			// An unknown command returns this help without running any frames.
			return "commands: tap NAME | click NAME METHOD [ARG] | swipe X Y left|right|up|down | back | wait SECONDS";
		}
		Engine.Frames((int)(seconds * FRAMES_A_SECOND));
		return Screen();
	}

	// What a UI button's onClick does: the public method on the object's components or on the
	// object itself, ARG turned into its parameter's type.
	static void Click(GameObject target, string method, string arg)
	{
		// The components are tried in GetComponents order, then the GameObject itself; the first
		// receiver with a public method of that name is the one called.
		foreach (object receiver in target.GetComponents<Component>().Concat(new object[] { target }))
		{
			MethodInfo m = receiver.GetType().GetMethod(method);
			if (m != null)
			{
				ParameterInfo[] parameters = m.GetParameters();
				// Only the first parameter is filled, from ARG by Convert.ChangeType: "2" becomes
				// 2 for an int parameter. A parameterless method ignores ARG.
				m.Invoke(receiver, parameters.Length == 0 ? null : new object[] { Convert.ChangeType(arg, parameters[0].ParameterType) });
				return;
			}
		}
		// Reached only when no component and not the object itself has the method.
		throw new ArgumentException(target.name + " has no " + method);
	}

	public static string Screen()
	{
		List<string> lines = new List<string>();
		// First line: the loaded scene's name and the current "live" balance.
		lines.Add("== " + Application.loadedLevelName + " | lives " + Unibiller.GetCurrencyBalance("live"));
		// The g check drops destroyed objects. activeInHierarchy leaves out an active object under
		// an inactive panel.
		lines.Add("shown: " + string.Join(", ", shown.Where(g => g && g.activeInHierarchy).Select(g => g.name)));
		// Disabled or empty Text components are skipped, and line breaks become " / " so each text
		// stays on one line. Every TextMesh is listed.
		IEnumerable<string> texts = Object.FindObjectsOfType<Text>().Where(t => t.enabled && !string.IsNullOrEmpty(t.text)).Select(t => t.name + ": " + t.text.Replace("\n", " / "));
		lines.Add("texts: " + string.Join(" | ", texts.Concat(Object.FindObjectsOfType<TextMesh>().Select(t => t.name + ": " + t.text))));
		// The board is printed only once a LevelGenerator exists and its allCells is filled.
		LevelGenerator grid = Object.FindObjectsOfType<LevelGenerator>().FirstOrDefault();
		if (grid != null && grid.allCells != null)
		{
			ElementController[] pieces = Object.FindObjectsOfType<ElementController>();
			// Rows run from gridY-1 down to 0, so the highest y is printed on top.
			for (int y = grid.gridY - 1; y >= 0; y--)
			{
				string row = "y" + y + " ";
				for (int x = 0; x < grid.gridX; x++)
				{
					ElementController piece = pieces.FirstOrDefault(e => e.coordinatePos == new Vector2(x, y));
					// Each cell prints T or . for its type, then the piece's kind initial and its
					// steps, or two spaces. A TARGET cell holding a JUMPER with 2 steps prints
					// "TJ2". SIMPLE and SINGLE share a value and both start with S.
					row += " " + (grid.allCells[x, y].cellType == CellController.CellType.TARGET ? "T" : ".")
						+ (piece == null ? "  " : piece.currentElemenType.ToString().Substring(0, 1) + piece.numSteps);
				}
				lines.Add(row);
			}
		}
		return string.Join("\n", lines);
	}

	/// <summary>
	/// Every object made here can be looked up by tap and click, inactive ones too. The parent is
	/// set before activation.
	/// </summary>
	static GameObject Make(string name, GameObject parent = null, bool active = true)
	{
		GameObject go = new GameObject(name);
		if (parent != null)
		{
			go.transform.parent = parent.transform;
		}
		go.SetActive(active);
		named[name] = go;
		return go;
	}

	// An object whose showing the screen prints.
	static GameObject Show(string name, GameObject parent = null, bool active = false)
	{
		// Unlike Make, Show starts its object inactive unless told otherwise.
		GameObject go = Make(name, parent, active);
		shown.Add(go);
		return go;
	}

	static Text Label(string name, GameObject parent, string text = "")
	{
		Text label = Make(name, parent).AddComponent<Text>();
		label.text = text;
		return label;
	}

	// A panel with UIElementAnimator, whose "close" clip ends in Closed.
	static GameObject Panel(string name, GameObject parent, bool active = false)
	{
		GameObject panel = Show(name, parent, active);
		panel.AddComponent<UIElementAnimator>();
		// Panels start inactive, as Show's default.
		panel.AddComponent<Animator>().events["close"] = "Closed";
		return panel;
	}

	static GameObject Alert(string name, GameObject parent, string text)
	{
		// The label child is named after the alert plus "Text".
		GameObject alert = Show(name, parent);
		Label(name + "Text", alert, text);
		return alert;
	}

	static void BeginScene()
	{
		// Run first by each scene method so names left from the previous scene do not resolve.
		named.Clear();
		shown.Clear();
	}

	// The singletons kept across scenes; a second copy destroys itself.
	static void Singletons()
	{
		// Singletons is run on every Main Menu load, so each of these objects is made again each
		// time.
		GameObject sounds = Make("ESoundEffects");
		sounds.AddComponent<AudioSource>();
		sounds.AddComponent<ESoundEffects>().sounds = new[] { "jump", "jump_2", "jump_3", "game_over", "level_win", "tap2" }.Select(n => new AudioClip(n)).ToArray();

		GameObject music = Make("EMusic");
		music.AddComponent<AudioSource>();
		music.AddComponent<EMusic>().musics = new[] { new AudioClip("music_4") };

		NewAds ads = Make("NewAds").AddComponent<NewAds>();
		ads.bannerId = "banner-unit";
		ads.interstitialId = "interstitial-unit";
		ads.videoId = "video-unit";

		Make("InAppManager").AddComponent<InAppManager>();

		GameObject social = Make("SocialManager");
		social.AddComponent<PlayCenterServise>();
		// PlayCenterServise is added before SocialManager on the same object, which
		// SocialManager's Awake searches with GetComponent<SocialController>.
		social.AddComponent<SocialManager>().Android_lead_ID = "leaderboard-levels";
	}

	static void MainMenuScene()
	{
		BeginScene();
		Singletons();
		MainMenuSceneController menu = Make("MainMenuScripts").AddComponent<MainMenuSceneController>();
		GameObject canvas = Make("Canvas");

		menu.logos = Show("logos", canvas);
		menu.defaultPanel = Panel("defaultPanel", canvas);
		GameObject noAdButton = Make("noAdButton", menu.defaultPanel);
		noAdButton.AddComponent<EButton>();
		noAdButton.AddComponent<NoAdButtonScript>();
		menu.settingsPanel = Panel("settingsPanel", canvas);

		GameObject noVideoAlert = Alert("noVideoAlert", canvas, "No video to watch now");
		menu.shopPanel = Panel("shopPanel", canvas);
		menu.shopPanel.AddComponent<StoreController>().noVideoAlert = noVideoAlert;
		// Three shop items, purchase indices 0 to 2, each with its own label as textObject.
		for (int i = 0; i < 3; i++)
		{
			PurchaseDescriptor item = Make("item" + i, menu.shopPanel).AddComponent<PurchaseDescriptor>();
			item.indexPurchase = i;
			item.textObject = Label("item" + i + "Text", item.gameObject).gameObject;
		}

		menu.levelPanel = Panel("levelPanel", canvas);
		// One button per difficulty, each with a lock object whose showing is printed.
		foreach (string name in new[] { "easyLevels", "normalLevels", "hardLevels" })
		{
			GameObject button = Make(name, menu.levelPanel);
			button.AddComponent<Image>();
			Label(name + "Text", button);
			button.AddComponent<LevelsButtonScript>().levelLock = Show(name + "Lock", button);
		}
		// Level buttons are numbered 1 to 32 across the three choosers, so "level5" is a name a
		// tap or click can reach.
		menu.chooserPanel = Chooser("chooserPanel", canvas, 1, 10);
		menu.chooserNormalPanel = Chooser("chooserNormalPanel", canvas, 11, 20);
		menu.chooserHardPanel = Chooser("chooserHardPanel", canvas, 21, 32);

		menu.livesAlert = Alert("livesAlert", canvas, "No lives left");
		menu.livesAlert.AddComponent<AlertUIController>().noVideoAlert = noVideoAlert;
		menu.exitPanel = Alert("exitPanel", canvas, "Quit the game?");
		// The exit panel is told its alert name; confirmButton and backArea are EButtons, so
		// tapping them fires their handlers.
		menu.exitPanel.AddComponent<AlertController>().alertName = "exit";
		Make("confirmButton", menu.exitPanel).AddComponent<EButton>();
		Make("backArea", menu.exitPanel).AddComponent<EButton>();

		GameObject noAdPopUp = Alert("noAdPopUp", canvas, "Play without ads");
		noAdPopUp.AddComponent<StoreController>().noVideoAlert = noVideoAlert;
		Make("noAdScripts").AddComponent<NoAdPrafabController>().noAdPopUp = noAdPopUp;

		LivesCounter lives = Make("livesCounter", canvas).AddComponent<LivesCounter>();
		lives.isUi = true;
		lives.objectWithText = Label("livesText", lives.gameObject).gameObject;

		GameObject background = Make("background");
		background.AddComponent<Image>();
		background.AddComponent<ImageStyle>().isUI = true;
		background.AddComponent<PrefabStyle>().stylesObjects = new[] { Show("style0", background), Show("style1", background) };
	}

	// A chooser panel tagged "choser" with a button for each level from first to last.
	static GameObject Chooser(string name, GameObject parent, int first, int last)
	{
		GameObject chooser = Panel(name, parent);
		chooser.tag = "choser";
		// Inclusive range: Chooser(…, 1, 10) makes ten buttons.
		for (int i = first; i <= last; i++)
		{
			Levels button = Make("level" + i, chooser).AddComponent<Levels>();
			button.levelIndex = i;
			button.levelStarEmpty = Show("empty" + i, button.gameObject);
			button.levelStarFull = Show("full" + i, button.gameObject);
			Label("level" + i + "Text", button.gameObject);
		}
		return chooser;
	}

	static void GameScene()
	{
		BeginScene();
		GameObject camera = Make("Main Camera");
		// GameEventer.EndGame reaches this camera through Camera.main and sets its "exit" trigger.
		// The events map below ties that trigger to AnimExitComplete.
		camera.tag = "MainCamera";
		Camera view = camera.AddComponent<Camera>();
		view.orthographicSize = 5;
		view.aspect = 0.5f;
		camera.AddComponent<CameraScript>();
		camera.AddComponent<Animator>().events["exit"] = "AnimExitComplete";

		LevelGenerator grid = Make("Level").AddComponent<LevelGenerator>();
		grid.manualCellW = 0.8f;
		grid.cellObject = Make("cell");
		// The cell and the three pieces are flagged as prefabs and handed to LevelGenerator as its
		// templates.
		grid.cellObject.prefab = true;
		grid.cellObject.AddComponent<CellController>();
		grid.cellObject.AddComponent<SpriteRenderer>();
		// ElementController.OnMouseUp moves SIMPLE pieces with Move, JUMPER with Jump and LOCKED
		// with MoveType2.
		grid.elementObjectT1 = Piece("element1", ElementController.ElementType.SIMPLE);
		grid.elementObjectT2 = Piece("element2", ElementController.ElementType.JUMPER);
		grid.elementObjectT3 = Piece("element3", ElementController.ElementType.LOCKED);

		GameObject canvas = Make("Canvas");
		TutorialScript tutorial = Make("Tutorial").AddComponent<TutorialScript>();
		tutorial.upCloud = Show("upCloud", canvas);
		Label("upCloudText", tutorial.upCloud);
		tutorial.downCloud = Show("downCloud", canvas);
		Label("downCloudText", tutorial.downCloud);
		// GameEventer gets the tutorial whose clouds it hides on PAUSE and shows on RESUME.
		Make("GameEventer").AddComponent<GameEventer>().tutorial = tutorial;
		Make("UndoScript").AddComponent<UndoScript>();
		Label("Substring", canvas).gameObject.AddComponent<Substring>();
		Show("pausePanel", canvas).AddComponent<PausePanelController>();
		GameObject number = Make("levelNumber");
		number.AddComponent<TextMesh>();
		number.AddComponent<Numerator>();
	}

	// A piece prefab: its kind, MoveScript with check points just outside its box on the
	// "simpleBlock" layer, a body, and a child with the animator.
	static GameObject Piece(string name, ElementController.ElementType type)
	{
		GameObject piece = Make(name);
		piece.prefab = true;
		piece.tag = "element";
		piece.layer = LayerMask.NameToLayer("simpleBlock");
		piece.AddComponent<ElementController>().currentElemenType = type;
		MoveScript move = piece.AddComponent<MoveScript>();
		// Each side is probed at two points, 0.8 out along the move axis and 0.3 to either side
		// across it.
		move.leftCheck1 = Point(piece, -0.8f, 0.3f);
		move.leftCheck2 = Point(piece, -0.8f, -0.3f);
		move.rightCheck1 = Point(piece, 0.8f, 0.3f);
		move.rightCheck2 = Point(piece, 0.8f, -0.3f);
		move.upCheck1 = Point(piece, -0.3f, 0.8f);
		move.upCheck2 = Point(piece, 0.3f, 0.8f);
		move.downCheck1 = Point(piece, -0.3f, -0.8f);
		move.downCheck2 = Point(piece, 0.3f, -0.8f);
		piece.AddComponent<Rigidbody2D>();
		piece.AddComponent<BoxCollider2D>();
		GameObject look = Make(name + "Look", piece);
		look.AddComponent<Animator>();
		look.AddComponent<AnimationController>();
		return piece;
	}

	static Transform Point(GameObject parent, float x, float y)
	{
		// Check points bypass Make, so they are not in named and cannot be tapped.
		Transform point = new GameObject("check").transform;
		point.parent = parent.transform;
		point.localPosition = new Vector3(x, y, 0);
		return point;
	}

	static void ResultsScene()
	{
		BeginScene();
		ResultsSceneController results = Make("ResultSceneScripts").AddComponent<ResultsSceneController>();
		GameObject canvas = Make("Canvas");
		GameObject noVideoAlert = Alert("noVideoAlert", canvas, "No video to watch now");

		results.levelComplete = Panel("levelComplete", canvas);
		LevelCompletePanel complete = results.levelComplete.AddComponent<LevelCompletePanel>();
		complete.congra = Show("congra", results.levelComplete);
		complete.congra2 = Show("congra2", results.levelComplete);
		complete.numberLevel = Label("levelNumberText", results.levelComplete).gameObject;
		results.gameOver = Panel("gameOver", canvas);
		// Both game-over panels share the scene's one noVideoAlert.
		results.gameOver.AddComponent<GameOverPanel>().noVideoAlert = noVideoAlert;
		results.gameOverNoTry = Panel("gameOverNoTry", canvas);
		results.gameOverNoTry.AddComponent<GameOverPanel>().noVideoAlert = noVideoAlert;
		results.gameComplete = Panel("gameComplete", canvas);
		results.gameComplete.AddComponent<GameCompletePanel>().thanks = Show("thanks", results.gameComplete);

		Alert("livesAlert", canvas, "No lives left").AddComponent<AlertUIController>().noVideoAlert = noVideoAlert;
		RatePrafabController rate = Make("rateScripts").AddComponent<RatePrafabController>();
		rate.storeUrl = "market://details?id=example.puzzle";
		// The rate popup is a shown object, so its opening by ShowRatePopUp appears on the screen.
		rate.ratePopUp = Show("ratePopUp", canvas);
		RatePrefabText rateText = Label("rateText", rate.ratePopUp).gameObject.AddComponent<RatePrefabText>();
		rateText.keyString1 = "rate_text";
		rateText.keyStringGoogle = "rate_google";
	}
}
