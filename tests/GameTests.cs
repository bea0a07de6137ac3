// Drives the game through the host example, as a player would: scenes, clicks, frames and drive.
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Engine, PlayerPrefs and the console are static, so tests run one at a time; state left by the
/// last run is still there for asserts that read PlayerPrefs or positions after Play returns.
/// </summary>
public class GameTests {
	/// <summary>
	/// Both coops at capacity 100 and level 1 with the chicken farm unlocked, so either kind can be
	/// spawned at once.
	/// </summary>
	const string Farm = "HenOneCapacity=100\nHenOneUpgraded=1\nChickenOneCapacity=100\nChickenOneUpgraded=1\nChickenActivated=1\n";
	/// <summary>
	/// "wait 3" runs 151 frames, enough for the splash to open the menu; Play loads the farm and
	/// "wait 0.1" lets its scripts start.
	/// </summary>
	static readonly string[] ToGame = { "wait 3", "click Play", "wait 0.1" };

	/// <summary>Runs the host on a fresh save; item i is what command i printed, item 0 the first screen.</summary>
	static string[] Play(string save, params string[] commands) {
		// The save goes to a real temporary file so Run reads it through PlayerPrefs.Open; the
		// values read stay in memory after the file is deleted.
		string path = Path.GetTempFileName();
		File.WriteAllText(path, save);
		TextWriter console = Console.Out;
		StringWriter output = new StringWriter();
		// Restored in finally so a failing game does not leave the console captured for later
		// tests.
		Console.SetOut(output);
		try {
			Program.Run(new StringReader(string.Join("\n", commands)), path);
		} finally {
			Console.SetOut(console);
			File.Delete(path);
		}
		// The lookbehind splits after each objects line and keeps it, so text printed during a
		// command, such as "Ad shown", lands in that command's screen; the empty chunk after the
		// last screen is dropped.
		return Regex.Split(output.ToString(), "(?<=\nobjects: [^\n]*\n)").Where(screen => screen != "").ToArray();
	}

	/// <summary>As Play, from the farm scene once it has started.</summary>
	static string[] InGame(string save, params string[] commands) {
		// Play gives 1 + 3 + n screens; skipping three leaves item 0 as the started farm and item
		// i as what command i printed.
		return Play(save, ToGame.Concat(commands).ToArray()).Skip(ToGame.Length).ToArray();
	}

	/// <summary>
	/// Whole-line match, so "Hens: 10" does not match "Hens: 100".
	/// </summary>
	static bool Has(string screen, string line) {
		return screen.Split('\n').Contains(line);
	}

	static string[] Objects(string screen) {
		// Nine characters is the "objects: " prefix; an empty list yields one empty string.
		return screen.Split('\n').First(l => l.StartsWith("objects: ")).Substring(9).Split(", ");
	}

	static Vector3 Position(string tag) {
		// Reads the scene left loaded after Run returns; it throws when no active object has the
		// tag.
		return GameObject.FindGameObjectWithTag(tag).transform.position;
	}

	[Fact]
	public void SplashKeepsTheScreenAwakeAndOpensTheMenuAfterThreeSeconds() {
		// "wait 2.9" plus Run's frame makes 146 frames (2.92 s), still the splash; the next
		// command adds 6, making 152 frames (3.04 s).
		string[] screens = Play("", "wait 2.9", "wait 0.1");
		Assert.Contains("== Splash\n", screens[1]);
		Assert.Equal(SleepTimeout.NeverSleep, Screen.sleepTimeout);
		Assert.Contains("== MainMenu\n", screens[2]);
	}

	[Fact]
	public void MainMenuShowsTheSavedTotals() {
		// Screen 1 is printed right after the menu loads, before its Start, so its labels are
		// still empty; "wait 0" costs only Run's single frame, after which screen 2 shows them.
		string menu = Play("HenOneCounter=7\nChickenOneCounter=3\nTotalScore=1234\n", "wait 3", "wait 0")[2];
		Assert.True(Has(menu, "Eggs: 7") && Has(menu, "Chickens: 3") && Has(menu, "TotalScore: 1234"), menu);
	}

	[Fact]
	public void PlayOpensTheFarmAndBackToMainMenuShowsAnAdAndReturns() {
		// Screen 2 is printed right after the load caused by Play, before any farm frame, so the
		// Loading label is still up.
		string[] screens = Play(Farm, "wait 3", "click Play", "wait 0.1", "click PauseGame", "click BackToMainMenu");
		Assert.Contains("== Game\n", screens[2]);
		Assert.True(Has(screens[2], "Loading: Loading..."));
		Assert.False(Has(screens[3], "Loading: Loading..."));
		Assert.Contains("Ad shown\n", screens[5]);
		Assert.Contains("== MainMenu\n", screens[5]);
	}

	[Fact]
	public void RateUsAndMoreOpenTheStoreAndExitQuits() {
		// Exit sets quit, so "click Play" is never read and only five screens print.
		string[] screens = Play("", "wait 3", "click RateUs", "click More", "click Exit", "click Play");
		Assert.Contains("Open URL: https://play.google.com/store/apps/details?id=com.example.eggfarm\n", screens[2]);
		Assert.Contains("Open URL: https://play.google.com/store/apps/developer?id=Sample+Studio\n", screens[3]);
		Assert.Contains("Quit\n", screens[4]);
		Assert.Equal(5, screens.Length);
	}

	[Fact]
	public void SpawningAnAnimalAddsCoins() {
		string[] screens = InGame(Farm, "click InstantiateHen", "click InstantiateChicken");
		// Instantiate makes the clone live at once, so it shows on the same screen as the coins.
		Assert.True(Has(screens[1], "TotalScore: 10") && Objects(screens[1]).Contains("Hen(Clone)"), screens[1]);
		Assert.True(Has(screens[2], "TotalScore: 20") && Objects(screens[2]).Contains("Chicken(Clone)"), screens[2]);
		// A coop at level 0 pays nothing, whatever the other kind paid before it.
		screens = InGame(Farm + "HenOneUpgraded=0\nChickenOneUpgraded=2\n", "click InstantiateChicken", "click InstantiateHen");
		Assert.True(Has(screens[2], "TotalScore: 20"), screens[2]);
		screens = InGame(Farm + "HenOneUpgraded=2\nChickenOneUpgraded=0\n", "click InstantiateHen", "click InstantiateChicken");
		Assert.True(Has(screens[2], "TotalScore: 20"), screens[2]);
	}

	[Fact]
	public void AnimalsRunToTheirCoopsAndFillThem() {
		// Each spawn and wait takes counters from 98 to 99, then to 100, where both warnings and
		// drive buttons are expected.
		string[] screens = InGame(Farm + "HenOneCounter=98\nChickenOneCounter=98\n",
			"click InstantiateHen", "click InstantiateChicken", "wait 5", "click InstantiateHen", "click InstantiateChicken", "wait 5");
		Assert.True(Has(screens[3], "Hens: 99") && Has(screens[3], "Chickens: 99") && Has(screens[3], "HenCapacity: 100"), screens[3]);
		Assert.DoesNotContain("Warning", screens[3]);
		string full = screens[6];
		Assert.True(Has(full, "Hens: 100") && Has(full, "Chickens: 100") && Has(full, "HenWarning: The hen house is full")
			&& Has(full, "ChickenWarning: The chicken house is full"), full);
		Assert.Contains("DriveHenHouse, DriveChickenHouse", full);
		Assert.DoesNotContain("(Clone)", full);
	}

	[Fact]
	public void CoopUpgradeRaisesCapacityAndTakesItsPrice() {
		// A price of 5000 is refused with exactly 5000 and taken with 5001, leaving 1.
		string[] refused = InGame(Farm + "TotalScore=5000\n", "click ShowHenHouseOneUpgrade", "click HenUpgrade500");
		Assert.True(Has(refused[2], "InsufficientCash: Not enough coins") && Has(refused[2], "HenCapacity: 100") && Has(refused[2], "TotalScore: 5000"), refused[2]);
		string[] bought = InGame(Farm + "TotalScore=5001\n", "click ShowHenHouseOneUpgrade", "click HenUpgrade500");
		Assert.True(Has(bought[2], "HenCapacity: 600") && Has(bought[2], "TotalScore: 1"), bought[2]);
		Assert.Equal(2, PlayerPrefs.GetInt("HenOneUpgraded"));
		Assert.Contains("HenUpgrade500 (locked), HenUpgrade1000, ", bought[2]);
		Assert.Contains("HenHouse1Level2", Objects(bought[2]));
		Assert.Contains("HenHouse2Level2", Objects(bought[2]));
		Assert.DoesNotContain("HenHouse1Level1", Objects(bought[2]));
	}

	[Fact]
	public void BuyingTheChickenFarmUnlocksItForGood() {
		// No Farm save, so the chicken farm starts locked; refused[4] is after the panel is
		// closed, with the lock still covering the spawn button.
		string[] refused = InGame("TotalScore=100000\n", "click FeatureLocked", "click BuyChickenFarm", "click BackButton", "click InstantiateChicken");
		Assert.True(Has(refused[2], "InsufficientCash: Not enough coins") && Has(refused[2], "TotalScore: 100000"), refused[2]);
		Assert.Contains("InstantiateChicken is covered by the chicken lock", refused[4]);
		// Screen 6 is the farm rebuilt via the menu, showing that the purchase survived a scene
		// load.
		string[] bought = InGame("TotalScore=100001\n", "click FeatureLocked", "click BuyChickenFarm", "click PauseGame", "click BackToMainMenu", "click Play", "wait 0.1");
		Assert.True(Has(bought[2], "TotalScore: 1"), bought[2]);
		Assert.DoesNotContain("FeatureLocked", bought[2]);
		Assert.Contains("== Game\n", bought[6]);
		Assert.DoesNotContain("FeatureLocked", bought[6]);
	}

	[Fact]
	public void PanelsOpenAndClose() {
		// The button line when no panel is open; BackButtons of hidden panels do not appear.
		const string production = "buttons: InstantiateHen, InstantiateChicken, ShowHenHouseOneUpgrade, ShowChickenHouseOneUpgrade, PauseGame, FeatureLocked";
		string[] screens = InGame("", "click ShowHenHouseOneUpgrade", "click BackButton", "click FeatureLocked", "click BackButton", "click PauseGame", "click ResumeGame");
		Assert.True(Has(screens[1], "buttons: BackButton, HenUpgrade500, HenUpgrade1000, HenUpgrade2000, HenUpgrade3000"), screens[1]);
		Assert.True(Has(screens[3], "buttons: BackButton, BuyChickenFarm"), screens[3]);
		Assert.True(Has(screens[5], "buttons: BackButton, ResumeGame, BackToMainMenu"), screens[5]);
		// The first screen and the screens after each close.
		foreach (int back in new[] { 0, 2, 4, 6 }) {
			Assert.True(Has(screens[back], production), screens[back]);
		}
		string chicken = InGame(Farm, "click ShowChickenHouseOneUpgrade")[1];
		Assert.True(Has(chicken, "buttons: BackButton, ChickenUpgrade500, ChickenUpgrade1000, ChickenUpgrade2000, ChickenUpgrade3000"), chicken);
	}

	[Fact]
	public void DrivingAFullCoopsTruckToTheParkSellsTheEggs() {
		Vector3 camera = new Vector3(0, 30, -30);
		// Counter 100 fills the hen coop; commands map to screens 1 to 5, and at level 1 the sale
		// adds 1000 to 50.
		string[] screens = InGame(Farm + "HenOneCounter=100\nTotalScore=50\n", "click DriveHenHouse", "drive", "click SaleTheEggs", "wait 1", "wait 2");
		Assert.Equal(0, PlayerPrefs.GetInt("HenOneCounter"));
		string[] driving = Objects(screens[1]);
		Assert.True(driving.Contains("Arrow x2") && driving.Contains("HenTruck(Clone)") && !driving.Contains("ParkedHenTruck"), screens[1]);
		// While driving, no button is shown at all.
		Assert.True(Has(screens[1], "buttons: "), screens[1]);
		Assert.True(Has(screens[2], "buttons: BackButton, SaleTheEggs") && !Objects(screens[2]).Contains("Arrow x2"), screens[2]);
		Assert.True(Has(screens[4], "Congratulations: Congratulations!") && Has(screens[4], "TotalScore: 50"), screens[4]);
		string home = screens[5];
		Assert.True(Has(home, "TotalScore: 1050") && Has(home, "Hens: 0") && !home.Contains("Congratulations"), home);
		Assert.True(Objects(home).Contains("ParkedHenTruck") && !Objects(home).Contains("HenTruck(Clone)"), home);
		Assert.Equal(camera, Position("MainCamera"));
	}

	[Fact]
	public void TestObjectFollowsTheCoin() {
		// 12 seconds is 600 frames plus Run's one.
		InGame("", "wait 12");
		Assert.Equal(Position("Money"), Engine.objects.First(o => o.name == "Test").transform.position);
	}

	[Theory]
	[InlineData("Hen", 1000, 15000)]
	[InlineData("Hen", 2000, 30000)]
	[InlineData("Hen", 3000, 50000)]
	[InlineData("Chicken", 500, 60000)]
	[InlineData("Chicken", 1000, 80000)]
	[InlineData("Chicken", 2000, 100000)]
	[InlineData("Chicken", 3000, 150000)]
	public void EachTierNeedsMoreThanItsPriceAndLocksItsButtons(string kind, int tier, int price) {
		int[] tiers = { 500, 1000, 2000, 3000 };
		// At level 1 the Farm save allows any tier; a price is refused when held exactly and taken
		// with one more coin.
		string show = "click Show" + kind + "HouseOneUpgrade", buy = "click " + kind + "Upgrade" + tier;
		string refused = InGame(Farm + "TotalScore=" + price + "\n", show, buy)[2];
		Assert.True(Has(refused, "InsufficientCash: Not enough coins") && Has(refused, kind + "Capacity: 100"), refused);
		string bought = InGame(Farm + "TotalScore=" + (price + 1) + "\n", show, buy)[2];
		Assert.True(Has(bought, "TotalScore: 1") && Has(bought, kind + "Capacity: " + (100 + tier)), bought);
		// The bought tier and every lower one lock, so buying 2000 locks 500, 1000 and 2000.
		string buttons = string.Join(", ", tiers.Select(t => kind + "Upgrade" + t + (t <= tier ? " (locked)" : "")));
		Assert.True(Has(bought, "buttons: BackButton, " + buttons), bought);
	}

	[Fact]
	public void CoopsStopCountingAndSpawningAtCapacity() {
		// From 95, only five spawns of each kind fit; the test expects all twenty clicks to pay 10
		// each, 200 in all.
		string[] spawns = Enumerable.Repeat("click InstantiateHen", 10).Concat(Enumerable.Repeat("click InstantiateChicken", 10)).ToArray();
		string[] screens = InGame(Farm + "HenOneCounter=95\nChickenOneCounter=95\n",
			spawns.Concat(new[] { "wait 5", "click InstantiateHen", "click InstantiateChicken" }).ToArray());
		// Screen 21 follows the twenty clicks and the wait; screen 23 follows two clicks made at
		// capacity, which pay nothing.
		string full = screens[21];
		Assert.True(Has(full, "Hens: 100") && Has(full, "Chickens: 100") && Has(full, "TotalScore: 200"), full);
		Assert.DoesNotContain("(Clone)", full);
		Assert.True(Has(screens[23], "TotalScore: 200") && !screens[23].Contains("(Clone)"), screens[23]);
	}

	[Theory]
	[InlineData(2, 20, 2)]
	[InlineData(3, 30, 3)]
	[InlineData(4, 40, 4)]
	[InlineData(5, 40, 4)]
	public void SpawnCoinsAndCoopModelsFollowTheLevel(int level, int coins, int model) {
		// Coins are 10 per level up to 40, and only four models exist, so level 5 behaves as level
		// 4 for both.
		string save = Farm + "HenOneUpgraded=" + level + "\nChickenOneUpgraded=" + level + "\n";
		string[] screens = InGame(save, "click InstantiateHen", "click InstantiateChicken");
		Assert.True(Has(screens[1], "TotalScore: " + coins) && Has(screens[2], "TotalScore: " + 2 * coins), screens[2]);
		foreach (string house in new[] { "HenHouse1Level", "HenHouse2Level", "ChickenHouse1Level", "ChickenHouse2Level" }) {
			Assert.Equal(new[] { house + model }, Objects(screens[0]).Where(o => o.StartsWith(house)));
		}
	}

	[Theory]
	[InlineData("Chicken", 1, 1000)]
	[InlineData("Hen", 2, 2000)]
	[InlineData("Hen", 3, 3000)]
	[InlineData("Hen", 4, 5000)]
	public void SaleProfitFollowsTheHenCoopLevel(string kind, int level, int profit) {
		// The hen coop's level sets the profit for either truck: driving chickens at hen level 1
		// still pays 1000.
		string save = Farm + kind + "OneCounter=100\nHenOneUpgraded=" + level + "\n";
		string home = InGame(save, "click Drive" + kind + "House", "drive", "click SaleTheEggs", "wait 3")[4];
		Assert.True(Has(home, "TotalScore: " + profit) && Has(home, kind + "s: 0"), home);
		Assert.DoesNotContain(kind + "Truck(Clone)", home);
	}
}
