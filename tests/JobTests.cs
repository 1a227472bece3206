// One test for each thing a player does, through the example's scenes and clicks, then the rules they rest on.
// The engine's state is static: the tests of this one class run one at a time, each from empty PlayerPrefs.
using System.Collections.Generic;
using System.Linq;
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using Xunit;

public class JobTests
{
	/// <summary>
	/// xUnit builds a new instance for each test, so this runs before every test. Global.W is reset
	/// too, because static state outlasts a test and the narrow-screen test sets it to 320.
	/// </summary>
	public JobTests()
	{
		PlayerPrefs.DeleteAll();
		Global.W = 720;
		Example.Start(720, 1280);
	}

	static Text Text(string name)
	{
		// GetComponentInChildren checks the object first, so a bare Text object yields its own
		// Text and a button yields its child's. A name that Find cannot see makes this throw.
		return GameObject.Find(name).GetComponentInChildren<Text>();
	}

	static Image Image(string name)
	{
		return GameObject.Find(name).GetComponent<Image>();
	}

	static string[] Locked()
	{
		// Host.Objects only lists active objects, so a Lock that was removed or hidden drops out.
		// The names come back in scene order.
		return Host.Objects.Where(o => o.name == "Lock").Select(o => o.transform.parent.gameObject.name).ToArray();
	}

	static void Load(string nameCategory, string numberLevel)
	{
		// Opens a level without going through the menus: the Global fields are set first, and
		// Settle then builds the Level scene and runs its Start.
		Global.NameCategory = nameCategory;
		Global.NumberLevel = numberLevel;
		SceneManager.LoadScene(Example.LevelScene);
		Example.Settle();
	}

	static void BannerTurn()
	{
		// Forces the banner case with a fresh BannerView named "banner". The log is cleared so the
		// asserts only see what the next click logs.
		Global.BorI = 0;
		Global.bannerView = new BannerView("banner", AdSize.Banner, AdPosition.Bottom);
		Host.log.Clear();
	}

	[Fact]
	public void FirstLaunchLoadsSettings()
	{
		Assert.All(Example.Keys.Append("Score").Append("Button14"), key => Assert.True(PlayerPrefs.HasKey(key)));
		Assert.Equal("0", Text("ScoreText").text);
		Assert.Equal(1, PlayerPrefs.GetInt("Rate"));
		// Expected sizes at width 720; the narrow-screen test checks the same captions at 320.
		Assert.Equal(new[] { 120, 120, 60, 45, 36 }, new[] { "CaptionGame4Photo", "CaptionGame1Word", "ButtonPlay", "ButtonOtherGames", "ScoreText" }.Select(name => Text(name).fontSize));
	}

	[Fact]
	public void LaterLaunchKeepsSavedProgress()
	{
		// The constructor's Start has already written the defaults, so they are wiped before
		// saving progress. The asserts expect Nature and Button2 to stay unwritten when saved keys
		// exist.
		PlayerPrefs.DeleteAll();
		PlayerPrefs.SetInt("Score", 7);
		PlayerPrefs.SetInt("Button1", 1);
		PlayerPrefs.SetInt("Rate", 0);
		Example.Start(720, 1280);
		Assert.Equal("7", Text("ScoreText").text);
		Assert.False(PlayerPrefs.HasKey("Nature"));
		Assert.Equal(1, PlayerPrefs.GetInt("Button1"));
		Assert.False(PlayerPrefs.HasKey("Button2"));
		Assert.Equal(0, PlayerPrefs.GetInt("Rate"));
	}

	[Fact]
	public void NarrowScreenGetsItsOwnFontSizes()
	{
		Global.W = 320;
		Example.Start(320, 480);
		Assert.Equal(new[] { 53, 20, 16, 18 }, new[] { "CaptionGame4Photo", "ButtonPlay", "ButtonOtherGames", "ScoreText" }.Select(name => Text(name).fontSize));
	}

	[Fact]
	public void AdsPickBannerOrInterstitial()
	{
		HashSet<int> seen = new HashSet<int>();
		// A launch may produce either value of BorI. The loop stops once two different values have
		// appeared, or after 100 launches.
		for (int i = 0; i < 100 && seen.Count < 2; i++)
		{
			Example.Start(720, 1280);
			seen.Add(Global.BorI);
			if (Global.BorI == 0)
				Assert.Equal(new[] { "BannerView ca-app-pub-0000000000000000/0000000000: LoadAd", "BannerView ca-app-pub-0000000000000000/0000000000: Hide" }, Host.log);
			else
			{
				// Closing the interstitial raises OnAdClosed; the expected log then holds a second
				// identical LoadAd.
				Global.interAd.Close();
				Assert.Equal(Enumerable.Repeat("InterstitialAd ca-app-pub-0000000000000000/1111111111: LoadAd", 2), Host.log);
			}
		}
		Assert.Equal(2, seen.Count);
	}

	[Fact]
	public void ChangeSceneFadesThenLoads()
	{
		Global.GlobalCategory = "Наука";
		CanvasGroup canvas = GameObject.Find("Canvas").GetComponent<CanvasGroup>();
		// ChangeScene is called directly, so only one frame runs. The fade has started, but the
		// scene has not changed yet. Settle then finishes the fade and the load, and the old
		// CanvasGroup is left not interactable.
		GameObject.Find("ButtonPlay").GetComponent<GoToScene>().ChangeScene();
		Host.Frame();
		Assert.InRange(canvas.alpha, 0.5f, 0.99f);
		Assert.Equal("MainMenu", Host.scene);
		Example.Settle();
		Assert.False(canvas.interactable);
		Assert.Equal("CategoriesMenu", Host.scene);
		Assert.Equal("Наука", Global.GlobalCategory);
	}

	[Fact]
	public void CategoriesMenuShowsSolvedCounts()
	{
		PlayerPrefs.SetInt("Technics", 7);
		Example.Click("ButtonPlay");
		// Each category button shows its name and its saved count out of 40.
		Assert.Equal("Техника 7/40", Text("BtnTechnics").text);
		Assert.Equal("Природа 0/40", Text("BtnNature").text);
		Assert.Equal(36, Text("BtnOther").fontSize);
	}

	[Fact]
	public void EscapeGoesBackAMenu()
	{
		Example.Click("ButtonPlay");
		Example.Click("BtnNature");
		// Escape steps back one menu each time: LevelsMenu to CategoriesMenu, then to MainMenu.
		Example.Back();
		Assert.Equal("CategoriesMenu", Host.scene);
		Example.Back();
		Assert.Equal("MainMenu", Host.scene);
	}

	[Fact]
	public void RunningTotalsRemoveLocks()
	{
		PlayerPrefs.SetInt("Nature", 20);
		PlayerPrefs.SetInt("Emotions", 30);
		Example.Click("ButtonPlay");
		// With 20 and 30 saved, Emotions and Cities are expected to open while the last four stay
		// locked.
		Assert.Equal(new[] { "BtnCountries", "BtnScience", "BtnTechnics", "BtnOther" }, Locked());
	}

	[Fact]
	public void TechnicsCountsTowardsTheLastCategory()
	{
		foreach (string key in new[] { "Nature", "Emotions", "Cities", "Countries" })
			PlayerPrefs.SetInt(key, 40);
		PlayerPrefs.SetInt("Technics", 20);
		Example.Click("ButtonPlay");
		Assert.Empty(Locked());
		Example.Click("BtnOther");
		Assert.Equal("LevelsMenu", Host.scene);
	}

	[Fact]
	public void ChooseCategoryOpensOrAsksForLevels()
	{
		Example.Click("ButtonPlay");
		Example.Click("BtnCities");
		// A locked category keeps the menu, shows the modal panel and has OnGUI draw the dialog.
		Assert.Equal("CategoriesMenu", Host.scene);
		Assert.NotNull(GameObject.Find("modalPanel"));
		Assert.Contains("Label \"Доступ закрыт!\"", Host.drawn);
		Assert.Contains("Label \"Для открытия категории\nпройдите 50 уровней\"", Host.drawn);
		int textures = Resources.FindObjectsOfTypeAll<Texture2D>().Length;
		Host.Frame();
		// One more frame of the dialog must not leave extra textures alive.
		Assert.Equal(textures, Resources.FindObjectsOfTypeAll<Texture2D>().Length);
		Example.Click("BtnNature");
		Assert.Equal("LevelsMenu", Host.scene);
		Assert.Equal("Природа", Global.GlobalCategory);
		Assert.Equal("Nature", Global.NameCategory);
	}

	[Fact]
	public void OkClosesTheDialog()
	{
		Example.Click("ButtonPlay");
		Example.Click("BtnEmotions");
		Example.Press("ОК");
		// Pressing the dialog's button hides the panel, so Find misses it and the last frame draws
		// nothing.
		Assert.Null(GameObject.Find("modalPanel"));
		Assert.Empty(Host.drawn);
	}

	[Fact]
	public void LevelsMenuMarksSolvedLevels()
	{
		PlayerPrefs.SetInt("Nature", 20);
		PlayerPrefs.SetInt("Emotions3", 1);
		// A level counts as solved under the key of its category name and number; solved buttons
		// are expected green, in scene order.
		PlayerPrefs.SetInt("Emotions12", 1);
		Example.Click("ButtonPlay");
		Example.Click("BtnEmotions");
		Assert.Equal("Эмоции", Text("TextCategory").text);
		Assert.Equal(48, Text("TextCategory").fontSize);
		Assert.Equal(36, Text("BtnLevel40").fontSize);
		Assert.Equal(new[] { "BtnLevel3", "BtnLevel12" }, Host.Objects.Where(o => o.name.StartsWith("BtnLevel") && o.GetComponent<Image>().color.Equals(Color.green)).Select(o => o.name));
	}

	[Fact]
	public void ChooseLevelOpensOnlyUnsolvedOnes()
	{
		PlayerPrefs.SetInt("Nature2", 1);
		Example.Click("ButtonPlay");
		Example.Click("BtnNature");
		// A solved level keeps the menu; an unsolved one loads Level and stores its number.
		Example.Click("BtnLevel2");
		Assert.Equal("LevelsMenu", Host.scene);
		Example.Click("BtnLevel5");
		Assert.Equal(Example.LevelScene, Host.scene);
		Assert.Equal("5", Global.NumberLevel);
	}

	[Fact]
	public void LevelShowsItsPhoto()
	{
		Load("Cities", "7");
		Assert.Equal("Images/Cities/7/photo_1", Image("photo1").sprite.name);
		// Photo 1 comes from the level's folder; the other three show the sprite Images/vopros.
		Assert.All(new[] { "photo2", "photo3", "photo4" }, name => Assert.Equal("Images/vopros", Image(name).sprite.name));
	}

	[Fact]
	public void NextLevelSkipsSolvedOnes()
	{
		PlayerPrefs.SetInt("Nature6", 1);
		PlayerPrefs.SetInt("Nature7", 1);
		Load("Nature", "5");
		BannerTurn();
		// From 5 with 6 and 7 solved, Next goes to 8 and, on the banner turn, logs one Hide. Once
		// 9 to 40 are solved, Next returns to LevelsMenu, and so it does from level 40.
		Example.Click("ButtonNext");
		Assert.Equal("Images/Nature/8/photo_1", Image("photo1").sprite.name);
		Assert.Equal(new[] { "BannerView banner: Hide" }, Host.log);
		for (int i = 9; i <= 40; i++)
			PlayerPrefs.SetInt("Nature" + i, 1);
		Example.Click("ButtonNext");
		Assert.Equal("LevelsMenu", Host.scene);
		Load("Nature", "40");
		Example.Click("ButtonNext");
		Assert.Equal("LevelsMenu", Host.scene);
	}

	[Fact]
	public void BackFromGameHidesTheBannerOnItsTurn()
	{
		Load("Nature", "1");
		BannerTurn();
		Example.Click("ButtonBack");
		Assert.Equal("LevelsMenu", Host.scene);
		Assert.Equal(new[] { "BannerView banner: Hide" }, Host.log);
		Load("Nature", "1");
		// With BorI set to 1, going back is expected to log nothing.
		Global.BorI = 1;
		Host.log.Clear();
		Example.Click("ButtonBack");
		Assert.Equal("LevelsMenu", Host.scene);
		Assert.Empty(Host.log);
	}

	[Fact]
	public void OtherGamesOpensTheUrl()
	{
		Example.Click("ButtonOtherGames");
		Assert.Equal(45, Text("ButtonFirstGame").fontSize);
		Example.Click("ButtonFirstGame");
		// The URL is the one the OtherGames builder writes into URLName through reflection.
		Assert.Contains("OpenURL https://example.com/first-game", Host.log);
	}

	[Fact]
	public void ExitQuits()
	{
		Example.Click("ButtonExit");
		Assert.True(Host.quit);
	}
}
