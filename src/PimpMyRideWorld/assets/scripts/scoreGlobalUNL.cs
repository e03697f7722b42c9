/*
 * Keeps a persistent, game-wide record of the player's progress: best distances, coins, power-up
 * counts, owned and selected characters, bikes and customisations, plus 53 regular missions and 12
 * monthly ones. Awake loads each value from PlayerPrefs wherever its key exists. It then builds
 * the mission objects and sorts them by stored state into a not-complete queue, a completed list
 * and up to three active slots, and it picks the monthly mission that matches the current calendar
 * month. finishMission, finishMonthlyMission and resetMision move missions between those lists and
 * slots. writeToDisk writes the fields and mission states back under the same keys they were read
 * from, indexing the mission arrays that Awake fills, so Awake must have run first.
 */
using UnityEngine;
using System;
#pragma warning disable 219;
#pragma warning disable 114;
#pragma warning disable 108;

[Serializable()]
public class scoreGlobalUNL : MonoBehaviour {
	
	public  string GreekeyApp = "GREE_APP_ID" ;
	public  string GreekeyLeaderBoard = "GREE_LEADERBOARD_ID" ;
	public  string GreeUserId ;
	public  int numRuns ;
	public  bool aPayVersion ;
	public  UnityEngine.Font fontcjk ;
	public  bool dieWin ;
	public  int firstTime ;
	public  bool isGhost01 ;
	public  string alias01Ghost ;
	public  int value01Ghost ;
	public  bool isGhost02 ;
	public  string alias02Ghost ;
	public  int value02Ghost ;
	public  bool isGhost03 ;
	public  string alias03Ghost ;
	public  int value03Ghost ;
	private float  oldVolume  =  1 ;
	/// <summary>
	/// Read only when trucarMision is set: a mission with this index and no saved state starts
	/// active, provided the index is 3 or more.
	/// </summary>
	public  int myMission  =  15 ;
	/// <summary>
	/// When true, mission 0 starts inactive and mission myMission starts active, but only for
	/// missions that have no saved state key yet.
	/// </summary>
	public  bool trucarMision ;
	public  bool isGameCenterAvalible ;
	public  int social ;
	public  UnityEngine.WWW www ;
	public  bool isInitBulky ;
	public  bool initDownload ;
	/// <summary>
	/// Awake zeroes the three best distances before loading them, so a missing key leaves 0; they
	/// are stored under keys ending in "UNL".
	/// </summary>
	public  int maxDistance01 ;
	public  int maxDistance02 ;
	public  int maxDistance03 ;
	/// <summary>
	/// Stored under "totalCoinsUNL"; finishMonthlyMission adds coin rewards to it before saving.
	/// </summary>
	public  int totalCoins ;
	public  int city ;
	public    int  route ;
	public  int history  =  1 ;
	public  int numTurboPU ;
	public  int numBebidaPU ;
	public  int numFantasma ;
	public  int numImanPU ;
	public  int numAgility ;
	/// <summary>
	/// Awake resets this to 1 before loading, so 1 is the value whenever no "doubleCoin" key has
	/// been saved.
	/// </summary>
	public  int doubleCoin  =  1 ;
	public  int packPremium ;
	public  int packPower ;
	public  int packStarter ;
	public  int numEscudoPU ;
	public  int numBoost01PU ;
	public  int numBoost02PU ;
	public  int numextraLifePU ;
	/// <summary>
	/// Ownership values for characters 2 to 6, saved under keys with the same names; a missing key
	/// leaves 0.
	/// </summary>
	public    int  character02 ;
	public  int character03 ;
	public  int character04 ;
	public  int character05 ;
	public  int character06 ;
	public    int  bike02 ;
	public  int bike03 ;
	public  int bike04 ;
	public  int bike05 ;
	public  int bike06 ;
	/// <summary>
	/// Selections default to 1 and keep that value when no saved key exists.
	/// </summary>
	public  int selectedCharacter  =  1 ;
	public  int selectedBike  =  1 ;
	public  int selectedCustom  =  1 ;
	/// <summary>
	/// These wanted selections are neither loaded in Awake nor written by writeToDisk, so they live
	/// only for the session.
	/// </summary>
	public  int want_selectedCharacter  =  1 ;
	public  int want_selectedBike  =  1 ;
	public  int want_selectedCustom  =  1 ;
    /// <summary>
    /// Customisation values for slots 2 to 7, persisted under keys matching their names, like the
    /// characters and bikes.
    /// </summary>
    public int custom02;
    public int custom03;
    public int custom04;
    public int custom05;
    public int custom06;
    public int custom07;
	public int isInApp ;
	public bool watchedTrailer ;
	public bool purchasedSingle ;
	public bool usedRocket ;
	public bool exahustion ;
	public bool rampa ;
	public int malos ;
	public int numPinata ;
	public  int power1Cost  =  200 ;
    public int power2Cost = 300;
    public int power3Cost = 400;
    public int power4Cost = 500;
    public int power5Cost = 600;
	public  int single01Cost  =  1000 ;
    public int single02Cost = 1000;
    public int single03Cost = 1000;
    public int single04Cost = 1000;
	public  int character02Cost  =  1100 ;
    public int character03Cost = 1200;
    public int character04Cost = 1300;
    public int character05Cost=1300;
    public int character06Cost = 1300;
	public  int bike02Cost  =  1100 ;
    public int bike03Cost = 1200;
    public int bike04Cost = 1300;
    public int bike05Cost = 1300;
    public int bike06Cost = 1300;
    public int custom02Cost = 2000;
    public int custom03Cost = 3000;
    public int custom04Cost = 4000;
    public int custom05Cost = 5000;
    public int custom06Cost = 6000;
    public int custom07Cost = 7000;
	//Misiones
	public UnityScript.Lang.Array missionsArray ;
	/// <summary>
	/// missionsArray holds all 53 missions in index order and is what writeToDisk walks;
	/// missionsNoComplete is the queue that finishMission refills slots from, and missionsComplete
	/// collects finished ones.
	/// </summary>
	public UnityScript.Lang.Array missionsNoComplete ;
	public UnityScript.Lang.Array missionsComplete ;
	public UnityScript.Lang.Array missionsMonthlyArray ;
	/// <summary>
	/// At most three missions with estado 1 occupy these slots; finishMission refills an emptied
	/// slot from the front of missionsNoComplete.
	/// </summary>
	public genericMision activeM1 ;
	public genericMision activeM2 ;
	public genericMision activeM3 ;
	/// <summary>
	/// Awake always leaves this non-null, because every calendar month 1 to 12 maps to one of the
	/// monthly missions 101 to 112; it may still carry estado 2 if already finished.
	/// </summary>
	public genericMision activeMonthly ;
    public Material coinMaterial;
    public Texture coinTexture;
    public Texture coinTextureNormal;
    public int mundoToLoad  =  1 ;
    public int googleOrAmazon  =  1 ;
	public bool androidINAP ;
	public int androidINAPTrans =  0 ;
    public int upgradeApp;
    public int numRaces;
    public string doubleCoinPrice = "---";
    public int shouldTuto;
	
	public scoreGlobalUNL () {
	}
	
	/// <summary>
	/// Forces social to 1 again after Awake and asks Unity to release assets that nothing
	/// references.
	/// </summary>
	public  virtual void  Start (){	  //Siempre social == 1
		social = 1 ;
		UnityEngine.Resources.UnloadUnusedAssets();
	}
	
	public  virtual void  OnApplicationQuit (){
	}
	
	public  virtual void  OnApplicationPause ( bool pause  ){

	}
	
	/// <summary>
	/// Runs before Start; loads saved state and builds the mission lists, which writeToDisk,
	/// finishMission and resetMision all depend on.
	/// </summary>
	public  virtual void  Awake (){
		GameGlobal.GetInstance() ;
		androidINAPTrans = 0 ;
		// Keeps this object alive across scene loads, so the loaded progress and mission lists
		// survive level changes.
		DontDestroyOnLoad(gameObject) ;
		fontcjk = null ;
		maxDistance01 = 0 ;
		maxDistance02 = 0 ;
		maxDistance03 = 0 ;
		doubleCoin = 1 ;
		// aPayVersion seeds history and isInApp, but history is then set to 0, so only a saved
		// "history" key changes it; isInApp keeps this seed unless an "isInApp" key exists.
		if (aPayVersion)
		{
			history = 1 ;
			isInApp = 1 ;
		}
		else
		{
			history = 0 ;
			isInApp = 0 ;
		}
		history = 0 ;
        if (PlayerPrefs.HasKey("shouldTuto"))
            shouldTuto = PlayerPrefs.GetInt("shouldTuto");
		// Each value is read only if its key exists, so on a fresh install fields keep their
		// initialisers or the values set just above.
		if (PlayerPrefs.HasKey("maxDistance01UNL"))
		{
			maxDistance01 = PlayerPrefs.GetInt("maxDistance01UNL") ;
		}
		if (PlayerPrefs.HasKey("maxDistance02UNL"))
		{
			maxDistance02 = PlayerPrefs.GetInt("maxDistance02UNL") ;
		}
		if (PlayerPrefs.HasKey("maxDistance03UNL"))
		{
			maxDistance03 = PlayerPrefs.GetInt("maxDistance03UNL") ;
		}
		if (PlayerPrefs.HasKey("totalCoinsUNL"))
		{
			totalCoins = PlayerPrefs.GetInt("totalCoinsUNL") ;
		}
		if (PlayerPrefs.HasKey("numTurboPU"))
		{
			numTurboPU = PlayerPrefs.GetInt("numTurboPU") ;
		}
		if (PlayerPrefs.HasKey("numBebidaPU"))
		{
			numBebidaPU = PlayerPrefs.GetInt("numBebidaPU") ;
		}
		if (PlayerPrefs.HasKey("numFantasma"))
		{
			numFantasma = PlayerPrefs.GetInt("numFantasma") ;
		}
		if (PlayerPrefs.HasKey("numImanPU"))
		{
			numImanPU = PlayerPrefs.GetInt("numImanPU") ;
		}
		if (PlayerPrefs.HasKey("numAgility"))
		{
			numAgility = PlayerPrefs.GetInt("numAgility") ;
		}
		if (PlayerPrefs.HasKey("numEscudoPU"))
		{
			numEscudoPU = PlayerPrefs.GetInt("numEscudoPU") ;
		}
		if (PlayerPrefs.HasKey("numBoost01PU"))
		{
			numBoost01PU = PlayerPrefs.GetInt("numBoost01PU") ;
		}
		if (PlayerPrefs.HasKey("numBoost02PU"))
		{
			numBoost02PU = PlayerPrefs.GetInt("numBoost02PU") ;
		}
		if (PlayerPrefs.HasKey("numextraLifePU"))
		{
			numextraLifePU = PlayerPrefs.GetInt("numextraLifePU") ;
		}
        if (PlayerPrefs.HasKey("character02"))
        {
            character02 = PlayerPrefs.GetInt("character02") ;
        }
		if (PlayerPrefs.HasKey("character03"))
		{
			character03 = PlayerPrefs.GetInt("character03") ;
		}
		if (PlayerPrefs.HasKey("character04"))
		{
			character04 = PlayerPrefs.GetInt("character04") ;
		}
		if (PlayerPrefs.HasKey("character05"))
		{
			character05 = PlayerPrefs.GetInt("character05") ;
		}
		if (PlayerPrefs.HasKey("character06"))
		{
			character06 = PlayerPrefs.GetInt("character06") ;
		}
		if (PlayerPrefs.HasKey("selectedCharacter"))
		{
			selectedCharacter = PlayerPrefs.GetInt("selectedCharacter") ;
		}
		if (PlayerPrefs.HasKey("bike02"))
		{
			bike02 = PlayerPrefs.GetInt("bike02") ;
		}
		if (PlayerPrefs.HasKey("bike03"))
		{
			bike03 = PlayerPrefs.GetInt("bike03") ;
		}
		if (PlayerPrefs.HasKey("bike04"))
		{
			bike04 = PlayerPrefs.GetInt("bike04") ;
		}
		if (PlayerPrefs.HasKey("bike05"))
		{
			bike05 = PlayerPrefs.GetInt("bike05") ;
		}
		if (PlayerPrefs.HasKey("bike06"))
		{
			bike06 = PlayerPrefs.GetInt("bike06") ;
		}
		if (PlayerPrefs.HasKey("selectedBike"))
		{
			selectedBike = PlayerPrefs.GetInt("selectedBike") ;
		}
		if (PlayerPrefs.HasKey("custom02"))
		{
			custom02 = PlayerPrefs.GetInt("custom02") ;
		}
		if (PlayerPrefs.HasKey("custom03"))
		{
			custom03 = PlayerPrefs.GetInt("custom03") ;
		}
		if (PlayerPrefs.HasKey("custom04"))
		{
			custom04 = PlayerPrefs.GetInt("custom04") ;
		}
		if (PlayerPrefs.HasKey("custom05"))
		{
			custom05 = PlayerPrefs.GetInt("custom05") ;
		}
		if (PlayerPrefs.HasKey("custom06"))
		{
			custom06 = PlayerPrefs.GetInt("custom06") ;
		}
		if (PlayerPrefs.HasKey("custom07"))
		{
			custom07 = PlayerPrefs.GetInt("custom07") ;
		}
		if (PlayerPrefs.HasKey("selectedCustom"))
		{
			selectedCustom = PlayerPrefs.GetInt("selectedCustom") ;
		}
		if (PlayerPrefs.HasKey("city"))
		{
			city = PlayerPrefs.GetInt("city") ;
		}
		if (PlayerPrefs.HasKey("route"))
		{
			route = PlayerPrefs.GetInt("route") ;
		}
		if (PlayerPrefs.HasKey("history"))
		{
			history = PlayerPrefs.GetInt("history") ;
		}
		if (PlayerPrefs.HasKey("doubleCoin"))
		{
			doubleCoin = PlayerPrefs.GetInt("doubleCoin") ;
		}
		if (PlayerPrefs.HasKey("packPremium"))
		{
			packPremium = PlayerPrefs.GetInt("packPremium") ;
		}
		if (PlayerPrefs.HasKey("packPower"))
		{
			packPower = PlayerPrefs.GetInt("packPower") ;
		}
		if (PlayerPrefs.HasKey("packStarter"))
		{
			packStarter = PlayerPrefs.GetInt("packStarter") ;
		}
		if (PlayerPrefs.HasKey("isInApp"))
		{
			isInApp = PlayerPrefs.GetInt("isInApp") ;
		}
		if (PlayerPrefs.HasKey("firstTime"))
		{
			firstTime = PlayerPrefs.GetInt("firstTime") ;
		}
		if (PlayerPrefs.HasKey("upgradeApp"))
		{
			upgradeApp = PlayerPrefs.GetInt("upgradeApp") ;
		}
		// These per-session flags and counters are reset on every Awake and are not written by
		// writeToDisk.
		social = 1 ;
		watchedTrailer = false ;
		purchasedSingle = false ;
		usedRocket = false ;
		exahustion = false ;
		rampa = false ;
		malos = 0 ;
		numPinata = 0 ;
		// The lists are rebuilt from scratch each Awake, so nothing from a previous instance
		// carries over.
		missionsArray = new UnityScript.Lang.Array() ;
		missionsNoComplete = new UnityScript.Lang.Array() ;
		missionsComplete = new UnityScript.Lang.Array() ;
		int i ;
		genericMision mis  =  null ;
		// Creates missions 0 to 52; num equals the loop index, so a mission's position in
		// missionsArray equals its num, which writeToDisk relies on.
		for (i = 0; (i < 53); i++)
		{
			 mis = new genericMision() ;
			 mis.num = i ;
			// The keys set here are the ones the HasKey lookups below and writeToDisk use, so they
			// must be set before any state is read.
			mis.setkeyEstado(i) ;
			mis.setkeyNumCompletado(i) ;
			// Fixed difficulty per mission index, on a scale from 1 to 5.
			switch (i)
			{
				case 0:
					mis.dificult = 1 ;
					break;
				case 1:
					mis.dificult = 1 ;
					break;
				case 2:
					mis.dificult = 1 ;
					break;
				case 3:
					mis.dificult = 1 ;
					break;
				case 4:
					mis.dificult = 1 ;
					break;
				case 5:
					mis.dificult = 2 ;
					break;
				case 6:
					mis.dificult = 3 ;
					break;
				case 7:
					mis.dificult = 2 ;
					break;
				case 8:
					mis.dificult = 3 ;
					break;
				case 9:
					mis.dificult = 2 ;
					break;
				case 10:
					mis.dificult = 3 ;
					break;
				case 11:
					mis.dificult = 2 ;
					break;
				case 12:
					mis.dificult = 2 ;
					break;
				case 13:
					mis.dificult = 4 ;
					break;
				case 14:
					mis.dificult = 2 ;
					break;
				case 15:
					mis.dificult = 4 ;
					break;
				case 16:
					mis.dificult = 2 ;
					break;
				case 17:
					mis.dificult = 4 ;
					break;
				case 18:
					mis.dificult = 2 ;
					break;
				case 19:
					mis.dificult = 3 ;
					break;
				case 20:
					mis.dificult = 4 ;
					break;
				case 21:
					mis.dificult = 1 ;
					break;
				case 22:
					mis.dificult = 3 ;
					break;
				case 23:
					mis.dificult = 3 ;
					break;
				case 24:
					mis.dificult = 4 ;
					break;
				case 25:
					mis.dificult = 4 ;
					break;
				case 26:
					mis.dificult = 3 ;
					break;
				case 27:
					mis.dificult = 4 ;
					break;
				case 28:
					mis.dificult = 4 ;
					break;
				case 29:
					mis.dificult = 2 ;
					break;
				case 30:
					mis.dificult = 3 ;
					break;
				case 31:
					mis.dificult = 4 ;
					break;
				case 32:
					mis.dificult = 2 ;
					break;
				case 33:
					mis.dificult = 3 ;
					break;
				case 34:
					mis.dificult = 5 ;
					break;
				case 35:
					mis.dificult = 4 ;
					break;
				case 36:
					mis.dificult = 5 ;
					break;
				case 37:
					mis.dificult = 5 ;
					break;
				case 38:
					mis.dificult = 5 ;
					break;
				case 39:
					mis.dificult = 4 ;
					break;
				case 40:
					mis.dificult = 4 ;
					break;
				case 41:
					mis.dificult = 5 ;
					break;
				case 42:
					mis.dificult = 4 ;
					break;
				case 43:
					mis.dificult = 5 ;
					break;
				case 44:
					mis.dificult = 5 ;
					break;
				case 45:
					mis.dificult = 3 ;
					break;
				case 46:
					mis.dificult = 5 ;
					break;
				case 47:
					mis.dificult = 5 ;
					break;
				case 48:
					mis.dificult = 5 ;
					break;
				case 49:
					mis.dificult = 5 ;
					break;
				case 50:
					mis.dificult = 1 ;
					break;
				case 51:
					mis.dificult = 1 ;
					break;
				case 52:
					mis.dificult = 1 ;
					break;
				case 53:
					mis.dificult = 1 ;
					break;
			}
			// A saved state always wins. Otherwise missions 0 to 2 start active, except mission 0
			// under trucarMision, and all others start at 0. For example, on a fresh install
			// without trucarMision, missions 0, 1 and 2 get estado 1 and missions 3 to 52 get 0.
			if (PlayerPrefs.HasKey(mis.estadoKey))
			{
				mis.estado = PlayerPrefs.GetInt(mis.estadoKey) ;
			}
			else if (i < 3)
			{
				if ((trucarMision && (i == 0)))
				{
					mis.estado = 0 ;
				}
				else
				{
					mis.estado = 1 ;
				}
			}
			else if ((trucarMision && (i == myMission)))
			{
				mis.estado = 1 ;
			}
			else
			{
				mis.estado = 0 ;
			}
			// Progress count defaults to 0 when nothing is saved.
			if (PlayerPrefs.HasKey(mis.numCompletadoKey))
			{
				mis.numCompletado = PlayerPrefs.GetInt(mis.numCompletadoKey) ;
			}
			else
			{
				mis.numCompletado = 0 ;
			}
			missionsArray.Add(mis) ;
		}
		activeM1 = null ;
		activeM2 = null ;
		activeM3 = null ;
		activeMonthly = null ;
		// A second pass sorts the missions in index order. Estado 0 goes to the queue, estado 1
		// fills the first empty slot of M1, M2 and M3, and estado 2 goes to the completed list. On
		// a fresh install this gives M1=0, M2=1, M3=2 with 3 to 52 queued; a fourth mission with
		// estado 1 lands in no list or slot.
		for (i = 0; (i < 53); i++)
		{
			mis = (genericMision)missionsArray[i];
			if (mis.estado == 0)
			{
				missionsNoComplete.Add(mis) ;
			}
			else if (mis.estado == 1)
			{
				if (activeM1 == null)
				{
					activeM1 = mis ;
				}
				else if (activeM2 == null)
				{
					activeM2 = mis ;
				}
				else if (activeM3 == null)
				{
					activeM3 = mis ;
				}
			}
			else if (mis.estado == 2)
			{
				missionsComplete.Add(mis) ;
			}
		}
		// Uses the local calendar month 1 to 12; entry i matches when i minus 100 equals the
		// month, so in March entry 103 matches.
		DateTime actual = System.DateTime.Now ;
		int imonth = actual.Month ;
		missionsMonthlyArray = new UnityScript.Lang.Array() ;
		genericMision monthly  =  null ;
		for (i = 101; (i < 113); i++)
		{
			 monthly = new genericMision() ;
			 monthly.num = i ;
			monthly.setkeyEstado(i) ;
			monthly.setkeyNumCompletado(i) ;
			monthly.dificult = 1 ;
			// With saved state, the current month's entry is promoted from 0 to 1 and becomes
			// activeMonthly whatever its state; other months keep their saved values.
			if (PlayerPrefs.HasKey(monthly.estadoKey))
			{
				monthly.estado = PlayerPrefs.GetInt(monthly.estadoKey) ;
				if (((i - 100) == imonth))
				{
					if (monthly.estado == 0)
					{
						monthly.estado = 1 ;
					}
					activeMonthly = monthly ;
				}
			}
			else if ((i - 100) == imonth)
			{
				monthly.estado = 1 ;
			}
			else
			{
				monthly.estado = 0 ;
			}
			if (PlayerPrefs.HasKey(monthly.numCompletadoKey))
			{
				monthly.numCompletado = PlayerPrefs.GetInt(monthly.numCompletadoKey) ;
			}
			else
			{
				monthly.numCompletado = 0 ;
			}
			missionsMonthlyArray.Add(monthly) ;
			// Covers the current month when it had no saved state, since activeMonthly is assigned
			// above only when a key exists.
			if ((monthly.estado == 1) && ((i - 100) == imonth))
			{
				activeMonthly = monthly ;
			}
		}
	}
	
	/// <summary>
	/// Writes every loaded field and the state and progress of all missions back under the keys
	/// Awake reads, so a value changed here survives to the next Awake.
	/// </summary>
	public  virtual void  writeToDisk (){
        PlayerPrefs.SetInt("maxDistance01UNL", maxDistance01);
        PlayerPrefs.SetInt("maxDistance02UNL", maxDistance02);
        PlayerPrefs.SetInt("maxDistance03UNL", maxDistance03);
        PlayerPrefs.SetInt("totalCoinsUNL", totalCoins);
        PlayerPrefs.SetInt("numTurboPU", numTurboPU);
        PlayerPrefs.SetInt("numBebidaPU", numBebidaPU);
        PlayerPrefs.SetInt("numFantasma", numFantasma);
        PlayerPrefs.SetInt("numImanPU", numImanPU);
        PlayerPrefs.SetInt("numAgility", numAgility);
        PlayerPrefs.SetInt("numEscudoPU", numEscudoPU);
        PlayerPrefs.SetInt("numBoost01PU", numBoost01PU);
        PlayerPrefs.SetInt("numBoost02PU", numBoost02PU);
        PlayerPrefs.SetInt("numextraLifePU", numextraLifePU);
        PlayerPrefs.SetInt("character02", character02);
        PlayerPrefs.SetInt("character03", character03);
        PlayerPrefs.SetInt("character04", character04);
        PlayerPrefs.SetInt("character05", character05);
        PlayerPrefs.SetInt("character06", character06);
        PlayerPrefs.SetInt("selectedCharacter", selectedCharacter);
        PlayerPrefs.SetInt("bike02", bike02);
        PlayerPrefs.SetInt("bike03", bike03);
        PlayerPrefs.SetInt("bike04", bike04);
        PlayerPrefs.SetInt("bike05", bike05);
        PlayerPrefs.SetInt("bike06", bike06);
        PlayerPrefs.SetInt("selectedBike", selectedBike);
        PlayerPrefs.SetInt("custom02", custom02);
        PlayerPrefs.SetInt("custom03", custom03);
        PlayerPrefs.SetInt("custom04", custom04);
        PlayerPrefs.SetInt("custom05", custom05);
        PlayerPrefs.SetInt("custom06", custom06);
        PlayerPrefs.SetInt("custom07", custom07);
        PlayerPrefs.SetInt("selectedCustom", selectedCustom);
        PlayerPrefs.SetInt("city", city);
        PlayerPrefs.SetInt("route", route);
        PlayerPrefs.SetInt("history", history);
        PlayerPrefs.SetInt("doubleCoin", doubleCoin);
        PlayerPrefs.SetInt("packPremium", packPremium);
        PlayerPrefs.SetInt("packPower", packPower);
        PlayerPrefs.SetInt("packStarter", packStarter);
        PlayerPrefs.SetInt("isInApp", isInApp);
        PlayerPrefs.SetInt("firstTime", firstTime);
	    PlayerPrefs.SetInt("upgradeApp", upgradeApp);
        PlayerPrefs.SetInt("shouldTuto", shouldTuto);
		int i ;
		genericMision mis ;
		// The fixed counts 53 and 12 match the number of missions Awake creates; the arrays must
		// be filled before this runs.
		for (i = 0; (i < 53); i++)
		{
			mis = (genericMision)missionsArray[i];
			PlayerPrefs.SetInt(mis.estadoKey, mis.estado) ;
			PlayerPrefs.SetInt(mis.numCompletadoKey, mis.numCompletado) ;
		}
		for (i = 0; (i < 12); i++)
		{
			mis = (genericMision)missionsMonthlyArray[i];
			PlayerPrefs.SetInt(mis.estadoKey, mis.estado) ;
			PlayerPrefs.SetInt(mis.numCompletadoKey, mis.numCompletado) ;
		}
	}
	
	/// <summary>
	/// active picks a slot from 1 to 3; any other value changes nothing. The slot's current mission
	/// is reset to 0 and put at the front of the queue. If mission is found in the completed list
	/// by num, it is removed from that list and placed in the slot as active. Its numCompletado is
	/// then set back to oldValue.
	/// </summary>
	public  virtual void  resetMision ( genericMision mission , int active , int oldValue  ){
		int i = 0 ;
		genericMision mis  =  null ;
		// Unshift puts the displaced mission first in the queue, so the next finishMission refills
		// from it before any other waiting mission.
		if ((active == 1))
		{
			activeM1.estado = 0 ;
			missionsNoComplete.Unshift(activeM1) ;
			for (i = 0; (i < missionsComplete.length); i++)
			{
				mis = (genericMision)missionsComplete[i];
				if ((mis.num == mission.num))
				{
					missionsComplete.RemoveAt(i) ;
					activeM1 = mission ;
					activeM1.estado = 1 ;
					activeM1.numCompletado = oldValue ;
					break;
				}
			}
		}
		if ((active == 2))
		{
			activeM2.estado = 0 ;
			missionsNoComplete.Unshift(activeM2) ;
			for (i = 0; (i < missionsComplete.length); i++)
			{
				mis = (genericMision)missionsComplete[i];
				if ((mis.num == mission.num))
				{
					missionsComplete.RemoveAt(i) ;
					activeM2 = mission ;
					activeM2.estado = 1 ;
					activeM2.numCompletado = oldValue ;
					break;
				}
			}
		}
		if ((active == 3))
		{
			activeM3.estado = 0 ;
			missionsNoComplete.Unshift(activeM3) ;
			for (i = 0; (i < missionsComplete.length); i++)
			{
				mis = (genericMision)missionsComplete[i];
				if ((mis.num == mission.num))
				{
					missionsComplete.RemoveAt(i) ;
					activeM3 = mission ;
					activeM3.estado = 1 ;
					activeM3.numCompletado = oldValue ;
					break;
				}
			}
		}
	}
	
	/// <summary>
	/// When dieWin is set, nothing changes. Otherwise each slot holding a mission with the same num
	/// is handled on its own: the mission gets estado 2 and joins the completed list. The slot is
	/// then refilled from the front of the queue, and the new occupant is set active unless Shift
	/// gave null.
	/// </summary>
	public  virtual void  finishMission ( genericMision mission  ){
		if (dieWin)
		{
			return ;
		}
		print("mision superada") ;
		if ((activeM1 != null) && (activeM1.num == mission.num))
		{
			mission.estado = 2 ;
			missionsComplete.Add(mission) ;
			activeM1 = (genericMision)missionsNoComplete.Shift();
			if ((activeM1 != null))
			{
				activeM1.estado = 1 ;
			}
		}
		if ((activeM2 != null) && (activeM2.num == mission.num))
		{
			mission.estado = 2 ;
			missionsComplete.Add(mission) ;
			activeM2 = (genericMision)missionsNoComplete.Shift();
			if ((activeM2 != null))
			{
				activeM2.estado = 1 ;
			}
		}
		if ((activeM3 != null) && (activeM3.num == mission.num))
		{
			mission.estado = 2 ;
			missionsComplete.Add(mission) ;
			activeM3 = (genericMision)missionsNoComplete.Shift();
			if ((activeM3 != null))
			{
				activeM3.estado = 1 ;
			}
		}
	}
	
	/// <summary>
	/// Rewards are keyed by mission num. For example, mission 104 (April) adds 1500 coins and
	/// mission 109 adds 7 boosts; a num outside 101 to 112 is still marked complete but earns
	/// nothing.
	/// </summary>
	public  virtual void  finishMonthlyMission ( genericMision mission  ){
        print("mision montly superada");
        // Returning on estado 2 grants each reward at most once, as long as the saved state
        // persists.
        if (mission.estado == 2)
            return;
        mission.estado = 2;
        if (mission.num == 101)
            totalCoins += 1000;
        if (mission.num == 102)
            numextraLifePU += 4;
        if (mission.num == 103)
            numBoost01PU += 3;
        if (mission.num == 104)
            totalCoins += 1500;
        if (mission.num == 105)
            numextraLifePU += 6;
        if (mission.num == 106)
            numBoost01PU += 5;
        if (mission.num == 107)
            totalCoins += 1200;
        if (mission.num == 108)
            numextraLifePU += 5;
        if (mission.num == 109)
            numBoost01PU += 7;
        if (mission.num == 110)
            totalCoins += 2000;
        if (mission.num == 111)
            numextraLifePU += 6;
        if (mission.num == 112)
            totalCoins += 5000;
        // Saves immediately, so the reward and the completed state are stored together in
        // PlayerPrefs.
        writeToDisk();
    }
	
	public  virtual void  clearStore ( GameObject obj  ){
	}
	
	public  virtual  void  Main (){
	}
}
