// The host's scenes, built in code as the editor would have laid them out (no scene files, no art): the
// objects under the names that the scripts look up, and the scripts' public fields wired.
using UnityEngine;

public static class Scenes
{
	/// <summary>
	/// Level 0 is the menu and 1 the selection; any other number, negative ones included, builds
	/// the driving level.
	/// </summary>
	public static void Build(int level)
	{
		if (level == 0)
			MainMenu();
		else if (level == 1)
			Selection();
		else
			Level();
	}

	/// <summary>
	/// The parent is set before the position, so x, y and z are relative to the parent when one is
	/// given and are world coordinates when none is.
	/// </summary>
	static GameObject Make(string name, float x = 0, float y = 0, float z = 0, GameObject parent = null)
	{
		GameObject go = new GameObject(name);
		go.transform.parent = parent == null ? null : parent.transform;
		go.transform.localPosition = new Vector3(x, y, z);
		return go;
	}

	/// <summary>
	/// The collider is a cube of edge size centred on the object, so a size of 100 at x=600 covers
	/// x from 550 to 650.
	/// </summary>
	static GameObject Box(string name, float x, float y, float z, float size)
	{
		GameObject go = Make(name, x, y, z);
		go.AddComponent<BoxCollider>().size = new Vector3(size, size, size);
		return go;
	}

	static void MainMenu()
	{
		// Most of these objects have no component; they exist so that lookups by name find them.
		MainMenuScript menu = Make("MainMenu").AddComponent<MainMenuScript>();
		Make("ModeSelect", -8);
		Make("ExitDialog");
		Make("NewUpdate");
		menu.ratingDialog = Make("RatingDialog", -6, -0.37f);
		menu.ratingDialog.AddComponent<Rating>();
		Make("Rate", 0, 0, 0, menu.ratingDialog);
		menu.helpScreen = Make("HelpScreen");
		Make("SoomlaFoo").AddComponent<SoomlaFoo>().purchaseIDs = new[] { "com.example.uphillbus.removeads", "com.example.uphillbus.donate" };
		// The walker's destination is 10 units along x from the origin, with a time of 5.
		MovePopulation walker = Make("Walker").AddComponent<MovePopulation>();
		walker.destPoint = Make("WalkerDestination", 10);
		walker.time = 5;
	}

	static void Selection()
	{
		SelectionScript selection = Make("Selection").AddComponent<SelectionScript>();
		selection.progressDialog = Make("ProgressDialog");
		// ProgressDialog starts inactive, so from the console only Named-based commands such as
		// show and move reach it.
		selection.progressDialog.SetActive(false);
		selection.collection = Make("SpriteCollection").AddComponent<tk2dSpriteCollectionData>();
		selection.collection.spriteNames = new[] { "Track", "Lock" };
		// Track1 to Track10 are spaced 2 units apart along x, so Track3 sits at x=6.
		for (int i = 1; i <= 10; i++)
			Make("Track" + i, 2 * i);
	}

	static void Level()
	{
		Controlls controlls = Make("Controlls").AddComponent<Controlls>();
		// The order of cameraArray is fixed here: index 0 is Main_Camera at (0,5,-10), and index 1
		// is InsideCamera at (0,1,0).
		controlls.cameraArray = new[] { Make("Main_Camera", 0, 5, -10), Make("InsideCamera", 0, 1, 0) };
		foreach (GameObject cam in controlls.cameraArray)
			cam.AddComponent<Camera>();
		// hcamera also gets a Camera but is not placed in cameraArray.
		Make("hcamera", 0, 0, -10).AddComponent<Camera>();
		controlls.Complete = Make("Complete");
		controlls.dashBoard = Make("DashBoard");
		foreach (string name in new[] { "HelpDialog1", "SpeedText", "CamDestinantion", "FuelGuage", "Pin", "ResettingObject", "Luguage" })
			Make(name);
		GameObject dialog = Make("DialogBox");
		foreach (string name in new[] { "GameOverText", "ResumeBtn", "WinText", "PauseText", "NextButton" })
			Make(name, 0, 0, 0, dialog);
		foreach (string name in new[] { "HelpScreen", "Loaded", "Donate" })
			Make(name, -8, 0, 6);
		// Find succeeds here because Donate has just been made and is active.
		GameObject.Find("Donate").AddComponent<DonateDialogue>();
		foreach (string name in new[] { "FuelSound", "GameOverSound", "WinSound", "BoxSound" })
			Make(name).AddComponent<AudioSource>().clip = new AudioClip { name = name };
		for (int i = 1; i <= 10; i++)
		{
			Make("Level" + i);
			Make("LevelPre" + i, -8, 0, 6);
		}
		for (int i = 1; i <= 6; i++)
			Make("transform" + i, 0, 0, 10 * i);
		for (int i = 1; i <= 5; i++)
			Make("BustedX" + i);
		// The task's places, away from the pedals: no touch reaches negative x.
		controlls.Collider1 = Box("Collider1", -100, 0, 0, 20);
		controlls.Collider2 = Box("Collider2", -200, 0, 0, 20);
		controlls.Collider3 = Box("Collider3", -300, 0, 0, 20);
		controlls.Collider4 = Box("Collider4", -400, 0, 0, 20);
		controlls.Collider5 = Box("Collider5", -500, 0, 0, 20);
		// CurrentLevel sits 100 units past Collider5 with the same box of edge 20.
		Box("CurrentLevel", -600, 0, 0, 20);
		Make("line", -600, 0, 20);
		// The boys stand just before CurrentLevel: boy1 at x=-595, boy2 at -600 and boy3 at -605.
		for (int i = 1; i <= 3; i++)
			Make("boy" + i, -590 - 5 * i, 0, 0).AddComponent<Animation>();
		// The pedals, seen by hcamera: screen pixels are world units.
		Box("Gas", 600, 100, 0, 100);
		Box("Break", 450, 100, 0, 100);
		// Gear_Base sits one unit behind Gearlevel along z at the same x and y.
		Box("Gearlevel", 100, 150, 0, 80).AddComponent<Animation>();
		Make("Gear_Base", 100, 150, 1);
		GameObject player = Make("Player");
		player.AddComponent<Rigidbody>().mass = 1000;
		CarController car = player.AddComponent<CarController>();
		car.wheels = new Transform[4];
		car.tyre = new Transform[4];
		car.frdisks = new Transform[2];
		string[] corners = { "FL", "FR", "RL", "RR" };
		for (int i = 0; i < 4; i++)
		{
			// Even indexes are on the left (x=-0.8) and the first two are at the front (z=1.5), so
			// FL is at (-0.8,0.3,1.5) and RR at (0.8,0.3,-1.5), relative to Player.
			float x = i % 2 == 0 ? -0.8f : 0.8f, z = i < 2 ? 1.5f : -1.5f;
			GameObject wheel = Make("Wheel" + corners[i], x, 0.3f, z, player);
			wheel.AddComponent<WheelCollider>();
			car.wheels[i] = wheel.transform;
			car.tyre[i] = Make("Tyre" + corners[i], 0, 0, 0, wheel).transform;
			// Only the front wheels, indexes 0 and 1, get a disk, which fills both slots of
			// frdisks.
			if (i < 2)
				car.frdisks[i] = Make("Disk" + corners[i], 0, 0, 0, wheel).transform;
		}
		car.lights = Make("Lights", 0, 0, -2, player);
		// The lights start inactive.
		car.lights.SetActive(false);
		// carCollider is the Player object itself.
		controlls.carCollider = player;
		GameObject map = Make("Map");
		map.AddComponent<LevelPins>();
		foreach (string name in new[] { "BankPin", "MallPin", "ParkPin", "PoliceStationPin" })
			Make(name, 0, 0, 0, map);
	}
}
