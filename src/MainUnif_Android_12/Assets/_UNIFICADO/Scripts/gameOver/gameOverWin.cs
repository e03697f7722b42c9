/*
 * Runs a persistent end-of-run mission screen that appears whenever some other code enables
 * storeCam. Update watches storeCam.enabled and uses the once flag as a two-state latch. On
 * enabling, it shows storeChild, turns off every other enabled camera while remembering it, and
 * starts disableChars and setFinalMissions; on disabling, it hides the screen and turns the
 * remembered cameras back on. setFinalMissions compares the mission snapshot taken by
 * setInitialMission with the missions now active in scoreGlobalUNL, and for each slot that changed
 * it shows completion and reward and adds coins to totalCoins.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class gameOverWin : MonoBehaviour {
	
	public Camera storeCam;
	public GameObject storeChild;
	/// <summary>
	/// Boxed int latch read by Update: 1 means the screen is treated as open (waiting to close), -1
	/// means closed (waiting to open).
	/// </summary>
	private object once;

	public Animation initAnim;

	/// <summary>
	/// Cameras that were enabled when the screen opened; they are re-enabled and the list cleared
	/// when it closes.
	/// </summary>
	UnityScript.Lang.Array activeCams;

	public Collider mContinueCollider;
	/// <summary>
	/// Seconds since the screen opened, capped near 0.5; clicks are ignored until it reaches 0.4.
	/// </summary>
	float mTime;

	/// <summary>
	/// Five character models; disableChars leaves only the one matching selectedCharacter active.
	/// </summary>
	public GameObject char01;
	public GameObject char02;
	public GameObject char03;
	public GameObject char04;
	public GameObject char05;

	private scoreGlobalUNL globalScoreUNL;
	/// <summary>
	/// Snapshot of the three active missions taken by setInitialMission; setFinalMissions reads
	/// these without a null check, so the snapshot must exist before the screen opens.
	/// </summary>
	private genericMision oldMision1;
	private genericMision oldMision2;
	private genericMision oldMision3;

	/// <summary>
	/// Missions found in the same slots after the run, filled only for slots whose mission number
	/// changed.
	/// </summary>
	private genericMision newMision1;
	private genericMision newMision2;
	private genericMision newMision3;

	public TextMesh text01;
	public TextMesh text02;
	public TextMesh text03;

	public TextMesh text01_sub;
	public TextMesh text02_sub;
	public TextMesh text03_sub;
	
	public TextMesh text01_sub_regard;
	public TextMesh text02_sub_regard;
	public TextMesh text03_sub_regard;

	public TextMesh text01_new;
	public TextMesh text02_new;
	public TextMesh text03_new;


	public GameObject done01;
	public GameObject done02;
	public GameObject done03;
	
	/// <summary>
	/// Reward visuals indexed by mission difficulty 1 to 5, shown one at a time while a completed
	/// mission pays out.
	/// </summary>
	public GameObject reward1;
	public GameObject reward2;
	public GameObject reward3;
	public GameObject reward4;
	public GameObject reward5;

	public GameObject newMissionObject01;
	public GameObject newMissionObject02;
	public GameObject newMissionObject03;

	
	AudioSource mRecountSound;

	private coinsCount coinsC;

	public virtual void Awake (){
		// Keeps this screen alive across scene loads, so the camera and latch state persist
		// between runs.
		Object.DontDestroyOnLoad(transform.gameObject);
		GameObject globalScore = GameObject.FindGameObjectWithTag("ScoreGlobalUNL");
		float wideratio = 1.5f;
		float w = Screen.width;
		float h = Screen.height;
		wideratio=h/w;
		if(wideratio>1.501f){
		}
		
		#region CAMARA INICIAL

		storeCam.enabled = false;
		
		// Starting at 1 makes the first Update take the closing branch, which sets once to -1 and
		// leaves the screen armed to open.
		once = 1;//desactivar la camara inicial
		storeChild.SetActiveRecursively(false);
		
		activeCams = new UnityScript.Lang.Array();
		#endregion

		mRecountSound = (AudioSource)GetComponent(typeof(AudioSource));
	}
	
	public virtual void OnDisable (){
	}
	
	public virtual void OnEnable (){
	}
	
	public virtual void Update (){
		// object.Equals compares the boxed int by value, so this matches only when once holds the
		// int -1.
		if (storeCam.enabled == true && object.Equals(once, -1)){
			storeChild.SetActiveRecursively(true);
			initAnim.gameObject.SetActiveRecursively(true);
			initAnim.Play();
			// Other scripts flip storeCam.enabled, and this branch reacts to that change on the
			// next frame.
			storeCam.enabled = true;
			
			Camera[] cams = (Camera[])Object.FindObjectsOfType(typeof(Camera));
			// Only cameras that were enabled are recorded, so closing restores the exact previous
			// set; every other camera is still switched off.
			foreach(Camera uaa in cams){
				if (uaa != storeCam) {
					if (uaa.enabled == true)
						activeCams.Add(uaa);
					uaa.enabled = false;
				}
			}
			storeCam.enabled = true;
			mTime = 0;
			
			once = 1;
			Debug.Log("deshabilitando_pre_pre");
			// Both coroutines run side by side on this behaviour; setFinalMissions paces its own
			// reveals with waits.
			StartCoroutine(disableChars());
			StartCoroutine(setFinalMissions());

		} else if (storeCam.enabled == false && object.Equals(once, 1)) {
			storeChild.SetActiveRecursively(false);
			foreach(Camera i in activeCams) {
				((Camera) i).enabled = true;
			}
			
			activeCams.Clear();
			
			storeCam.enabled = false;
			mTime = 0;
			
			once = -1;
		}


		// Stops counting at 0.5 so the value stays small; it is reset to 0 on every open and
		// close.
		if (!(mTime >= 0.5f) && (storeCam.enabled == true))
			mTime += Time.deltaTime;


		// Escape || continuar
		if (Input.GetKeyUp(KeyCode.Escape)) {
			((AudioSource) GameObject.FindGameObjectWithTag("clickSound").GetComponent(typeof(AudioSource))).Play();
			disableCam();
		}

		if (Input.GetMouseButtonUp(0) && (storeCam.enabled == true)) {
			// Guards against the tap that opened the screen also landing on the continue button.
			if (!(mTime >= 0.4f))
				return;
			
			Ray ray = storeCam.ScreenPointToRay(Input.mousePosition);
			RaycastHit hit = new RaycastHit();
			
			// Tests only the continue collider, so clicks elsewhere on the screen do nothing;
			// setFinalMissions keeps that collider inactive until the payout sequence ends.
			if (mContinueCollider.Raycast(ray, out hit, 1000.0f)) {
				((AudioSource) GameObject.FindGameObjectWithTag("clickSound").GetComponent(typeof(AudioSource))).Play();
				disableCam();
			}
		}

	}
	
	/// <summary>
	/// Only clears the flag; the actual teardown happens in Update's closing branch.
	/// </summary>
	public virtual void disableCam (){
		storeCam.enabled = false;
	}
	
	public virtual IEnumerator disableChars (){
		Debug.Log("deshabilitando_pre");
		int numChar;
		int lastChar;

		// Without the global score object, character 1 is shown by default.
		GameObject globalUNL = GameObject.FindGameObjectWithTag("ScoreGlobalUNL");
		if (globalUNL) {
			globalScoreUNL = (scoreGlobalUNL) globalUNL.GetComponent(typeof(scoreGlobalUNL));
			numChar = globalScoreUNL.selectedCharacter;
		} else {
			numChar = 1;
		}
		// Waits 0.1 seconds and then one more frame before switching models.
		yield return new WaitForSeconds(0.1f);
		Debug.Log("deshabilitando");
		yield return null;
		// Separate ifs rather than else-if; a value outside 1 to 5 leaves all five models in their
		// current state.
		if (numChar == 1) {
			char01.SetActiveRecursively(true);
			char02.SetActiveRecursively(false);
			char03.SetActiveRecursively(false);
			char04.SetActiveRecursively(false);
			char05.SetActiveRecursively(false);
			lastChar = 1;
		} if (numChar == 2) {
			char02.SetActiveRecursively(true);
			char01.SetActiveRecursively(false);
			char03.SetActiveRecursively(false);
			char04.SetActiveRecursively(false);
			char05.SetActiveRecursively(false);
			lastChar = 2;
		} if (numChar == 3) {
			char03.SetActiveRecursively(true);
			char01.SetActiveRecursively(false);
			char02.SetActiveRecursively(false);
			char04.SetActiveRecursively(false);
			char05.SetActiveRecursively(false);
			lastChar = 3;
		} if (numChar == 4) {
			char04.SetActiveRecursively(true);
			char01.SetActiveRecursively(false);
			char02.SetActiveRecursively(false);
			char03.SetActiveRecursively(false);
			char05.SetActiveRecursively(false);
			lastChar = 4;
		} if (numChar == 5) {
			char05.SetActiveRecursively(true);
			char01.SetActiveRecursively(false);
			char02.SetActiveRecursively(false);
			char03.SetActiveRecursively(false);
			char04.SetActiveRecursively(false);
			lastChar = 5;
		} 
	}

	/// <summary>
	/// Must be called before the screen opens, because setFinalMissions later compares these
	/// references against scoreGlobalUNL's current missions to detect which slots were completed.
	/// </summary>
	public virtual void setInitialMission (){

		GameObject globalScore = GameObject.FindGameObjectWithTag("ScoreGlobalUNL");
		if (globalScore) {
			globalScoreUNL = (scoreGlobalUNL) globalScore.GetComponent(typeof(scoreGlobalUNL));
				
			oldMision1 = globalScoreUNL.activeM1;
			oldMision2 = globalScoreUNL.activeM2;
			oldMision3 = globalScoreUNL.activeM3;

			newMision1 = null;
			newMision2 = null;
			newMision3 = null;
		} 
	}

	public virtual IEnumerator setFinalMissions (){
		coinsCount coinsC = null;
		// Hiding the continue collider means the player can close the screen only with Escape
		// until the whole reveal has finished.
		mContinueCollider.gameObject.SetActiveRecursively(false);
		
		reward1.SetActiveRecursively(false);
		reward2.SetActiveRecursively(false);
		reward3.SetActiveRecursively(false);
		reward4.SetActiveRecursively(false);
		reward5.SetActiveRecursively(false);

		
		newMissionObject01.SetActiveRecursively(false);
		newMissionObject02.SetActiveRecursively(false);
		newMissionObject03.SetActiveRecursively(false);

		done01.SetActiveRecursively(false);
		done02.SetActiveRecursively(false);
		done03.SetActiveRecursively(false);
		
		localizeMissions localText = null;
		MissionsTexts textMissions = null;

		GameObject globalUNL = GameObject.FindGameObjectWithTag("ScoreGlobalUNL");
		if (globalUNL)
			globalScoreUNL = (scoreGlobalUNL) globalUNL.GetComponent(typeof(scoreGlobalUNL));
		
		// Mission display strings are looked up by mission number in the MissionsTexts component
		// on the object tagged generator.
		textMissions = (MissionsTexts) GameObject.FindGameObjectWithTag("generator").GetComponent(typeof(MissionsTexts));

		#region texto y subtexto
		object temp1 = textMissions.mText[oldMision1.num];
		if (!(temp1 is localizeMissions))
			temp1 = (localizeMissions)temp1;

		localText = (localizeMissions) temp1;
		text01.text = localText.line1;
		// The subtitle is written only when numCompletado is at least 1; otherwise it keeps
		// whatever text it already had.
		if (oldMision1.numCompletado >= 1)
			text01_sub.text = GameGlobal.GetInstance().translate.traducir("you have") + " " + oldMision1.numCompletado;

		object temp2 = textMissions.mText[oldMision2.num];
		if (!(temp2 is localizeMissions))
			temp2 = (localizeMissions)temp2;
		
		localText = (localizeMissions) temp2;
		text02.text = localText.line1;
		if (oldMision2.numCompletado >= 1)
			text02_sub.text = GameGlobal.GetInstance().translate.traducir("you have") + " " + oldMision2.numCompletado;

		object temp3 = textMissions.mText[oldMision3.num];
		if (!(temp3 is localizeMissions))
			temp3 = (localizeMissions)temp3;
		
		localText = (localizeMissions) temp3;
		text03.text = localText.line1;
		if (oldMision3.numCompletado >= 1)
			text03_sub.text = GameGlobal.GetInstance().translate.traducir("you have") + " " + oldMision3.numCompletado;
		#endregion

		#region reward

		// The reward label is 100 times the difficulty for difficulties 1 to 5, for example
		// difficulty 3 shows ": 300"; other values leave the label unchanged.
		if (oldMision1.dificult == 1)
			text01_sub_regard.text = GameGlobal.GetInstance().translate.traducir("reward") + ": 100";
		if (oldMision1.dificult == 2)
			text01_sub_regard.text = GameGlobal.GetInstance().translate.traducir("reward") + ": 200";
		if (oldMision1.dificult == 3)
			text01_sub_regard.text = GameGlobal.GetInstance().translate.traducir("reward") + ": 300";
		if (oldMision1.dificult == 4)
			text01_sub_regard.text = GameGlobal.GetInstance().translate.traducir("reward") + ": 400";
		if (oldMision1.dificult == 5)
			text01_sub_regard.text = GameGlobal.GetInstance().translate.traducir("reward") + ": 500";

		if (oldMision2.dificult == 1)
			text02_sub_regard.text = GameGlobal.GetInstance().translate.traducir("reward") + ": 100";
		if (oldMision2.dificult == 2)
			text02_sub_regard.text = GameGlobal.GetInstance().translate.traducir("reward") + ": 200";
		if (oldMision2.dificult == 3)
			text02_sub_regard.text = GameGlobal.GetInstance().translate.traducir("reward") + ": 300";
		if (oldMision2.dificult == 4)
			text02_sub_regard.text = GameGlobal.GetInstance().translate.traducir("reward") + ": 400";
		if (oldMision2.dificult == 5)
			text02_sub_regard.text = GameGlobal.GetInstance().translate.traducir("reward") + ": 500";

		if (oldMision3.dificult == 1)
			text03_sub_regard.text = GameGlobal.GetInstance().translate.traducir("reward") + ": 100";
		if (oldMision3.dificult == 2)
			text03_sub_regard.text = GameGlobal.GetInstance().translate.traducir("reward") + ": 200";
		if (oldMision3.dificult == 3)
			text03_sub_regard.text = GameGlobal.GetInstance().translate.traducir("reward") + ": 300";
		if (oldMision3.dificult == 4)
			text03_sub_regard.text = GameGlobal.GetInstance().translate.traducir("reward") + ": 400";
		if (oldMision3.dificult == 5)
			text03_sub_regard.text = GameGlobal.GetInstance().translate.traducir("reward") + ": 500";
		#endregion

		done01.SetActiveRecursively(false);
		done02.SetActiveRecursively(false);
		done03.SetActiveRecursively(false);

		int plusCoins = 0;
		// Waits 0.1 seconds before looking for the run's coin counter tagged PlusPunt.
		yield return new WaitForSeconds(0.1f);
		GameObject contador = GameObject.FindWithTag("PlusPunt");
		if (contador) {
			coinsC = (coinsCount)contador.transform.GetComponent(typeof(coinsCount));
		}
		
		// The run's collected coins are added to the global total first, before any mission
		// rewards.
		if (coinsC != null)
			globalScoreUNL.totalCoins = globalScoreUNL.totalCoins + coinsC.coins;

			// A changed mission number in slot 1 means the old mission was completed and replaced,
			// which triggers the done mark, the new mission text and the payout.
			if (oldMision1.num != globalScoreUNL.activeM1.num){
				yield return new WaitForSeconds(1.5f);
				done01.SetActiveRecursively(true);
				newMision1 = globalScoreUNL.activeM1;
				if (newMision1 != null) {
					object temp = textMissions.mText[newMision1.num];
					if (!(temp is localizeMissions))
							temp = (localizeMissions)temp;
					localText = (localizeMissions) temp;
					text01_new.text = localText.line1;
				}



				// plusCoins is not reset between slots, so if dificult is outside 1 to 5 the
				// amount from an earlier slot in this sequence, or 0, is added.
				if (oldMision1.dificult == 1) {
					reward1.SetActiveRecursively(true);
					plusCoins = 100;
				}
				if (oldMision1.dificult == 2) {
					reward2.SetActiveRecursively(true);
					plusCoins = 200;
				}
				if (oldMision1.dificult == 3) {
					reward3.SetActiveRecursively(true);
					plusCoins = 300;
				}
				if (oldMision1.dificult == 4) {
					reward4.SetActiveRecursively(true);
					plusCoins = 400;
				}
				if (oldMision1.dificult == 5) {
					reward5.SetActiveRecursively(true);
					plusCoins = 500;
				}
				
				// Each paid slot takes 3 seconds: 1.5 seconds before the done mark and reward
				// appear, and 1.5 seconds before the new mission shows and the coins are added.
				yield return new WaitForSeconds(1.5f);
				newMissionObject01.SetActiveRecursively(true);
				
				reward1.SetActiveRecursively(false);
				reward2.SetActiveRecursively(false);
				reward3.SetActiveRecursively(false);
				reward4.SetActiveRecursively(false);
				reward5.SetActiveRecursively(false);
				
				Debug.Log("suma money");
			
				// For example, a completed difficulty 2 mission adds 200 here, and the recount
				// sound plays once per paid slot.
				globalScoreUNL.totalCoins = globalScoreUNL.totalCoins + plusCoins;
				mRecountSound.Play();
				
			}
			// Slot 2 repeats the slot 1 sequence using its own done, text and new-mission objects,
			// with the shared reward visuals.
			if (oldMision2.num != globalScoreUNL.activeM2.num){
				yield return new WaitForSeconds(1.5f);
				done02.SetActiveRecursively(true);

				newMision2 = globalScoreUNL.activeM2;
				if (newMision2 != null) {
					object temp = textMissions.mText[newMision2.num];
					if (!(temp is localizeMissions))
							temp = (localizeMissions)temp;
					localText = (localizeMissions) temp;
					text02_new.text = localText.line1;
				}


				
				if (oldMision2.dificult == 1) {
					reward1.SetActiveRecursively(true);
					plusCoins = 100;
				}
				if (oldMision2.dificult == 2) {
					reward2.SetActiveRecursively(true);
					plusCoins = 200;
				}
				if (oldMision2.dificult == 3) {
					reward3.SetActiveRecursively(true);
					plusCoins = 300;
				}
				if (oldMision2.dificult == 4) {
					reward4.SetActiveRecursively(true);
					plusCoins = 400;
				}
				if (oldMision2.dificult == 5) {
					reward5.SetActiveRecursively(true);
					plusCoins = 500;
				}
				
				yield return new WaitForSeconds(1.5f);
				newMissionObject02.SetActiveRecursively(true);
				
				reward1.SetActiveRecursively(false);
				reward2.SetActiveRecursively(false);
				reward3.SetActiveRecursively(false);
				reward4.SetActiveRecursively(false);
				reward5.SetActiveRecursively(false);
				
				Debug.Log("suma money");
				globalScoreUNL.totalCoins = globalScoreUNL.totalCoins + plusCoins;
				mRecountSound.Play();
				
			}
			// Slot 3 follows the same steps; with all three slots paid, the sequence lasts about
			// 9.1 seconds including the initial 0.1 second wait.
			if (oldMision3.num != globalScoreUNL.activeM3.num){
				yield return new WaitForSeconds(1.5f);
				done03.SetActiveRecursively(true);

				newMision3 = globalScoreUNL.activeM3;
				if (newMision3 != null) {
					object temp = textMissions.mText[newMision3.num];
					if (!(temp is localizeMissions))
							temp = (localizeMissions)temp;
					localText = (localizeMissions) temp;
					text03_new.text = localText.line1;
				}

				
				if (oldMision3.dificult == 1) {
					reward1.SetActiveRecursively(true);
					plusCoins = 100;
				}
				if (oldMision3.dificult == 2) {
					reward2.SetActiveRecursively(true);
					plusCoins = 200;
				}
				if (oldMision3.dificult == 3) {
					reward3.SetActiveRecursively(true);
					plusCoins = 300;
				}
				if (oldMision3.dificult == 4) {
					reward4.SetActiveRecursively(true);
					plusCoins = 400;
				}
				if (oldMision3.dificult == 5) {
					reward5.SetActiveRecursively(true);
					plusCoins = 500;
				}
				
				yield return new WaitForSeconds(1.5f);
				newMissionObject03.SetActiveRecursively(true);
				
				reward1.SetActiveRecursively(false);
				reward2.SetActiveRecursively(false);
				reward3.SetActiveRecursively(false);
				reward4.SetActiveRecursively(false);
				reward5.SetActiveRecursively(false);
				
				Debug.Log("suma money");
				globalScoreUNL.totalCoins = globalScoreUNL.totalCoins + plusCoins;
				mRecountSound.Play();
				
			}

		// Re-enabling the collider here lets the player click to continue only after all payouts
		// have been added to totalCoins.
		mContinueCollider.gameObject.SetActiveRecursively(true);
	}

	
}
