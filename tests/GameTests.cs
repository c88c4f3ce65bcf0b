using UnityEngine;
using System.Collections.Generic;
using System.IO;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test builds its part of the scene as the example does and runs it on the engine stand-in.
public class GameTests {

	/// <summary>
	/// xUnit makes a new instance per test, so this runs before every one; Clear also sends
	/// OnDisable to the started scripts and sets Time.time back to 0.
	/// </summary>
	public GameTests() {
		Engine.Clear();
		ObjectPoolManager.Instance.objectsPool.Clear();
	}

	[Fact]
	public void AdsDownloadTheImageOfAGoodAnswerAndNothingOfAFailure() {
		string dir = Directory.CreateTempSubdirectory().FullName;
		File.WriteAllBytes(dir + "/ad.png", new byte[] { 1 });
		File.WriteAllText(dir + "/get.ad", "{\"image1\": \"file://" + dir + "/ad.png\"}");
		AdvertManager ads = Scene.Make<AdvertManager>("Ads");
		ads.url = "file://" + dir + "/get.ad";
		// Reading a file that does not exist throws, so WWW sets error; the small list is expected
		// to stay empty.
		ads.urlSmall = "file://" + dir + "/missing.ad";
		Engine.Run(1);
		Assert.Equal(3, AdvertManager.myAddList.Count);
		Assert.Equal(new byte[] { 1 }, ((Texture2D)AdvertManager.myAddList[0]).bytes);
		Assert.Empty(AdvertManager.myAddListSmall);
	}

	[Fact]
	public void BannersKeepTheirTextureUntilAnAdHasLoaded() {
		Texture ad = new Texture();
		// Both lists are static and survive other tests, so they are set here directly.
		AdvertManager.myAddList = new List<Texture>();
		AdvertManager.myAddListSmall = new List<Texture> { ad };
		AdvertBannerBig big = Scene.Make<AdvertBannerBig>("Big");
		big.gameObject.AddComponent<Renderer>();
		big.myTexture = new Texture();
		AdvertBannerSmall small = Scene.Make<AdvertBannerSmall>("Small");
		small.gameObject.AddComponent<Renderer>();
		small.myTexture = new Texture();
		// Even with an ad in its list, the small banner is expected to show its own texture after
		// a step; only ProjectAd swaps it.
		Engine.Step();
		Assert.Same(small.myTexture, small.renderer.material.mainTexture);
		big.ProjectAd();
		small.ProjectAd();
		Assert.Same(big.myTexture, big.renderer.material.mainTexture);
		Assert.Same(ad, small.renderer.material.mainTexture);
		AdvertManager.myAddList.Add(ad);
		big.ProjectAd();
		Assert.Same(ad, big.renderer.material.mainTexture);
	}

	[Fact]
	public void PlatformsFollowTheCar() {
		PlatformManager manager = Scene.Platforms();
		Collider car = Scene.Car();
		// The first step places the next platform at LaunchPoint.
		Engine.Step();
		Assert.Equal(manager.LaunchPoint.position, GameDriver.nextPlatform.position);
		List<Transform> passed = new List<Transform>();
		for (int i = 0; i < 4; i++) {
			passed.Add(GameDriver.presentPlatform);
			// Each new platform is expected where the reached trigger was; the launch platform at
			// (0, 0, 20) has its trigger at (0, 0, 120).
			Vector3 end = Scene.Drive(car).position;
			Assert.Equal(end, GameDriver.nextPlatform.position);
			Assert.StartsWith("connectingPointBegin", GameDriver.nextPlatform.name);
			Assert.True(GameDriver.nextPlatform.gameObject.activeSelf);
		}
		// The first two platforms left behind are the bus stop and the launch copy, and both are
		// expected at the same place.
		Assert.Equal(new[] { "bus_stop", "Start Platform(Clone)" }, new[] { passed[0].name, passed[1].name });
		Assert.Equal(new Vector3(0, -400, -400), passed[0].position);
		Assert.Equal(new Vector3(0, -400, -400), passed[1].position);
		Assert.False(passed[2].gameObject.activeSelf);
		Assert.True(passed[3].gameObject.activeSelf);
	}

	[Fact]
	public void PoolsKeepTheFirstUnderANameAndHandReleasedCopiesOutAgain() {
		// Collider is no script, so this pool only tests naming and reuse; names come from the
		// pool's copy count, giving _0 and then _1.
		Scene.Pool<Collider>("Big_Rock");
		// A second pool under a name already taken is expected to be ignored, so the copies below
		// still come from the first.
		ObjectPoolManager.Instance.CreatePool("Big_Rock", new ObjectPool(new GameObject("Other")));
		GameObject first = ObjectPoolManager.Instance.Spawn("Big_Rock", Vector3.zero);
		GameObject second = ObjectPoolManager.Instance.Spawn("Big_Rock", new Vector3(1, 2, 3));
		Assert.Equal(new[] { "Big_Rock_0", "Big_Rock_1" }, new[] { first.name, second.name });
		Assert.Equal(new Vector3(1, 2, 3), second.transform.position);
		Assert.True(first.activeSelf);
		// A released copy is inactive, and Spawn takes the first inactive copy, so the same object
		// comes back.
		ObjectPoolManager.Instance.Destroy("Big_Rock", first);
		Assert.Same(first, ObjectPoolManager.Instance.Spawn("Big_Rock", Vector3.zero));
		ObjectPoolManager.Instance.Reset();
		Assert.False(first.activeSelf || second.activeSelf);
	}

	[Fact]
	public void BoostGoesBackToItsPoolWhenThePlayerTakesIt() {
		Collider car = Scene.Car();
		Scene.Pool<BoostBehaviour>("Boost");
		GameObject boost = ObjectPoolManager.Instance.Spawn("Boost", Vector3.zero);
		Engine.Step();
		// Records.lightning is never reset, so the count is read first and only the increase is
		// checked.
		int lightning = Records.lightning;
		// The rock has no Player tag, so touching it must leave the boost where it is.
		Scene.Contact(new GameObject("Rock").AddComponent<Collider>(), boost.GetComponent<Collider>());
		Assert.True(boost.activeSelf);
		Scene.Contact(car, boost.GetComponent<Collider>());
		Assert.False(boost.activeSelf);
		Assert.Equal(lightning + 1, Records.lightning);
		Assert.Same(boost, ObjectPoolManager.Instance.Spawn("Boost", Vector3.zero));
	}

	[Fact]
	public void BurstGoesBackToItsPoolThreeSecondsAfterEachSpawn() {
		Scene.Pool<BurstDecay>("Burst");
		GameObject burst = ObjectPoolManager.Instance.Spawn("Burst", Vector3.zero);
		// 30 steps of 0.1 s keep it active; two more release it; after a fresh Spawn another 10
		// steps do not, so the three seconds count from each spawn.
		Engine.Run(3);
		Assert.True(burst.activeSelf);
		Engine.Run(0.2f);
		Assert.False(burst.activeSelf);
		Assert.Same(burst, ObjectPoolManager.Instance.Spawn("Burst", Vector3.zero));
		Engine.Run(1);
		Assert.True(burst.activeSelf);
	}

	[Fact]
	public void ACarIsBoughtOnceAtItsLabelsPriceWhenTheMoneyCoversIt() {
		CarSelectionScript shop = Scene.Make<CarSelectionScript>("Shop");
		shop.money = 1000;
		// 1000 minus 400 leaves 600; the second click changes nothing since the car is bought, and
		// 700 is more than 600, so BADOO is refused.
		CarPurchase taksi = Scene.Button(shop, CarPurchase.category.TAKSI, "400");
		CarPurchase badoo = Scene.Button(shop, CarPurchase.category.BADOO, "700");
		Engine.Step();
		taksi.gameObject.SendMessage("OnClick");
		taksi.gameObject.SendMessage("OnClick");
		badoo.gameObject.SendMessage("OnClick");
		Assert.Equal(600, shop.money);
		Assert.True(shop.bought[2]);
		Assert.False(shop.bought[14]);
	}

	[Fact]
	public void LoadingLabelShowsTheCurrentFrame() {
		UILabel label = Scene.Loading();
		// 13 steps of 0.1 s.
		Engine.Run(1.3f);
		Assert.Equal("Loading......", label.text);
	}

	[Fact]
	public void SamplesMoveAndRotateThereAndBack() {
		Transform move = Scene.Make<MoveSample>("Move").transform;
		Transform rotate = Scene.Make<RotateSample>("Rotate").transform;
		// Time.time starts at 0, so the checks fall at 1.2 s, 1.7 s and 2.3 s of frame time, the
		// last after the move has turned back.
		Engine.Run(1.2f);
		Assert.Equal(2, move.position.x, 1);
		Engine.Run(0.5f);
		// A quarter turn about x.
		Assert.Equal(0.707, rotate.rotation.x, 3);
		Assert.Equal(0.707, rotate.rotation.w, 3);
		Engine.Run(0.6f);
		Assert.Equal(0, move.position.x, 1);
	}

	[Fact]
	public void SampleInfoShowsItsTextAndItsButtonOpensTheAddress() {
		Scene.Make<SampleInfo>("Info");
		// openedURL is static, so it is cleared before the first frame's OnGUI.
		Application.openedURL = null;
		Engine.Step();
		Assert.Contains("iTween works with C#, JavaScript and Boo. For full documentation and examples visit:", GUILayout.text);
		Assert.Null(Application.openedURL);
		// The button answers in the next frame's OnGUI and clears clicked, so the address opens
		// once.
		GUILayout.clicked = "http://itween.pixelplacement.com";
		Engine.Step();
		Assert.Equal("http://itween.pixelplacement.com", Application.openedURL);
	}
}
