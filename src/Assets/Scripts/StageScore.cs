using UnityEngine;
using System.Collections;

/// <summary>
/// Score for the current stage. It survives reloads and keeps snapshots at two checkpoints plus the
/// stage start.
/// </summary>
public class StageScore : MonoBehaviour {
	public string loadedLevel; 			//escena cargada guardada
	public bool isReady=false;			//para cuando se recarga el nivel, awake es llamado antes que el onlevelwassloaded y solo lo permite el awake si isReady es true
	public int puntuacion;
	public float combo =1;
	public int checkPoint1=-1;
	public int checkPoint2=-1;
	private int firstPoint;
	public int check1Puntuacion=0, check2Puntuacion=0;

	private int zapatillasCheck1=0, zapatillasCheck2=0;

	public int numSceneEditor=1;
	public int score=5;	
	public int zapatillas=10;

	private ScoreManagerGlobal scoreGlobal;
	private bool isScoreGlobalAvalible=false;	//booleano que aparece true si en la escena se inicia desde el principio

	private GameObject comboCountGO;
	private comboSprites comboText;
	private comboAnim comboAnimScript;

	private GameObject plusPuntGO;
	private plusSprites plusPuntText;
	private animPlusPunt plusPuntAnim;

	private int awake;

	public bool numFantasma = true;  //variables globales del score para comunicar con la cola del campanario ++++++++++++++++++++
	public bool numIman = true;
	public bool numEscudo = true;
	public bool turbo = true;

	public bool  fantasmaCheck1;
	public bool  fantasmaCheck2;

	public bool  imanCheck1;
	public bool  imanCheck2;

	public bool  escudoCheck1;
	public bool  escudoCheck2;

	public bool escudoCheck0;
	public bool fantasmaCheck0;
	public bool imanCheck0;

	public AudioSource music;

	private bool resetClear=false;

	private bool trueAwake=true; //variable que evita que en android se inicie la siguiente escena

	private int lastLevel;

	/// <summary>
	/// The first instance, found when no ScoreLocal exists, persists. Later copies tagged
	/// falseScore destroy themselves.
	/// </summary>
	void Awake(){
		isReady=false;
		GameObject[] stagesScore = GameObject.FindGameObjectsWithTag("ScoreLocal");
		if (stagesScore.Length == 0)
				{
								//escena inicial -> NO destruir el gameobject y doy el nombre de oticial
								DontDestroyOnLoad(transform.gameObject);
								// Tagged after the search, so Awake in later scenes finds this
								// object.
								gameObject.tag = "ScoreLocal"; 
								backgroundSound(); //musica ciuda seoundsDe da de la escena

				} else if(stagesScore.Length >= 1) {
								//escenas que no son la inicial -> destruir el gameObject y dar el nombre de oficinal	
				if(gameObject.CompareTag("falseScore")){	//falso gameobject que se coloca en las escenas
															//para que si se empieza la escena el propio level manager se destruye
															//ya que no hace falta ningun score donde no se empieza por el principio
					Destroy(gameObject);
										
					return;
				}
		}
		score = 5;
		firstPoint = 1;
		falseStart ();
	} 

	public void backgroundSound(){
		music =(AudioSource) transform.Find ("Audioclip1").GetComponent (typeof(AudioSource));
		music.Play ();
				}

	public IEnumerator reloadLevel(){
		yield return new WaitForSeconds (1);
		Application.LoadLevel (lastLevel);
	}

	void OnLevelWasLoaded(int level){
		isReady = false;
		if (!trueAwake) {//en android el onlevelwasload se llama 2 veces
			trueAwake = true;
				StartCoroutine (reloadLevel());
			}else{
			//comrpueba si en la senteca hay elementos en la escena con el tag score		Version Entrelinea
			GameObject[] stagesScore = GameObject.FindGameObjectsWithTag("ScoreLocal");
			if (stagesScore.Length == 0)
				return;
			else if(stagesScore.Length >= 1) {
								//escenas que no son la inicial -> destruir el gameObject y dar el nombre de oficinal	
				if(gameObject.CompareTag("falseScore")){
					Destroy(gameObject);
					return;
					}
				}
			// Clears both checkpoints so the restore below falls through to the start values.
			if(resetClear){
						resetClear = false;
						check1Puntuacion=0;
						check2Puntuacion=0;
				}
			// Restores checkpoint 2 first, then 1, then the start. A checkpoint saved with 0
			// points counts as not reached. turbo is never restored.
			if(check2Puntuacion>0){
					puntuacion=check2Puntuacion;
					firstPoint = checkPoint2;
					numFantasma = fantasmaCheck2;
					numIman = imanCheck2;
					numEscudo = escudoCheck2;
					zapatillas = zapatillasCheck2;
					isReady=true;
				} else
						if(check1Puntuacion>0){
							puntuacion=check1Puntuacion;
							firstPoint = checkPoint1;
							numFantasma = fantasmaCheck1;
							numIman = imanCheck1;
							numEscudo = escudoCheck1;
							zapatillas = zapatillasCheck1;
							isReady=true;
						} else {
							puntuacion=0;
							firstPoint=1;
							zapatillas=0;

							numFantasma = fantasmaCheck0;
							numIman = imanCheck0;
							numEscudo = escudoCheck0;
							isReady=true;
						}
				combo = 1;
			// isReady is true here, so falseStart keeps the restored power-ups instead of copying
			// the global ones.
			falseStart ();
	}
	}
	
	/// <summary>
	/// Sets sceneMAX from the child count of Zapatillas, or 0 if it is absent. Power-up flags come
	/// from the global score only on a fresh entry. The current flags then become the stage-start
	/// snapshot.
	/// </summary>
	public void falseStart(){
		
		GameObject[] stageScoreManager = GameObject.FindGameObjectsWithTag("ScoreManager");
			if (stageScoreManager.Length >= 1) {
							isScoreGlobalAvalible = true;
							scoreGlobal = (ScoreManagerGlobal)stageScoreManager [0].GetComponent (typeof (ScoreManagerGlobal));
							
						    //scoreGlobal -> numero de elementos a recoger en la escena
						    GameObject zapatillas = GameObject.Find("Zapatillas"); //referencia de la zapatilla
							Transform zapatillasT = null;
							if(zapatillas)
							zapatillasT = zapatillas.transform; //transform de la zapatilla
							if(zapatillas==null){		
								scoreGlobal.sceneMAX = 0; //valor maximo de las zapatillas es 0
							}else{
									//calcula number the zapatillas en la escena
									scoreGlobal.sceneMAX = zapatillasT.childCount;
								}
			if(!isReady){
					
				numFantasma = scoreGlobal.numFantasma;
				numIman = scoreGlobal.numIman;
				numEscudo = scoreGlobal.numEscudo;
				turbo = scoreGlobal.turbo;
				isReady=true;
			}
			}

				fantasmaCheck0 = numFantasma;
				imanCheck0 = numIman;
				escudoCheck0 = numEscudo;
				comboCountGO = GameObject.Find("ComboCount");
				if(comboCountGO){
					comboText = (comboSprites)comboCountGO.GetComponent(typeof(comboSprites));
					comboAnimScript = (comboAnim)comboCountGO.GetComponent(typeof(comboAnim));
				}
				plusPuntGO = GameObject.Find("PlusPunt");
				if(plusPuntGO){
					plusPuntText = (plusSprites)plusPuntGO.GetComponent(typeof(plusSprites));
					plusPuntAnim = (animPlusPunt)plusPuntGO.GetComponent(typeof(animPlusPunt));
				}
	}


	public void LoadSelectScene(){
			GameObject localScore = GameObject.FindWithTag("ScoreLocal");
			Destroy (localScore);
			if(isScoreGlobalAvalible)
			Application.LoadLevelAsync(1);
			else
			Application.LoadLevelAsync(1);
	}
	
	public void ResetScene(){
			puntuacion=0;
			combo = 1;
			// Reset counter, starting at 5 in Awake and never going below 0.
			if(score>0)
			score--;
			Application.LoadLevel(2);
		}

	public void ResetSceneClear(){
			resetClear = true;
			puntuacion=0;
			combo = 1;
			if(score>0)
			score--;
			Application.LoadLevel(2);
	}

	public void FinishStage(){
		GameObject localScore = GameObject.FindWithTag("ScoreLocal");
		Destroy (localScore);
		if(isScoreGlobalAvalible){
				scoreGlobal.scenePuntuacion = puntuacion;
				scoreGlobal.sceneZapasScore = zapatillas;
				// Compared with the stored score for the current scene before sceneToLoad
				// advances; a tie counts as a record.
				scoreGlobal.newRecord = puntuacion >= scoreGlobal.getScore(scoreGlobal.sceneToLoad);
				scoreGlobal.sceneToLoad++;
				if(scoreGlobal.sceneToLoad == 6 && !scoreGlobal.turbo)
					Application.LoadLevel("Nuevo_PWU_Turbo");
				else if(scoreGlobal.sceneToLoad == 16 && !scoreGlobal.numEscudo)
					Application.LoadLevel("Nuevo_PWU_Escudo");
				else
				Application.LoadLevel(4);
		}
		else
				Application.LoadLevel(4);	
		}

	//Funciones que se llaman desde el player y comunican con la
	public void PoweUpConseguido(){

		}
	
	public void ZapatillaConseguida(){
			// Points are 10 × combo, and combo grows afterwards. Example: the third pickup in a
			// row gives 30.
			int puntoZapa =(int)(10*combo);
			puntuacion+=puntoZapa;
			if(comboCountGO){
				comboCountGO.SetActiveRecursively(true);
				comboText.updateNumbers();
				StartCoroutine(comboAnimScript.PlayCombo());
			}
			if(plusPuntGO){
				plusPuntGO.SetActiveRecursively(true);
				plusPuntText.updateNumbers();
				StartCoroutine(plusPuntAnim.PlayPlusPunt());
			}
			combo++;
		}

	public void ResetCombo(){
					// Misses lower the combo by one, never below 1.
					combo--;
					if(combo <= 0)
						combo = 1;
		}

	public void setCheckPoint1(){
				// These snapshots are restored on reload only while check1Puntuacion is above 0.
				check1Puntuacion = puntuacion;				
				firstPoint = checkPoint1;
				fantasmaCheck1 = numFantasma;
				imanCheck1 = numIman;
				escudoCheck1 = numEscudo;
				zapatillasCheck1 = zapatillas;
			}
	public void setCheckPoint2(){
				check2Puntuacion = puntuacion;
				firstPoint = checkPoint2;
				fantasmaCheck2 = numFantasma;
				imanCheck2 = numIman;
				escudoCheck2 = numEscudo;
				zapatillasCheck2 = zapatillas;
			}

	public int getFirstPoint(){
		return firstPoint;
	}

}
