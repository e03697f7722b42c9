// The story mode's manager: score, stars and unlock of each of the 30 stages
// (1-10 forest, 11-20 city, 21-30 route), the unlocked power ups, the new power up
// scenes still to be seen, the stage to load next and the menu music.
// It lives on the object tagged "ScoreManager" and stays from level to level;
// what must outlive a run is kept in PlayerPrefs.
using UnityEngine;

[System.Serializable]
public class ScoreManagerGlobal : MonoBehaviour {

	public int sceneToLoad = 1;			// stage that "Loading" loads next (31 = the ending)

	// the last stage played, for the scores screen
	public int sceneMAX;				// shoes in the stage
	public int sceneZapasScore;			// shoes picked up
	public int scenePuntuacion;			// points made
	public bool newRecord;				// better than the saved score: write it

	// power ups unlocked, one use of each per stage
	public bool turbo;
	public bool numFantasma;
	public bool numEscudo;
	public bool numIman;

	// scenes showing a new power up, shown once before the city / the route
	public bool showFantasmaEscene = true;
	public bool showImanEscene = true;

	public bool isSoundMusic;			// the menu music is playing (playMusic / stopMusic)

	private int[] puntuaciones = new int[31];	// best score of each stage, -1 while locked
	private int[] estrellas = new int[31];		// stars of each stage, 0 to 5
	private AudioSource music;

	public int scene02Final { get { return puntuaciones[2]; } }
	public int scene01Estrellas { get { return estrellas[1]; } }
	public int scene02Estrellas { get { return estrellas[2]; } }
	public int scene03Estrellas { get { return estrellas[3]; } }
	public int scene04Estrellas { get { return estrellas[4]; } }
	public int scene05Estrellas { get { return estrellas[5]; } }
	public int scene06Estrellas { get { return estrellas[6]; } }
	public int scene07Estrellas { get { return estrellas[7]; } }
	public int scene08Estrellas { get { return estrellas[8]; } }
	public int scene09Estrellas { get { return estrellas[9]; } }
	public int scene10Estrellas { get { return estrellas[10]; } }
	public int scene11Estrellas { get { return estrellas[11]; } }
	public int scene12Estrellas { get { return estrellas[12]; } }
	public int scene13Estrellas { get { return estrellas[13]; } }
	public int scene14Estrellas { get { return estrellas[14]; } }
	public int scene15Estrellas { get { return estrellas[15]; } }
	public int scene16Estrellas { get { return estrellas[16]; } }
	public int scene17Estrellas { get { return estrellas[17]; } }
	public int scene18Estrellas { get { return estrellas[18]; } }
	public int scene19Estrellas { get { return estrellas[19]; } }
	public int scene20Estrellas { get { return estrellas[20]; } }
	public int scene21Estrellas { get { return estrellas[21]; } }
	public int scene22Estrellas { get { return estrellas[22]; } }
	public int scene23Estrellas { get { return estrellas[23]; } }
	public int scene24Estrellas { get { return estrellas[24]; } }
	public int scene25Estrellas { get { return estrellas[25]; } }
	public int scene26Estrellas { get { return estrellas[26]; } }
	public int scene27Estrellas { get { return estrellas[27]; } }
	public int scene28Estrellas { get { return estrellas[28]; } }
	public int scene29Estrellas { get { return estrellas[29]; } }
	public int scene30Estrellas { get { return estrellas[30]; } }

	public virtual void Awake () {
		DontDestroyOnLoad(gameObject);
		music = (AudioSource)GetComponent(typeof(AudioSource));
		for (int i = 1; i <= 30; i++)
		{
			puntuaciones[i] = (i == 1) ? 0 : -1;
			if (PlayerPrefs.HasKey(keyFinal(i))) puntuaciones[i] = PlayerPrefs.GetInt(keyFinal(i));
			if (PlayerPrefs.HasKey(keyEstrellas(i))) estrellas[i] = PlayerPrefs.GetInt(keyEstrellas(i));
		}
		if (PlayerPrefs.HasKey("turbo")) turbo = PlayerPrefs.GetInt("turbo") == 1;
		if (PlayerPrefs.HasKey("numFantasma")) numFantasma = PlayerPrefs.GetInt("numFantasma") == 1;
		if (PlayerPrefs.HasKey("numEscudo")) numEscudo = PlayerPrefs.GetInt("numEscudo") == 1;
		if (PlayerPrefs.HasKey("numIman")) numIman = PlayerPrefs.GetInt("numIman") == 1;
		if (PlayerPrefs.HasKey("showFantasmaEscene")) showFantasmaEscene = PlayerPrefs.GetInt("showFantasmaEscene") == 1;
		if (PlayerPrefs.HasKey("showImanEscene")) showImanEscene = PlayerPrefs.GetInt("showImanEscene") == 1;
	}

	// the scenes set the unlocks and the seen scenes just before loading the next level
	public virtual void OnLevelWasLoaded (int level) {
		PlayerPrefs.SetInt("turbo", turbo ? 1 : 0);
		PlayerPrefs.SetInt("numFantasma", numFantasma ? 1 : 0);
		PlayerPrefs.SetInt("numEscudo", numEscudo ? 1 : 0);
		PlayerPrefs.SetInt("numIman", numIman ? 1 : 0);
		PlayerPrefs.SetInt("showFantasmaEscene", showFantasmaEscene ? 1 : 0);
		PlayerPrefs.SetInt("showImanEscene", showImanEscene ? 1 : 0);
	}

	public virtual int getScore (int numScene) {
		return puntuaciones[numScene];
	}

	public virtual int getEstrellas (int numScene) {
		return estrellas[numScene];
	}

	// a new record: keeps its points and stars, and unlocks the next stage
	public virtual void writeEstrellas (int numScene, int numEstrellas) {
		puntuaciones[numScene] = scenePuntuacion;
		estrellas[numScene] = numEstrellas;
		PlayerPrefs.SetInt(keyFinal(numScene), scenePuntuacion);
		PlayerPrefs.SetInt(keyEstrellas(numScene), numEstrellas);
		if (numScene < 30 && puntuaciones[numScene + 1] < 0)
		{
			puntuaciones[numScene + 1] = 0;
			PlayerPrefs.SetInt(keyFinal(numScene + 1), 0);
		}
	}

	// level of the stage sceneToLoad: "01scene" to "30scene"
	public virtual string getStringScene () {
		return sceneToLoad.ToString("00") + "scene";
	}

	public virtual void playMusic () {
		isSoundMusic = true;
		if (!music.isPlaying) music.Play();
	}

	public virtual void stopMusic () {
		isSoundMusic = false;
		music.Stop();
	}

	private string keyFinal (int numScene) { return "scene" + numScene.ToString("00") + "Final"; }
	private string keyEstrellas (int numScene) { return "scene" + numScene.ToString("00") + "Estrellas"; }
}
