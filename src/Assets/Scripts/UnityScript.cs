/*
 * These MonoBehaviours dress loading screens and scenery according to the current scene or world
 * number, and move or animate scenery objects. Each one reads its state once in Start from
 * components it finds by tag: `ScoreManagerGlobal` on the "ScoreManager" object, or `StageScore`
 * and `scoreGlobalUNL` on the "ScoreLocal" and "ScoreGlobalUNL" objects. From that number,
 * `loadingCarteles` picks a hint texture and a two-line localized caption, `loadingTematico` picks
 * a themed texture, and `malosTexture1` retextures and hides child renderers. `molinoAspas` and
 * `malosCorreAnime` start looping animations, `motoDesparrameA` drives an object forward while
 * weaving sideways, and `mover` slides its object along world x.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using UnityEngine;
using Boo.Lang.Runtime;
using UnityScript.Lang;

[System.Serializable]
public class loadingCarteles : MonoBehaviour
{
	/// <summary>
	/// Looked up by tag in Start and used only there to read `sceneToLoad`.
	/// </summary>
	private ScoreManagerGlobal scoreGlobal;

	/// <summary>
	/// Copied once from `sceneToLoad` and split into bands of five to choose the hint texture and
	/// caption.
	/// </summary>
	private int scene;

	/// <summary>
	/// Hint textures by band: Zapa for scenes up to 5, Turbo for 6 to 10, Fantasma for 11 to 15,
	/// Escudo for 16 to 20, and Iman for anything above 20.
	/// </summary>
	public Texture textureZapa;

	public Texture textureTurbo;

	public Texture textureFantasma;

	public Texture textureEscudo;

	public Texture textureIman;

	/// <summary>
	/// Each caption is split across text1 and text2; when a translation fits on one line, text2 is
	/// set to an empty string.
	/// </summary>
	public TextMesh text1;

	public TextMesh text2;

	public virtual void Start()
	{
		// These stay at their defaults unless one of the CJK or Russian branches below assigns
		// them, and they are only used inside those branches.
		UnityEngine.Shader shader = default(UnityEngine.Shader);
		UnityEngine.Font font = default(UnityEngine.Font);
		// Chinese is chosen either by a stored "language" preference of "zh-Hant" or "zh-Hans" or
		// by the system language. Every other language is chosen by the system language alone.
		if (UnityEngine.PlayerPrefs.GetString("language") == "zh-Hant" || UnityEngine.PlayerPrefs.GetString("language") == "zh-Hans" || UnityEngine.Application.systemLanguage == UnityEngine.SystemLanguage.Chinese)
		{
			shader = UnityEngine.Shader.Find("ZallaNia/Mobile/GUIFont-NonOverlay");
			// The loaded font resource is instantiated, so the material and shader changes below
			// are made on a copy rather than on the loaded resource.
			font = (UnityEngine.Font)UnityEngine.Object.Instantiate((UnityEngine.Font)UnityEngine.Resources.Load("CustomChino", typeof(UnityEngine.Font)));
			text1.font = font;
			// Chinese glyphs get a character size of 1.5; Japanese, Korean and Russian use 1.3.
			text1.characterSize = 1.5f;
			// The font's material must be assigned before its shader and colour are set; doing it
			// the other way round would leave the new shader on the replaced material.
			text1.transform.renderer.material = font.material;
			text1.transform.renderer.material.shader = shader;
			text1.transform.renderer.material.SetColor("_Color", UnityEngine.Color.white);
			text2.font = font;
			text2.characterSize = 1.5f;
			text2.transform.renderer.material = font.material;
			text2.transform.renderer.material.shader = shader;
			text2.transform.renderer.material.SetColor("_Color", UnityEngine.Color.white);
		}
		// These checks are separate ifs, not else-ifs. With a stored "zh-Hans" preference on a
		// Japanese system, both blocks run and the later Japanese font and size win.
		if (UnityEngine.Application.systemLanguage == UnityEngine.SystemLanguage.Japanese)
		{
			shader = UnityEngine.Shader.Find("ZallaNia/Mobile/GUIFont-NonOverlay");
			font = (UnityEngine.Font)UnityEngine.Object.Instantiate((UnityEngine.Font)UnityEngine.Resources.Load("CustomJapo", typeof(UnityEngine.Font)));
			text1.font = font;
			text1.characterSize = 1.3f;
			text1.transform.renderer.material = font.material;
			text1.transform.renderer.material.shader = shader;
			text1.transform.renderer.material.SetColor("_Color", UnityEngine.Color.white);
			text2.font = font;
			text2.characterSize = 1.3f;
			text2.transform.renderer.material = font.material;
			text2.transform.renderer.material.shader = shader;
			text2.transform.renderer.material.SetColor("_Color", UnityEngine.Color.white);
		}
		if (UnityEngine.Application.systemLanguage == UnityEngine.SystemLanguage.Korean)
		{
			shader = UnityEngine.Shader.Find("ZallaNia/Mobile/GUIFont-NonOverlay");
			font = (UnityEngine.Font)UnityEngine.Object.Instantiate((UnityEngine.Font)UnityEngine.Resources.Load("CustomKorean", typeof(UnityEngine.Font)));
			text1.font = font;
			text1.characterSize = 1.3f;
			text1.transform.renderer.material = font.material;
			text1.transform.renderer.material.shader = shader;
			text1.transform.renderer.material.SetColor("_Color", UnityEngine.Color.white);
			text2.font = font;
			text2.characterSize = 1.3f;
			text2.transform.renderer.material = font.material;
			text2.transform.renderer.material.shader = shader;
			text2.transform.renderer.material.SetColor("_Color", UnityEngine.Color.white);
		}
		if (UnityEngine.Application.systemLanguage == UnityEngine.SystemLanguage.Russian)
		{
			shader = UnityEngine.Shader.Find("ZallaNia/Mobile/GUIFont-NonOverlay");
			font = (UnityEngine.Font)UnityEngine.Object.Instantiate((UnityEngine.Font)UnityEngine.Resources.Load("CustomRuso", typeof(UnityEngine.Font)));
			text1.font = font;
			text1.characterSize = 1.3f;
			text1.transform.renderer.material = font.material;
			text1.transform.renderer.material.shader = shader;
			text1.transform.renderer.material.SetColor("_Color", UnityEngine.Color.white);
			text2.font = font;
			text2.characterSize = 1.3f;
			text2.transform.renderer.material = font.material;
			text2.transform.renderer.material.shader = shader;
			text2.transform.renderer.material.SetColor("_Color", UnityEngine.Color.white);
		}
		// Requires an object tagged "ScoreManager" that carries a ScoreManagerGlobal when this
		// Start runs, because the lookup result is used without a check.
		scoreGlobal = (ScoreManagerGlobal)UnityEngine.GameObject.FindWithTag("ScoreManager").transform.GetComponent(typeof(ScoreManagerGlobal));
		scene = scoreGlobal.sceneToLoad;
		// The hint texture goes on the Renderer of this same object; the two text meshes are
		// separate inspector references.
		Renderer renderer2 = (Renderer)transform.GetComponent(typeof(Renderer));
		// Worked example: a sceneToLoad of 7 fails `<= 5`, passes `<= 10` and shows the Turbo
		// texture. Zero or negative values land in this first band.
		if (scene <= 5)
		{
			renderer2.material.mainTexture = textureZapa;
			// The default caption set before the language checks is kept for any language not
			// listed. In this band the default is Spanish, while the later bands default to
			// English.
			text1.text = "¡¡Recoge zapatillas para";
			text2.text = "conseguir energia!!";
			if (UnityEngine.Application.systemLanguage == UnityEngine.SystemLanguage.Spanish)
			{
				text1.text = "¡¡Recoge zapatillas para";
				text2.text = "conseguir energia!!";
			}
			if (UnityEngine.Application.systemLanguage == UnityEngine.SystemLanguage.English)
			{
				text1.text = "Collect shoes to get energy!";
				text2.text = string.Empty;
			}
			if (UnityEngine.Application.systemLanguage == UnityEngine.SystemLanguage.French)
			{
				text1.text = "Récupère des chaussures";
				text2.text = "pour obtenir de l'énergie!";
			}
			if (UnityEngine.Application.systemLanguage == UnityEngine.SystemLanguage.German)
			{
				text1.text = "Sammle Schuhe, um Energie ";
				text2.text = "zu gewinnen!";
			}
			if (UnityEngine.Application.systemLanguage == UnityEngine.SystemLanguage.Italian)
			{
				text1.text = "Raccogli scarpe per guadagnare ";
				text2.text = "energia!";
			}
			// Because the system-language checks exclude each other, a later block can only
			// overwrite the Chinese text when a stored zh preference is combined with a Japanese,
			// Korean, Portuguese or Russian system.
			if (UnityEngine.PlayerPrefs.GetString("language") == "zh-Hant" || UnityEngine.PlayerPrefs.GetString("language") == "zh-Hans" || UnityEngine.Application.systemLanguage == UnityEngine.SystemLanguage.Chinese)
			{
				text1.text = "收集鞋子来补充能量！";
				text2.text = string.Empty;
			}
			if (UnityEngine.Application.systemLanguage == UnityEngine.SystemLanguage.Japanese)
			{
				text1.text = "シューズを集めてエネルギーを獲得 !";
				text2.text = string.Empty;
			}
			if (UnityEngine.Application.systemLanguage == UnityEngine.SystemLanguage.Korean)
			{
				text1.text = "신발을 모아 에너지를 획득하십시오!";
				text2.text = string.Empty;
			}
			if (UnityEngine.Application.systemLanguage == UnityEngine.SystemLanguage.Portuguese)
			{
				text1.text = "Colete sapatos para";
				text2.text = " obter energia!";
			}
			if (UnityEngine.Application.systemLanguage == UnityEngine.SystemLanguage.Russian)
			{
				text1.text = "Собирайте ботинки, ";
				text2.text = "чтобы получать энергию!";
			}
		}
		else if (scene <= 10)
		{
			renderer2.material.mainTexture = textureTurbo;
			// English is the fallback caption for this band and for every later band.
			text1.text = "Press screen to use the boost";
			text2.text = "and get points!!";
			if (UnityEngine.Application.systemLanguage == UnityEngine.SystemLanguage.Spanish)
			{
				text1.text = "¡¡Presiona la pantalla para usar";
				text2.text = "el turbo y conseguir puntos!!";
			}
			if (UnityEngine.Application.systemLanguage == UnityEngine.SystemLanguage.English)
			{
				text1.text = "Press screen to use the boost";
				text2.text = "and get points!!";
			}
			if (UnityEngine.Application.systemLanguage == UnityEngine.SystemLanguage.French)
			{
				text1.text = "Appuie sur l'écran pour utiliser";
				text2.text = "l'accélérateur et obtenir des points!";
			}
			if (UnityEngine.Application.systemLanguage == UnityEngine.SystemLanguage.German)
			{
				text1.text = "Berühre das Display, um den Boost";
				text2.text = "zu verwendenund Punkte zu gewinnen!";
			}
			if (UnityEngine.Application.systemLanguage == UnityEngine.SystemLanguage.Italian)
			{
				text1.text = "Premi sullo schermo per usare la";
				text2.text = " spinta e guadagnare punti!!";
			}
			if (UnityEngine.PlayerPrefs.GetString("language") == "zh-Hant" || UnityEngine.PlayerPrefs.GetString("language") == "zh-Hans" || UnityEngine.Application.systemLanguage == UnityEngine.SystemLanguage.Chinese)
			{
				text1.text = "点击屏幕使用加速器";
				text2.text = "并获得点数！！";
			}
			if (UnityEngine.Application.systemLanguage == UnityEngine.SystemLanguage.Japanese)
			{
				text1.text = "画面を押して、ブーストを使用して";
				text2.text = "ポイントを獲得 !";
			}
			if (UnityEngine.Application.systemLanguage == UnityEngine.SystemLanguage.Korean)
			{
				text1.text = "부스트를 사용해 포인트를 획득하려면 ";
				text2.text = "화면을 누르십시오!";
			}
			if (UnityEngine.Application.systemLanguage == UnityEngine.SystemLanguage.Portuguese)
			{
				text1.text = "Pressione a tela para usar";
				text2.text = " o turbo e conseguir pontos!";
			}
			if (UnityEngine.Application.systemLanguage == UnityEngine.SystemLanguage.Russian)
			{
				text1.text = "Коснитесь экрана, чтобы использовать ";
				text2.text = "ускорение и получить монеты!";
			}
		}
		else if (scene <= 15)
		{
			// Scenes 11 to 15 get the Fantasma texture and its caption.
			renderer2.material.mainTexture = textureFantasma;
			text1.text = "Use the gost to pass thorugh";
			text2.text = "obstacle!!";
			if (UnityEngine.Application.systemLanguage == UnityEngine.SystemLanguage.Spanish)
			{
				text1.text = "¡¡Usa el fantasma para atrave-";
				text2.text = "sar obstaculos!!";
			}
			if (UnityEngine.Application.systemLanguage == UnityEngine.SystemLanguage.English)
			{
				text1.text = "Use the gost to pass thorugh";
				text2.text = "obstacle!!";
			}
			if (UnityEngine.Application.systemLanguage == UnityEngine.SystemLanguage.French)
			{
				text1.text = "Utilise le fantôme pour passer ";
				text2.text = "à travers les obstacles !";
			}
			if (UnityEngine.Application.systemLanguage == UnityEngine.SystemLanguage.Italian)
			{
				text1.text = "Usa il fantasma per passare";
				text2.text = "attraverso gli ostacoli!!";
			}
			if (UnityEngine.Application.systemLanguage == UnityEngine.SystemLanguage.German)
			{
				text1.text = "Verwende das Gespenst, um ";
				text2.text = "durch Hindernisse zu gleiten!!";
			}
			if (UnityEngine.PlayerPrefs.GetString("language") == "zh-Hant" || UnityEngine.PlayerPrefs.GetString("language") == "zh-Hans" || UnityEngine.Application.systemLanguage == UnityEngine.SystemLanguage.Chinese)
			{
				text1.text = "使用幽灵";
				text2.text = "来隐形穿越障碍物！！";
			}
			if (UnityEngine.Application.systemLanguage == UnityEngine.SystemLanguage.Japanese)
			{
				text1.text = "ゴーストを使用して障害物を";
				text2.text = "避けよう !!";
			}
			if (UnityEngine.Application.systemLanguage == UnityEngine.SystemLanguage.Korean)
			{
				text1.text = "유령을 사용해서 장애물을 ";
				text2.text = "통과하십시오!";
			}
			if (UnityEngine.Application.systemLanguage == UnityEngine.SystemLanguage.Portuguese)
			{
				text1.text = "Use o fantasma para passar";
				text2.text = " através dos obstáculos!!";
			}
			if (UnityEngine.Application.systemLanguage == UnityEngine.SystemLanguage.Russian)
			{
				text1.text = "Становитесь призраком,чтобы ";
				text2.text = "проходить через препятствия!";
			}
		}
		else if (scene <= 20)
		{
			// Scenes 16 to 20 get the Escudo texture and its caption.
			renderer2.material.mainTexture = textureEscudo;
			text1.text = "Use the shield to protect";
			text2.text = "yourself from enemies!!";
			if (UnityEngine.Application.systemLanguage == UnityEngine.SystemLanguage.Spanish)
			{
				text1.text = "¡¡Usa el escudo para protegerte";
				text2.text = "de los enemigos!!";
			}
			if (UnityEngine.Application.systemLanguage == UnityEngine.SystemLanguage.English)
			{
				text1.text = "Use the shield to protect";
				text2.text = "yourself from enemies!!";
			}
			if (UnityEngine.Application.systemLanguage == UnityEngine.SystemLanguage.French)
			{
				text1.text = "Utilise le bouclier pour te ";
				text2.text = "protéger de tes ennemis !";
			}
			if (UnityEngine.Application.systemLanguage == UnityEngine.SystemLanguage.Italian)
			{
				text1.text = "Usa lo scudo per proteggerti";
				text2.text = "dai nemici!!";
			}
			if (UnityEngine.Application.systemLanguage == UnityEngine.SystemLanguage.German)
			{
				text1.text = "Verwende das Schild, um dich";
				text2.text = "vor deinen Feinden zu schützen!!";
			}
			if (UnityEngine.PlayerPrefs.GetString("language") == "zh-Hant" || UnityEngine.PlayerPrefs.GetString("language") == "zh-Hans" || UnityEngine.Application.systemLanguage == UnityEngine.SystemLanguage.Chinese)
			{
				text1.text = "使用防护罩";
				text2.text = "来保护你避开敌人的攻击！！";
			}
			if (UnityEngine.Application.systemLanguage == UnityEngine.SystemLanguage.Japanese)
			{
				text1.text = "シールとを使用して敵から";
				text2.text = "身を守ろう !!";
			}
			if (UnityEngine.Application.systemLanguage == UnityEngine.SystemLanguage.Korean)
			{
				text1.text = "방패를 사용해서 적으로부터  ";
				text2.text = "자신을 보호하십시오!";
			}
			if (UnityEngine.Application.systemLanguage == UnityEngine.SystemLanguage.Portuguese)
			{
				text1.text = "Use o escudo para se ";
				text2.text = "proteger dos inimigos!!";
			}
			if (UnityEngine.Application.systemLanguage == UnityEngine.SystemLanguage.Russian)
			{
				text1.text = "Используйте щит,чтобы";
				text2.text = "защищаться от врагов!";
			}
		}
		else
		{
			// Everything above 20 falls here, so scene 35 also shows the Iman hint.
			renderer2.material.mainTexture = textureIman;
			text1.text = "Use the magnet to attract all";
			text2.text = "shoes!!";
			if (UnityEngine.Application.systemLanguage == UnityEngine.SystemLanguage.Spanish)
			{
				text1.text = "¡¡Usa el iman para atraer todas";
				text2.text = "las zapatillas!!";
			}
			if (UnityEngine.Application.systemLanguage == UnityEngine.SystemLanguage.English)
			{
				text1.text = "Use the magnet to attract all";
				text2.text = "shoes!!";
			}
			if (UnityEngine.Application.systemLanguage == UnityEngine.SystemLanguage.French)
			{
				text1.text = "Utilise l'aimant pour attirer";
				text2.text = "toutes shoes!!";
			}
			if (UnityEngine.Application.systemLanguage == UnityEngine.SystemLanguage.Italian)
			{
				text1.text = "Usa la calamita per attrarre";
				text2.text = "tutte le scarpe!!";
			}
			if (UnityEngine.Application.systemLanguage == UnityEngine.SystemLanguage.German)
			{
				text1.text = "Verwende den Magneten, uml alle";
				text2.text = "Schuhe zu dir heranzuziehen!!";
			}
			if (UnityEngine.PlayerPrefs.GetString("language") == "zh-Hant" || UnityEngine.PlayerPrefs.GetString("language") == "zh-Hans" || UnityEngine.Application.systemLanguage == UnityEngine.SystemLanguage.Chinese)
			{
				text1.text = "使用磁铁";
				text2.text = "吸住所有的鞋子！！";
			}
			if (UnityEngine.Application.systemLanguage == UnityEngine.SystemLanguage.Japanese)
			{
				text1.text = "マグネットを使用してすべての";
				text2.text = "シューズを引き付けよう !!";
			}
			if (UnityEngine.Application.systemLanguage == UnityEngine.SystemLanguage.Korean)
			{
				text1.text = "모든 신발을 끌어오려면 ";
				text2.text = "자석을 사용하십시오!";
			}
			if (UnityEngine.Application.systemLanguage == UnityEngine.SystemLanguage.Portuguese)
			{
				text1.text = "Use o ímã para atrair ";
				text2.text = "todos os sapatos!!";
			}
			if (UnityEngine.Application.systemLanguage == UnityEngine.SystemLanguage.Russian)
			{
				text1.text = "Используйте магнит,чтобы";
				text2.text = "притягивать все ботинки!";
			}
		}
	}

	/// <summary>
	/// Main is empty, and nothing in these files calls it.
	/// </summary>
	public virtual void Main()
	{
	}
}

/// <summary>
/// Chooses a themed texture for this object's renderer from the same scene number used by
/// loadingCarteles, but in bands of ten.
/// </summary>
[System.Serializable]
public class loadingTematico : MonoBehaviour
{
	private ScoreManagerGlobal scoreGlobal;

	private int scene;

	public Texture textureBosque;

	public Texture textureCiudad;

	public Texture textureRuta;

	public virtual void Start()
	{
		// Uses the same tag lookup as loadingCarteles and has the same requirement that the
		// ScoreManager object exists.
		scoreGlobal = (ScoreManagerGlobal)UnityEngine.GameObject.FindWithTag("ScoreManager").transform.GetComponent(typeof(ScoreManagerGlobal));
		scene = scoreGlobal.sceneToLoad;
		Renderer renderer2 = (Renderer)transform.GetComponent(typeof(Renderer));
		// Bands: up to 10 gives Bosque, 11 to 20 gives Ciudad, and everything above 20 gives Ruta,
		// because both remaining branches assign Ruta. For example, scene 25 shows Ruta.
		if (scene <= 10)
		{
			renderer2.material.mainTexture = textureBosque;
		}
		else if (scene <= 20)
		{
			renderer2.material.mainTexture = textureCiudad;
		}
		else if (scene <= 30)
		{
			renderer2.material.mainTexture = textureRuta;
		}
		else
		{
			renderer2.material.mainTexture = textureRuta;
		}
	}

	public virtual void Main()
	{
	}
}

/// <summary>
/// Both methods are empty, so adding this component has no effect.
/// </summary>
[System.Serializable]
public class localization : MonoBehaviour
{
	public virtual void Start()
	{
	}

	public virtual void Main()
	{
	}
}

[System.Serializable]
public class malosCorreAnime : MonoBehaviour
{
	private UnityEngine.Animation animationTarget;

	public virtual void Start()
	{
		// Requires an Animation component on the same object; its default clip is set to loop and
		// started once.
		animationTarget = (UnityEngine.Animation)transform.GetComponent(typeof(UnityEngine.Animation));
		animationTarget.wrapMode = UnityEngine.WrapMode.Loop;
		animationTarget.Play();
	}

	public virtual void Main()
	{
	}
}

[System.Serializable]
public class malosTexture1 : MonoBehaviour
{
	public Texture text1;

	public Texture text2;

	public Texture text3;

	private bool isGlobalMode;

	private scoreGlobalUNL globalScoreUNL;

	/// <summary>
	/// Defaults to 1, so when neither tagged score object is found, every child gets the first-band
	/// texture.
	/// </summary>
	private int currentNumScene;

	public malosTexture1()
	{
		currentNumScene = 1;
	}

	public virtual void Start()
	{
		UnityEngine.GameObject gameObject = UnityEngine.GameObject.FindGameObjectWithTag("ScoreGlobalUNL");
		// The "ScoreLocal" object takes priority: "ScoreGlobalUNL" is consulted only when no
		// ScoreLocal object exists. The bool casts are Unity's existence checks on GameObjects.
		UnityEngine.GameObject gameObject2 = UnityEngine.GameObject.FindWithTag("ScoreLocal");
		StageScore stageScore;
		if ((bool)gameObject2)
		{
			stageScore = (StageScore)gameObject2.transform.GetComponent(typeof(StageScore));
			currentNumScene = stageScore.numSceneEditor;
		}
		else if ((bool)gameObject)
		{
			isGlobalMode = true;
			globalScoreUNL = (scoreGlobalUNL)gameObject.GetComponent(typeof(scoreGlobalUNL));
			// mundoToLoad values 1, 2 and 3 map to scene numbers 1, 11 and 21, the first scene of
			// each ten-scene band below. Any other value leaves the default of 1.
			if (globalScoreUNL.mundoToLoad == 1)
			{
				currentNumScene = 1;
			}
			if (globalScoreUNL.mundoToLoad == 2)
			{
				currentNumScene = 11;
			}
			if (globalScoreUNL.mundoToLoad == 3)
			{
				currentNumScene = 21;
			}
		}
		// Walks this object's direct children; the loop's local `transform` shadows the
		// component's own transform for the rest of each pass.
		System.Collections.IEnumerator enumerator = UnityScript.Lang.UnityRuntimeServices.GetEnumerator(transform);
		while (enumerator.MoveNext())
		{
			object current = enumerator.Current;
			if (!(current is UnityEngine.Transform))
			{
				current = RuntimeServices.Coerce(current, typeof(UnityEngine.Transform));
			}
			UnityEngine.Transform transform = (UnityEngine.Transform)current;
			Renderer renderer2 = (Renderer)transform.GetComponent(typeof(Renderer));
			UnityScript.Lang.UnityRuntimeServices.Update(enumerator, transform);
			// Children without a Renderer are skipped and keep their look.
			if (!renderer2)
			{
				continue;
			}
			// Worked example: a numSceneEditor of 15 fails `<= 10`, passes `<= 20` and gives each
			// child text2. A value above 30 matches no branch, so the children keep their current
			// textures.
			if (currentNumScene <= 10)
			{
				renderer2.material.mainTexture = text1;
				// Clearing the two unused texture fields drops this component's references to
				// them. Repeating this for each child has no further effect.
				text2 = null;
				text3 = null;
			}
			else if (currentNumScene <= 20)
			{
				renderer2.material.mainTexture = text2;
				text1 = null;
				text3 = null;
			}
			else if (currentNumScene <= 30)
			{
				renderer2.material.mainTexture = text3;
				// In the third band only, the children named Cylinder001, Object005 and mangas
				// have their renderers disabled.
				if (renderer2.transform.name == "Cylinder001")
				{
					renderer2.enabled = false;
				}
				if (renderer2.transform.name == "Object005")
				{
					renderer2.enabled = false;
				}
				if (renderer2.transform.name == "mangas")
				{
					renderer2.enabled = false;
				}
				text1 = null;
				text2 = null;
			}
		}
	}

	public virtual void Main()
	{
	}
}

[System.Serializable]
public class molinoAspas : MonoBehaviour
{
	public float speed;

	/// <summary>
	/// Must be assigned in the inspector and must contain a clip named "Molino", or Start fails on
	/// the indexer.
	/// </summary>
	public UnityEngine.Animation animationTarget;

	public molinoAspas()
	{
		speed = 1.0f;
	}

	public virtual void Start()
	{
		animationTarget.wrapMode = UnityEngine.WrapMode.Loop;
		// Random.value lies in [0, 1]; with the default speed of 1, the clip plays at 0.9 above
		// one half and at 1.1 otherwise, so windmills in the same scene drift out of step.
		if (UnityEngine.Random.value > 0.5f)
		{
			speed -= 0.1f;
		}
		else
		{
			speed += 0.1f;
		}
		animationTarget["Molino"].speed = speed;
		animationTarget.Play("Molino");
	}

	public virtual void Main()
	{
	}
}

[System.Serializable]
public class motoDesparrameA : MonoBehaviour
{
	/// <summary>
	/// Forward speed in units per second along the object's negative up axis.
	/// </summary>
	public float speed;

	/// <summary>
	/// Sideways speed in units per second, before it is scaled by `smooth`.
	/// </summary>
	public float speed_lateral;

	/// <summary>
	/// Signed running sideways offset, accumulated without the `smooth` factor. It is compared
	/// against ±1.5 and ±2 to decide when to slow down and turn.
	/// </summary>
	private float lateral;

	/// <summary>
	/// Sideways direction, always +1 or −1.
	/// </summary>
	private float side;

	/// <summary>
	/// Sideways easing factor kept between 0.001 and 1; it shrinks while heading outward past ±1.5
	/// and grows back while returning.
	/// </summary>
	private float smooth;

	private UnityEngine.Vector3 velocity;

	private UnityEngine.Vector3 lastPosition;

	private UnityEngine.Transform motoMalla;

	/// <summary>
	/// Seconds since the last direction flip, which keeps `side` from flipping on consecutive
	/// frames.
	/// </summary>
	private float waitChangeSide;

	private bool once;

	public motoDesparrameA()
	{
		speed = 30f;
		speed_lateral = 1f;
		side = 1f;
		smooth = 1f;
	}

	public virtual void Start()
	{
		StartCoroutine(ZallaNia.destroyAfterSeconds(transform, 10));
		velocity = new UnityEngine.Vector3(0f, 0f, 0f);
		lastPosition = transform.position;
		// Looks for a direct child named "Moto"; Update reorients it every frame, so it must
		// exist.
		motoMalla = transform.Find("Moto");
	}

	public virtual void Update()
	{
		// Randomization runs once, on the first Update. Example: num 0.3 adds 2 and then 15,
		// giving a speed_lateral of 18, and keeps side at 1. Num 0.2 gives a speed_lateral of 0
		// and a speed of 25, so the object never moves sideways. Num 0.9 changes neither speed but
		// flips side to −1.
		if (!once)
		{
			once = true;
			float num = UnityEngine.Random.value;
			if (num <= 0.25f)
			{
				speed_lateral -= 1f;
			}
			else if (num <= 0.5f)
			{
				speed_lateral += 2f;
			}
			else if (num <= 0.75f)
			{
				speed_lateral += 1f;
			}
			if (num <= 0.25f)
			{
				speed -= 5f;
			}
			else if (num <= 0.5f)
			{
				speed_lateral += 15f;
			}
			else if (num <= 0.75f)
			{
				speed_lateral += 10f;
			}
			if (num > 0.5f)
			{
				side *= -1f;
			}
		}
		// Moves along negative local up at `speed` units per second, independent of frame rate.
		transform.position = transform.position + transform.up * UnityEngine.Time.deltaTime * speed * -1f;
		waitChangeSide += UnityEngine.Time.deltaTime;
		// When the offset passes ±2 and more than ten current-frame durations have passed since
		// the last flip, the direction reverses and the timer restarts.
		if (UnityEngine.Mathf.Abs(lateral) > 2f)
		{
			if (!(waitChangeSide <= UnityEngine.Time.deltaTime * 10f))
			{
				waitChangeSide = 0f;
				side *= -1f;
			}
		}
		// The four blocks below ease the sideways motion. Past ±1.5 and heading further out,
		// smooth shrinks; past ±1.5 and heading back, it grows toward 1. Inside ±1.5 it is left
		// unchanged.
		if (!(lateral <= 1.5f) && !(side <= 0f))
		{
			smooth -= UnityEngine.Time.deltaTime * 2f * speed_lateral;
			if (!(smooth >= 0f))
			{
				// The value is clamped to 0.001 rather than 0, so a little sideways motion
				// remains.
				smooth = 1E-03f;
			}
		}
		if (!(lateral <= 1.5f) && !(side >= 0f))
		{
			smooth += UnityEngine.Time.deltaTime * 2f * speed_lateral;
			if (!(smooth <= 1f))
			{
				smooth = 1f;
			}
		}
		if (!(lateral >= -1.5f) && !(side >= 0f))
		{
			smooth -= UnityEngine.Time.deltaTime * 2f * speed_lateral;
			if (!(smooth >= 0f))
			{
				smooth = 1E-03f;
			}
		}
		if (!(lateral >= -1.5f) && !(side <= 0f))
		{
			smooth += UnityEngine.Time.deltaTime * 2f * speed_lateral;
			if (!(smooth <= 1f))
			{
				smooth = 1f;
			}
		}
		// lateral ignores `smooth`, so it runs ahead of the real sideways displacement on the next
		// line. The turn-around therefore follows this notional offset, not the actual position.
		lateral += UnityEngine.Time.deltaTime * speed_lateral * side;
		transform.position = transform.position + transform.right * UnityEngine.Time.deltaTime * speed_lateral * side * smooth;
		// The displacement over one frame gives the direction of travel, which the child mesh is
		// turned to face.
		velocity = transform.position - lastPosition;
		lastPosition = transform.position;
		motoMalla.forward = velocity.normalized;
		// Banks the child around its own z axis by up to 10 degrees against the sideways
		// direction, scaled by smooth so the lean eases with the weave.
		motoMalla.Rotate(0f, 0f, side * smooth * -10f, UnityEngine.Space.Self);
	}

	public virtual void Main()
	{
	}
}

[System.Serializable]
public class mover : MonoBehaviour
{
	public virtual void Update()
	{
		// Adds 10 units per second along world x, scaled by frame time. The position is copied,
		// changed and written back because a Vector3 returned by a property cannot be modified in
		// place.
		float x = transform.position.x + UnityEngine.Time.deltaTime * 10f;
		UnityEngine.Vector3 position = transform.position;
		position.x = x;
		transform.position = position;
	}

	public virtual void Main()
	{
	}
}
