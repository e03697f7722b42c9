/*
 * Checks that texts, logos and fonts follow the game's language. Each test sets
 * Device.systemLanguage, and sometimes the language pref, before the translator exists. The
 * Translate holder is then placed by hand or built from its prefab, and localised TextMeshes,
 * GUITexts, logos, shadows and menu text scripts are placed and read once started. English stays
 * for a language with no table and for a text the table lacks, and a Chinese language pref wins
 * over the device language. Store and mission texts are read through the stage's store.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class LocalisationTests : StoreStage
{
	public LocalisationTests()
	{
		GameGlobal.Instance = null; // a new run of the game has no translator yet
	}

	/// <summary>
	/// Places the translator on an object named 00_GameGlobal.
	/// </summary>
	static void PlaceGameGlobal() { Add<Translate>(Place("00_GameGlobal", "GameGlobal")); }

	// A TextMesh holding an English text, then localised as it comes into the scene.
	static TextMesh Localised(string english)
	{
		// The English text is set before the localiser is added, so that text is what the
		// localiser translates.
		GameObject go = Place("label");
		TextMesh text = Add<TextMesh>(go);
		text.text = english;
		Add<localizeTextMesh>(go);
		return text;
	}

	// The text a menu text script shows once started.
	static string Shown<T>() where T : MonoBehaviour
	{
		// Each script gets its TextMesh through its text1 field, set by reflection; one frame lets
		// it start and write its text.
		GameObject go = Place(typeof(T).Name);
		TextMesh text = Add<TextMesh>(go);
		Add<MeshRenderer>(go);
		typeof(T).GetField("text1").SetValue(Add<T>(go), text);
		Host.Frame();
		return text.text;
	}

	static string[] AllMenuTexts()
	{
		// The order is fixed, because the menu text tests compare the texts by position.
		return new[] { Shown<menuSureText>(), Shown<menuWifiText>(), Shown<menuDownHistText>(), Shown<menuDownUnlText>(), Shown<menuFailText>(), Shown<menuFailPrinText1>(), Shown<menuFailAdcoloPrinText>() };
	}

	[Fact]
	public void TextComesOutInTheDeviceLanguage()
	{
		Device.systemLanguage = SystemLanguage.French;
		PlaceGameGlobal();
		Assert.Equal("PIÈCES GRATUITES", Localised("FREE COINS").text);
		Assert.Empty(Device.errors);
	}

	[Fact]
	public void EnglishALanguageTheTableLacksOrAnUnknownTextStayEnglish()
	{
		PlaceGameGlobal();
		Assert.Equal("FREE COINS", Localised("FREE COINS").text);
		// Dutch has no table, so the English text stays.
		Device.systemLanguage = SystemLanguage.Dutch;
		Assert.Equal("FREE COINS", Localised("FREE COINS").text);
		Device.systemLanguage = SystemLanguage.French;
		// PLAY has no entry in the table, so it stays English even in French.
		Assert.Equal("PLAY", Localised("PLAY").text);
		Assert.Empty(Device.errors);
	}

	[Fact]
	public void LocaliserOnAnObjectWithoutTextDoesNothing()
	{
		// With no TextMesh on the object, the localiser translates nothing and builds no
		// GameGlobal.
		Add<localizeTextMesh>(Place("label"));
		Assert.Empty(GameObject.FindGameObjectsWithTag("GameGlobal"));
		Assert.Empty(Device.errors);
	}

	[Fact]
	public void SimplifiedChineseChosenInTheGameOverridesTheDeviceLanguage()
	{
		// Only the language pref is set, with the device language left as it is, and Chinese still
		// wins.
		PlayerPrefs.SetString("language", "zh-Hans");
		PlaceGameGlobal();
		Assert.Equal("免费获取硬币", Localised("FREE COINS").text);
	}

	[Fact]
	public void WithoutAGameGlobalInTheSceneItsPrefabIsMadeOnce()
	{
		// No GameGlobal is placed; instead the prefab is registered under 00_GameGlobal for the
		// localiser to build.
		GameObject prefab = new GameObject("GameGlobalPrefab");
		prefab.AddComponent<Translate>();
		Host.Prefab("00_GameGlobal", prefab);
		Device.systemLanguage = SystemLanguage.German;
		Assert.Equal("RAKETE", Localised("ROCKET").text);
		Assert.Equal("EXTRA-LEBEN", Localised("EXTRA LIFE").text);
		// Two labels were made, yet exactly one GameGlobal exists, named 00_GameGlobal, and its
		// Translate is the one the instance hands out.
		GameObject made = GameObject.FindGameObjectsWithTag("GameGlobal").Single();
		Assert.Equal("00_GameGlobal", made.name);
		Assert.Same(made.GetComponent<Translate>(), GameGlobal.GetInstance().translate);
		Assert.Empty(Device.errors);
	}

	[Fact]
	public void GUITextIsTranslatedAndItsOffsetScaledToTheScreen()
	{
		Device.systemLanguage = SystemLanguage.Italian;
		// On a 640 by 960 screen the offset is doubled: (10, -5) becomes (20, -10).
		Device.screenWidth = 640;
		Device.screenHeight = 960;
		PlaceGameGlobal();
		GameObject go = Place("label");
		GUIText text = Add<GUIText>(go);
		text.text = "MEGA ROCKET";
		text.pixelOffset = new Vector2(10, -5);
		Add<GUITextResolution>(go);
		Host.Frame();
		Assert.Equal("MEGA RAZZO", text.text);
		Assert.Equal(new Vector2(20, -10), text.pixelOffset);
		Assert.Empty(Device.errors);
	}

	// The logos, inactive as the scene holds them; the name of the one that shows once started.
	static string LogoShown()
	{
		GameObject go = Place("logo");
		go.SetActive(false);
		localizatedLogo logo = Add<localizatedLogo>(go);
		// Each public field of the logo script gets an inactive object named after the field, so
		// the names of the active objects tell which logo showed.
		GameObject[] logos = typeof(localizatedLogo).GetFields().Select(f =>
		{
			GameObject l = Place(f.Name);
			l.SetActive(false);
			f.SetValue(logo, l);
			return l;
		}).ToArray();
		// The logo script starts only now, with every field filled.
		go.SetActive(true);
		Host.Frame();
		return string.Join(",", logos.Where(l => l.activeSelf).Select(l => l.name));
	}

	[Fact]
	public void LogoOfTheDeviceLanguageShows()
	{
		Device.systemLanguage = SystemLanguage.Spanish;
		Assert.Equal("goSpanish", LogoShown());
		Assert.Empty(Device.errors);
	}

	[Fact]
	public void EnglishLogoShowsForALanguageWithoutOneAndChosenChineseWins()
	{
		// Russian has no logo of its own, so the English logo shows.
		Device.systemLanguage = SystemLanguage.Russian;
		Assert.Equal("goEnglish", LogoShown());
		Restart();
		PlayerPrefs.SetString("language", "zh-Hans");
		Assert.Equal("goChinese", LogoShown());
	}

	// A shadow under a text: its own TextMesh, with the refreshing TextMeshChanger two levels under it.
	static TextMesh[] Shadowed()
	{
		TextMesh parent = Add<TextMesh>(Place("text"));
		GameObject own = Place("shadow", null, parent.gameObject);
		GameObject changer = Place("changer", null, Place("holder", null, own));
		Add<TextMeshChanger>(changer);
		TextMesh refreshed = Add<TextMesh>(changer);
		shadowText shadow = Add<shadowText>(own);
		shadow.parentTextMesh = parent;
		shadow.ownTextMesh = Add<TextMesh>(own);
		shadow.ownTextMesh.font = new Font();
		// The text is set after the shadow is wired; two frames let the shadow copy it.
		parent.text = "1500";
		Host.Frames(2);
		return new[] { shadow.ownTextMesh, refreshed };
	}

	[Fact]
	public void ShadowFollowsItsTextAndJapaneseRefreshesIt()
	{
		Device.systemLanguage = SystemLanguage.Japanese;
		TextMesh[] shadow = Shadowed();
		Assert.Equal("1500", shadow[0].text);
		// In Japanese the changer's TextMesh also takes the text and the shadow's font.
		Assert.Equal("1500", shadow[1].text);
		Assert.Same(shadow[0].font, shadow[1].font);
		Assert.Empty(Device.errors);
	}

	[Fact]
	public void ShadowInALatinLanguageIsNotRefreshed()
	{
		TextMesh[] shadow = Shadowed();
		Assert.Equal("1500", shadow[0].text);
		// With no language set, the changer's TextMesh is not written and stays empty.
		Assert.Equal("", shadow[1].text);
	}

	[Fact]
	public void MenuTextsComeOutInTheDeviceLanguage()
	{
		Device.systemLanguage = SystemLanguage.Spanish;
		PlaceGameGlobal();
		Assert.Equal(new[] {
			"¿Seguro que quieres comprar esto?",
			"Para descargar este pack\nnecesitas una conexión Wi-Fi.",
			"Para disfrutar del Modo Historia completo\ntienes que descargar un pack.\n¿Descargar sin coste alguno? (62.6 MB)",
			"Para jugar a Dunderville y a Route 66.5\ntienes que descargar un pack.\n¿Descargar sin coste alguno? (28.8 MB)",
			"Lo siento, el servicio no está \ndisponible en este momento. \nPrueba más tarde",
			"Ha ocurrido un error; por favor, \ninténtalo de nuevo más tarde.",
			"Este servicio no está disponible en este \nmomento.Por favor, espera e \ninténtalo de nuevo más tarde." }, AllMenuTexts());
		Assert.Empty(Device.errors);
	}

	[Fact]
	public void MenuTextsStayEnglishForALanguageTheyLack()
	{
		Device.systemLanguage = SystemLanguage.Dutch;
		PlaceGameGlobal();
		string[] shown = AllMenuTexts();
		Assert.Equal("Do you really want to buy this?", shown[0]);
		Assert.StartsWith("In order to download this package", shown[1]);
		Assert.StartsWith("To play the full Story Mode", shown[2]);
		Assert.StartsWith("To play Dunderville", shown[3]);
		Assert.StartsWith("Sorry, the service is unavailable", shown[4]);
		Assert.StartsWith("An error has occurred", shown[5]);
		Assert.StartsWith("This service is unavailable now", shown[6]);
		Assert.Empty(Device.errors);
	}

	[Fact]
	public void FrenchStoryDownloadTextStartsWithItsFirstWord()
	{
		Device.systemLanguage = SystemLanguage.French;
		Assert.StartsWith("Pour profiter du mode Histoire", Shown<menuDownHistText>());
	}

	[Fact]
	public void ChineseMenuTextsTakeTheChineseFont()
	{
		Device.systemLanguage = SystemLanguage.Chinese;
		Place("ScoreGlobalUNL", "ScoreGlobalUNL");
		Shown<menuWifiText>();
		Shown<menuDownUnlText>();
		// Both menu texts switch to the font named CustomChino.
		Assert.Equal(new[] { "CustomChino", "CustomChino" }, Object.FindObjectsOfType(typeof(TextMesh)).Cast<TextMesh>().Select(t => t.font.name));
		Assert.Equal("您需要 Wi-Fi 连接\n才能下载此安装包。", ((TextMesh)Object.FindObjectsOfType(typeof(TextMesh))[0]).text);
		Assert.Empty(Device.errors);
	}

	[Fact]
	public void StoreAndMissionTextsComeOutInTheDeviceLanguage()
	{
		Device.systemLanguage = SystemLanguage.German;
		StoreScene(1000);
		// The row texts are read after the store opens.
		Open();
		Assert.Equal("MAGNET KAUFEN", Text(Row<MagnetStore>(), "mTitle"));
		Assert.Equal("Zieht Münzen in der Nähe an", Text(Row<MagnetStore>(), "mText"));
		MissionsTexts missions = Add<MissionsTexts>(Place("generator", "generator"));
		Host.Frame();
		// The eleventh mission text, index 10, is checked through its first line.
		Assert.Equal("Benutze die Rakete", ((localizeMissions)missions.mText[10]).line1);
		Assert.Empty(Device.errors);
	}
}
