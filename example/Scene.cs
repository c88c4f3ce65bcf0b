// The example program: it does the Unity player's part. It builds the scene as the editor would hold
// it, runs its frames on the engine stand-in, delivers what input and physics would (clicks,
// trigger contacts) and prints what the scripts did.
//   dotnet run -- [big ad address] [small ad address]   (both default to the ad server stand-in)
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// Builds the objects the scripts expect, wires them as the editor would and drives them through
/// Engine; the tests reuse its public helpers.
/// </summary>
public static class Scene {

	/// <summary>
	/// The new GameObject adds itself to Engine.scene and is active, so the component gets Awake,
	/// OnEnable and Start in the next Engine.Step.
	/// </summary>
	public static T Make<T>(string name) where T : Component, new() {
		return new GameObject(name).AddComponent<T>();
	}

	static GameObject Child(GameObject parent, string name) {
		GameObject child = new GameObject(name);
		child.transform.parent = parent.transform;
		return child;
	}

	// A prefab: an inactive object, with a Collider, whose copies are what run.
	static GameObject Prefab<T>(string name) where T : Component, new() {
		GameObject prefab = Make<T>(name).gameObject;
		prefab.AddComponent<Collider>();
		// Inactive, it is skipped by the frame loop; a copy's cloned components are not in
		// Engine.started, so they start in the step after Spawn.
		prefab.SetActive(false);
		return prefab;
	}

	// A platform prefab, with the trigger at its end 100 ahead.
	static Transform Platform(string name) {
		GameObject platform = Prefab<Platform>(name);
		// Drive finds the trigger by this name and GameDriver reacts to it; since a child's
		// position adds its parent's, a platform at (0, 0, 20) has its trigger at (0, 0, 120).
		Child(platform, "connectingPointEnd").AddComponent<Collider>().transform.localPosition = new Vector3(0, 0, 100);
		return platform.transform;
	}

	public static PlatformManager Platforms() {
		PlatformManager manager = Make<PlatformManager>("PlatformManager");
		string[] suffixes = { "", " 1", " 2", " 3", " 4", " 5", " 6", " 7", " 12" };
		manager.platformPrefabs = suffixes.Select(s => Platform("connectingPointBegin" + s)).ToArray();
		manager.launchPlatform = Platform("Start Platform");
		manager.landingPlatform = new GameObject("bus_stop").transform;
		manager.LaunchPoint = new GameObject("LaunchPoint").transform;
		manager.LaunchPoint.position = new Vector3(0, 0, 20);
		return manager;
	}

	public static Collider Car() {
		// The Player tag sets the car apart: in the boost test an untagged collider leaves the
		// boost alone.
		GameObject car = new GameObject("Car") { tag = "Player" };
		car.AddComponent<GameDriver>();
		return car.AddComponent<Collider>();
	}

	// Physics' part: both sides of a trigger contact hear of it.
	public static void Contact(Collider a, Collider b) {
		// SendMessage reaches every component of each object, private methods included, and the
		// car hears first.
		a.gameObject.SendMessage("OnTriggerEnter", b);
		b.gameObject.SendMessage("OnTriggerEnter", a);
	}

	// The car reaches the end trigger of the next platform.
	public static Transform Drive(Collider car) {
		// nextPlatform is set only once the scene has been stepped; while it is null this line
		// throws.
		Transform end = GameDriver.nextPlatform.FindChild("connectingPointEnd");
		// The car is moved before the contact so that whatever answers sees it at the trigger.
		car.transform.position = end.position;
		Contact(car, end.GetComponent<Collider>());
		return end;
	}

	public static void Pool<T>(string name) where T : Component, new() {
		// Copies start inactive like the prefab until Spawn activates them, and are named after
		// the pool with _0, _1 and so on.
		ObjectPoolManager.Instance.CreatePool(name, new ObjectPool(Prefab<T>(name)));
	}

	public static CarPurchase Button(CarSelectionScript shop, CarPurchase.category car, string price) {
		CarPurchase button = Make<CarPurchase>(car.ToString());
		button.choice = car;
		button.CarSelectionObject = shop.gameObject;
		// The price sits on a child label named price, which Main reads back with FindChild.
		Child(button.gameObject, "price").AddComponent<UILabel>().text = price;
		return button;
	}

	public static UILabel Loading() {
		UILabel label = Make<UILabel>("Loading label");
		label.gameObject.AddComponent<AnimatedImages>().loadLabel = label;
		return label;
	}

	static string Show(Transform t) {
		return t.name + " at " + t.position + (t.gameObject.activeSelf ? "" : " (inactive)");
	}

	static void Print(string line) {
		System.Console.WriteLine(line);
	}

	public static void Main(string[] args) {
		AdvertManager ads = Make<AdvertManager>("AdvertManager");
		// Set before the first Engine.Run, since the ad lists fill while the scene is stepped.
		ads.url = args.Length > 0 ? args[0] : "http://127.0.0.1:8000/get.ad";
		ads.urlSmall = args.Length > 1 ? args[1] : "http://127.0.0.1:8000/get.ad";
		AdvertBannerBig big = Make<AdvertBannerBig>("Big banner");
		big.gameObject.AddComponent<Renderer>();
		big.myTexture = new Texture { name = "big default texture" };
		AdvertBannerSmall small = Make<AdvertBannerSmall>("Small banner");
		small.gameObject.AddComponent<Renderer>();
		small.myTexture = new Texture { name = "small default texture" };
		UILabel label = Loading();
		Platforms();
		Collider car = Car();
		Pool<BoostBehaviour>("Boost");
		Pool<BurstDecay>("Burst");
		CarSelectionScript shop = Make<CarSelectionScript>("CarSelection");
		shop.money = 1000;
		CarPurchase[] buttons = { Button(shop, CarPurchase.category.TAKSI, "400"), Button(shop, CarPurchase.category.JIP, "5000") };
		Transform move = Make<MoveSample>("MoveSample").transform;
		Transform rotate = Make<RotateSample>("RotateSample").transform;
		Make<SampleInfo>("SampleInfo");

		// Round(1 / 0.1) gives ten steps, and every script built above starts in the first.
		Engine.Run(1);
		Print("ads loaded: big " + AdvertManager.myAddList.Count + ", small " + AdvertManager.myAddListSmall.Count);
		big.ProjectAd();
		small.ProjectAd();
		Print("big banner shows " + big.renderer.material.mainTexture.name + ", small banner shows " + small.renderer.material.mainTexture.name);

		Print("launch platform " + Show(GameDriver.nextPlatform));
		List<Transform> passed = new List<Transform>();
		// presentPlatform is taken before each Drive, which moves it on; Show marks the platforms
		// behind that became inactive.
		for (int i = 1; i <= 5; i++) {
			passed.Add(GameDriver.presentPlatform);
			Print("platform step " + i + ": trigger " + Drive(car).position + "; present " + Show(GameDriver.presentPlatform) + "; next " + Show(GameDriver.nextPlatform));
			Print("  behind: " + string.Join("; ", passed.Select(Show)));
		}

		// The step lets the fresh copy's scripts start before the contact, as in the boost test.
		GameObject boost = ObjectPoolManager.Instance.Spawn("Boost", car.transform.position);
		Engine.Step();
		Print("boost " + Show(boost.transform) + ", lightning " + Records.lightning);
		Contact(car, boost.GetComponent<Collider>());
		Print("car touched the boost: " + Show(boost.transform) + ", lightning " + Records.lightning);

		GameObject burst = ObjectPoolManager.Instance.Spawn("Burst", car.transform.position);
		// 35 steps; the burst test expects it still active after 3 s and inactive after 3.2 s.
		Engine.Run(3.5f);
		Print("burst after 3.5 s: " + Show(burst.transform));

		// From 1000, the TAKSI at 400 leaves 600 and the JIP at 5000 is refused, since
		// changeToBought buys only when the money covers the price.
		foreach (CarPurchase button in buttons) {
			button.gameObject.SendMessage("OnClick");
			Print("clicked " + button.name + " for " + button.transform.FindChild("price").GetComponent<UILabel>().text + ": money " + shop.money);
		}
		// Range(1, 14) gives cars 1 to 14, leaving out the unused index 0.
		Print("cars bought: " + string.Join(", ", Enumerable.Range(1, 14).Where(c => shop.bought[c])));

		// Button answers true for this label in the next frame's OnGUI and clears clicked, so the
		// address opens once.
		GUILayout.clicked = "http://itween.pixelplacement.com";
		Engine.Step();
		// Step clears GUILayout.text before OnGUI, so only the last frame's text is printed.
		Print("GUI: " + string.Join(" | ", GUILayout.text));
		Print("loading label: " + label.text);
		Print("MoveSample at " + move.position + ", RotateSample rotation " + rotate.rotation);
	}
}
