// Host example: plays the Unity engine's part for the egg farm. It registers the three scenes in
// build order (0 Splash, 1 MainMenu, 2 Game), builds each in code with the objects that the scripts
// look up or are wired to (no scene files; art is blank, named placeholder objects), loads scene 0
// and runs frames. Commands on standard input, one a line: click NAME, wait SECONDS, drive.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Each input line becomes one command, then one frame of Step seconds, then a printed screen, so a
/// run prints one screen more than the commands it handled; tests index screens by that rule.
/// </summary>
public static class Program {
	/// <summary>
	/// Seconds of game time per frame, so 50 frames make one second; a "wait 3" runs 150 frames,
	/// and Run adds one more after the command.
	/// </summary>
	const float Step = 0.02f;
	/// <summary>
	/// Indexed by Engine.scene, so the order must match the builders passed to Engine.Start below.
	/// </summary>
	static readonly string[] SceneNames = { "Splash", "MainMenu", "Game" };
	/// <summary>
	/// Click refuses these buttons while an object named FeatureLocked is shown, the way an overlay
	/// would block a touch; that object is the button wired to ui.chickenLockButton in BuildGame.
	/// </summary>
	static readonly string[] ChickenLockCovers = { "InstantiateChicken", "ShowChickenHouseOneUpgrade", "DriveChickenHouse" };

	/// <summary>The optional argument is the save file (PlayerPrefs).</summary>
	public static void Main (string[] args) {
		// With no argument the path is null, and PlayerPrefs then neither reads nor writes a file,
		// so progress lasts only for this run.
		Run (Console.In, args.Length > 0 ? args [0] : null);
	}

	/// <summary>Runs the game until the input ends or the game quits.</summary>
	public static void Run (TextReader input, string savePath) {
		// Scene 0 is built at once, so the first Print shows the Splash screen before any script
		// has had OnEnable, Start or Update.
		Engine.Start (savePath, BuildSplash, BuildMainMenu, BuildGame);
		Print ();
		string line;
		// The quit flag is checked before the next line is read, so a command after Exit is never
		// read or run.
		while (!Engine.quit && (line = input.ReadLine ()) != null) {
			Command (line.Trim ());
			// Every line, even a blank or unknown one, gets this frame and a screen, which keeps
			// screen i in step with command i.
			Engine.Frame (Step);
			Print ();
		}
	}

	static void Command (string line) {
		// At most two parts are made, so a name may contain spaces: "click Main Camera" gives
		// "click" and "Main Camera".
		string[] words = line.Split (new[] { ' ' }, 2, StringSplitOptions.RemoveEmptyEntries);
		float seconds;
		if (words.Length == 2 && words [0] == "click") {
			Click (words [1]);
		} else if (words.Length == 2 && words [0] == "wait" && float.TryParse (words [1], NumberStyles.Float, CultureInfo.InvariantCulture, out seconds)) {
			// The frame count is rounded: "wait 2.9" runs 145 frames and "wait 0" runs none; a
			// negative count runs none.
			for (int i = (int)Math.Round (seconds / Step); i > 0; i--) {
				Engine.Frame (Step);
			}
		} else if (line == "drive") {
			Drive ();
		} else if (line != "") {
			// A blank line prints nothing but still costs a frame.
			Console.WriteLine ("unknown command: " + line);
		}
	}

	static void Click (string name) {
		// Names repeat (every panel has a BackButton), so the first match in scene order that is
		// active in the hierarchy wins; buttons in hidden panels never match.
		GameObject go = Engine.objects.FirstOrDefault (o => o.name == name && o.activeInHierarchy && o.GetComponent<Button> () != null);
		if (go == null) {
			Console.WriteLine (name + " is not shown");
		} else if (!CanvasEnabled (go)) {
			Console.WriteLine (name + " is on a disabled canvas");
		} else if (!go.GetComponent<Button> ().interactable) {
			Console.WriteLine (name + " is locked");
		} else if (ChickenLockCovers.Contains (name) && Shown ("FeatureLocked")) {
			Console.WriteLine (name + " is covered by the chicken lock");
		} else {
			// The handler runs with no frame, so a Destroy or scene load it asks for only happens
			// at the end of the frame Run runs next.
			go.GetComponent<Button> ().onClick ();
		}
	}

	/// <summary>Steers the car tagged Car into the car park's trigger while the car canvas is shown.</summary>
	static void Drive () {
		// Prefab trucks are out of Engine.objects, so only a copy placed in the scene by
		// Instantiate can be found here.
		GameObject car = GameObject.FindGameObjectWithTag ("Car");
		if (car == null || !Shown ("CarCanvas")) {
			Console.WriteLine ("no car to drive");
			return;
		}
		Vector3 park = GameObject.FindGameObjectWithTag ("P2").transform.position;
		// Each step moves the car 20 * 0.02 = 0.4 units and runs a full frame, so triggers fire
		// between moves; the truck's 1.5 and the park's 2 radius overlap once centres are under
		// 3.5 apart. The loop ends when the car canvas stops being shown, or after 1000 frames (20
		// seconds).
		for (int i = 0; i < 1000 && Shown ("CarCanvas"); i++) {
			car.transform.position = Vector3.MoveTowards (car.transform.position, park, 20 * Step);
			Engine.Frame (Step);
		}
	}

	/// <summary>
	/// Only the root's Canvas counts; an object whose root has no Canvas, such as a coop or truck,
	/// always passes.
	/// </summary>
	static bool CanvasEnabled (GameObject go) {
		Canvas canvas = go.transform.root.GetComponent<Canvas> ();
		return canvas == null || canvas.enabled;
	}

	static bool Shown (string name) {
		return Engine.objects.Any (o => o.name == name && o.activeInHierarchy && CanvasEnabled (o));
	}

	/// <summary>
	/// A screen is the scene line, one line per shown Text, a buttons line and an objects line; the
	/// tests split output after the objects line, so it must stay last.
	/// </summary>
	static void Print () {
		Console.WriteLine ("== " + SceneNames [Engine.scene]);
		GameObject[] shown = Engine.objects.Where (o => o.activeInHierarchy && CanvasEnabled (o)).ToArray ();
		// Labels with empty text still print, as "Eggs: ".
		foreach (GameObject go in shown.Where (o => o.GetComponent<Text> () != null)) {
			Console.WriteLine (go.name + ": " + go.GetComponent<Text> ().text);
		}
		Console.WriteLine ("buttons: " + string.Join (", ", shown.Where (o => o.GetComponent<Button> () != null)
			.Select (o => o.name + (o.GetComponent<Button> ().interactable ? "" : " (locked)"))));
		// Only objects outside canvases are listed, grouped by name in scene order, so two shown
		// arrows print as "Arrow x2".
		Console.WriteLine ("objects: " + string.Join (", ", shown.Where (o => o.transform.root.GetComponent<Canvas> () == null)
			.GroupBy (o => o.name).Select (g => g.Key + (g.Count () > 1 ? " x" + g.Count () : ""))));
	}

	/// <summary>
	/// The scene holds one object and no canvas, so its screen has empty buttons and objects lines.
	/// </summary>
	static void BuildSplash () {
		new GameObject ("Splash").AddComponent<Splash> ();
	}

	/// <summary>
	/// Every field is set before the first frame, so the script's Start, run on the next frame,
	/// already finds its labels.
	/// </summary>
	static void BuildMainMenu () {
		GameObject canvas = Place ("Canvas", null, 0, 0, 0);
		canvas.AddComponent<Canvas> ();
		MainMenu menu = canvas.AddComponent<MainMenu> ();
		menu.eggwali = Label ("Eggs", canvas.transform, "");
		menu.chickenwali = Label ("Chickens", canvas.transform, "");
		menu.totalScore = Label ("TotalScore", canvas.transform, "");
		menu.loading = Label ("Loading", canvas.transform, "Loading...").gameObject;
		Press ("Play", canvas.transform, menu.Play);
		Press ("RateUs", canvas.transform, menu.RateUs);
		Press ("More", canvas.transform, menu.More);
		Press ("Exit", canvas.transform, menu.Exit);
	}

	/// <summary>
	/// Creation order here is the order of Engine.objects, which decides Start and Update order,
	/// which duplicate Click picks and the order lines print in.
	/// </summary>
	static void BuildGame () {
		// Tagged MainCamera so Camera.main finds it; the tests expect it back at (0, 30, -30)
		// after a drive.
		GameObject cam = Place ("Main Camera", null, 0, 30, -30, "MainCamera");
		cam.AddComponent<Camera> ();
		// The engine skips Start and Update of a disabled script, so this follow camera stays
		// still until it is enabled.
		cam.AddComponent<RCCCarCamera> ().enabled = false;
		cam.AddComponent<TouchCamera> ();
		cam.AddComponent<TouchObjects> ();

		GameObject canvas = Place ("Canvas", null, 0, 0, 0, "Canvas");
		canvas.AddComponent<Canvas> ();
		UIScript ui = canvas.AddComponent<UIScript> ();
		Transform c = canvas.transform;
		InstantiateAnimals spawner = Place ("InstantiateAnimals", null, 0, 0, 0).AddComponent<InstantiateAnimals> ();
		spawner.totalScore = Label ("TotalScore", c, "");
		// Coin and MoneyDes have neither Text nor Button and sit on the canvas, so they never
		// print; tests read the Money position directly.
		Place ("Coin", c, -300, 500, 0, "Money");
		Place ("MoneyDes", c, -300, 500, 0, "MoneyDes");
		// A plain container: hiding it hides every production button under it, since
		// activeInHierarchy follows parents.
		ui.productionButton = Place ("Production", c, 0, 0, 0);
		Transform production = ui.productionButton.transform;
		Press ("InstantiateHen", production, spawner.InstantiateHen);
		Press ("InstantiateChicken", production, spawner.InstantiateChicken);
		Press ("ShowHenHouseOneUpgrade", production, ui.ShowHenHouseOneUpgrade);
		Press ("ShowChickenHouseOneUpgrade", production, ui.ShowChickenHouseOneUpgrade);
		Press ("PauseGame", production, ui.PauseGame);
		// A child of Production, so the chicken lock in Click only applies while the production
		// buttons are shown.
		ui.chickenLockButton = Press ("FeatureLocked", production, ui.FeatureLocked).gameObject;
		ui.henHouseOneUpgrade = Panel ("HenUpgradePanel", ui);
		ui.chickenHouseOneUpgrade = Panel ("ChickenUpgradePanel", ui);
		ui.insufficientCash = Panel ("InsufficientCash", ui);
		// The message is on the panel itself, so it prints only while the panel is shown.
		ui.insufficientCash.AddComponent<Text> ().text = "Not enough coins";
		ui.SaleEggs = Panel ("SaleEggs", ui);
		// Press puts the button at the origin, so its position is set afterwards.
		ui.moneyPileButton = Press ("SaleTheEggs", ui.SaleEggs.transform, ui.SaleTheEggs).transform;
		ui.moneyPileButton.position = new Vector3 (0, 300, 0);
		ui.featureLocked = Panel ("FeatureLockedPanel", ui);
		Press ("BuyChickenFarm", ui.featureLocked.transform, ui.BuyChickenFarm);
		ui.diaPause = Panel ("Pause", ui);
		Press ("ResumeGame", ui.diaPause.transform, ui.ResumeGame);
		Press ("BackToMainMenu", ui.diaPause.transform, ui.BackToMainMenu);
		ui.loading = Label ("Loading", c, "Loading...").gameObject;
		// Hidden at start and handed only to CarPark below.
		GameObject congText = Hide (Label ("Congratulations", c, "Congratulations!").gameObject);

		// A separate root with its own Canvas, so its disabled state is judged apart from the main
		// canvas; Drive needs it shown.
		ui.carCanvas = Place ("CarCanvas", null, 0, 0, 0);
		ui.carCanvas.AddComponent<Canvas> ();
		ui.carCanvas.AddComponent<OnWay> ().arrow = new[] { Hide (Place ("Arrow", null, 5, 0, -20)), Hide (Place ("Arrow", null, -5, 0, -20)) };
		// Hiding before any frame sends no OnDisable, since no script here has had OnEnable yet.
		Hide (ui.carCanvas);

		// Positions are world space: hens appear at z 0 and chickens at z 20, the rows of their
		// coops.
		spawner.henInsPos = Place ("HenSpawn", spawner.transform, 0, 0, 0).transform;
		spawner.chickenInsPos = Place ("ChickenSpawn", spawner.transform, 0, 0, 20).transform;
		spawner.hen = Animal ("Hen");
		// Added to the prefab before any copy exists, so Instantiate copies it into every hen.
		spawner.hen.AddComponent<HenRun> ();
		spawner.chicken = Animal ("Chicken");
		spawner.chicken.AddComponent<ChickenRun> ();

		HenHouseOne henHouse = Coop ("HenHouse1", 10, 0).AddComponent<HenHouseOne> ();
		henHouse.hen2 = Coop ("HenHouse2", -10, 0).AddComponent<HenHouseClone> ();
		// z 0 matches the hen row and 20 below the chicken row, so the level models stand where
		// the coops are.
		WireCoop (henHouse, "Hen", ui.henHouseOneUpgrade, ui.DriveHenHouse, spawner, 0);
		ChickenHouseOne chickenHouse = Coop ("ChickenHouse1", 10, 20).AddComponent<ChickenHouseOne> ();
		GameObject chickenHouse2 = Coop ("ChickenHouse2", -10, 20);
		chickenHouse.chicken2 = chickenHouse2.AddComponent<ChickenHouseClone> ();
		chickenHouse2.AddComponent<ChickenCounter> ();
		WireCoop (chickenHouse, "Chicken", ui.chickenHouseOneUpgrade, ui.DriveChickenHouse, spawner, 20);

		ui.staticCar = Place ("ParkedHenTruck", null, 10, 0, -10);
		ui.staticCar2 = Place ("ParkedChickenTruck", null, -10, 0, -10);
		ui.car = Truck ("HenTruck");
		ui.car2 = Truck ("ChickenTruck");
		GameObject park = Place ("CarPark", null, 0, 0, -40, "P2");
		// With the truck's radius of 1.5, the trigger fires when centres are less than 3.5 apart.
		park.AddComponent<Collider> ().radius = 2;
		CarPark carPark = park.AddComponent<CarPark> ();
		carPark.parkPosition = Place ("ParkPosition", park.transform, 0, 0, -42).transform;
		carPark.staticCar = ui.staticCar;
		carPark.carCanvas = ui.carCanvas;
		carPark.uiCanvas = canvas;
		carPark.congText = congText;

		ui.moneyPile = Prefab (new GameObject ("MoneyPile"));
		ui.moneyPile.AddComponent<MoneyPile> ();
		// The tests expect this object at the Money object's position after 12 seconds.
		Place ("Test", null, 0, 10, 0).AddComponent<Test> ();
	}

	/// <summary>Wires HenHouseOne or ChickenHouseOne: both have the same fields and upgrade tiers.</summary>
	static void WireCoop (dynamic coop, string kind, GameObject panel, Action drive, InstantiateAnimals spawner, float z) {
		Transform c = panel.transform.parent;
		coop.insAnimal = spawner;
		coop.warning = Hide (Label (kind + "Warning", c, "The " + kind.ToLower () + " house is full").gameObject);
		coop.driveButton = Hide (Press ("Drive" + kind + "House", c, drive).gameObject);
		coop.capacityText = Label (kind + "Capacity", c, "");
		coop.hensAlready = Label (kind + "s", c, "");
		coop.Houses = Models (kind + "House1Level", 10, z);
		coop.Houses2 = Models (kind + "House2Level", -10, z);
		// Each lambda captures its own tier, so HenUpgrade1000 calls UpgradeCapacity(1000);
		// ToArray creates the buttons now, in the order they print.
		Button[] tiers = new[] { 500, 1000, 2000, 3000 }.Select (tier =>
			Press (kind + "Upgrade" + tier, panel.transform, () => coop.UpgradeCapacity (tier))).ToArray ();
		coop.b1 = tiers [0];
		coop.b2 = tiers [1];
		coop.b3 = tiers [2];
		coop.b4 = tiers [3];
	}

	static GameObject[] Models (string name, float x, float z) {
		// Four hidden root models named name1 to name4, all at one spot, so a script can show one
		// level at a time.
		return Enumerable.Range (1, 4).Select (level => Hide (Place (name + level, null, x, 0, z))).ToArray ();
	}

	/// <summary>
	/// The tag is the name, so each coop is found by its own name.
	/// </summary>
	static GameObject Coop (string tag, float x, float z) {
		GameObject coop = Place (tag, null, x, 0, z, tag);
		coop.AddComponent<Collider> ().radius = 1;
		return coop;
	}

	/// <summary>
	/// Named and tagged alike; the engine walks its agent straight to a destination at 3.5 units
	/// per second, and its collider keeps the default radius 0.5.
	/// </summary>
	static GameObject Animal (string tag) {
		GameObject animal = Prefab (new GameObject (tag));
		animal.tag = tag;
		animal.AddComponent<NavMeshAgent> ();
		animal.AddComponent<Animation> ();
		animal.AddComponent<Collider> ();
		return animal;
	}

	static GameObject Truck (string name) {
		GameObject truck = Prefab (new GameObject (name));
		truck.tag = "Car";
		truck.AddComponent<Rigidbody> ();
		truck.AddComponent<Collider> ().radius = 1.5f;
		return truck;
	}

	/// <summary>A prefab is kept aside: it is not in the scene and gets no calls.</summary>
	static GameObject Prefab (GameObject go) {
		Engine.objects.Remove (go);
		return go;
	}

	/// <summary>
	/// The constructor adds the object to the loaded scene; the parent only decides what is shown,
	/// not where.
	/// </summary>
	static GameObject Place (string name, Transform parent, float x, float y, float z, string tag = "Untagged") {
		GameObject go = new GameObject (name);
		go.tag = tag;
		go.transform.SetParent (parent);
		go.transform.position = new Vector3 (x, y, z);
		return go;
	}

	static GameObject Hide (GameObject go) {
		go.SetActive (false);
		return go;
	}

	/// <summary>A hidden panel on the canvas, with a BackButton.</summary>
	static GameObject Panel (string name, UIScript ui) {
		GameObject panel = Hide (Place (name, ui.transform, 0, 0, 0));
		Press ("BackButton", panel.transform, ui.BackButton);
		return panel;
	}

	static Text Label (string name, Transform parent, string text) {
		Text label = Place (name, parent, 0, 0, 0).AddComponent<Text> ();
		label.text = text;
		return label;
	}

	/// <summary>
	/// Click calls onClick directly; no event system is in between.
	/// </summary>
	static Button Press (string name, Transform parent, Action onClick) {
		Button button = Place (name, parent, 0, 0, 0).AddComponent<Button> ();
		button.onClick = onClick;
		return button;
	}
}
