/*
 * Drives one level-select tile. On start it reads this tile's score and star count for numCasilla
 * from the tagged ScoreManagerGlobal, hides or keeps the lock child, shows up to five filled
 * stars, and finds the scene collider named for the slot. It then starts exactly one of four input
 * coroutines, chosen by whether the tile is unlocked and whether the platform is mobile. Unlocked
 * tiles wait for a press and release over the slot, set sceneToLoad, stop the music and load a
 * scene. Locked tiles only play a refusal sound and never finish.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class CasillaSelectLevel : MonoBehaviour
{
		private ScoreManagerGlobal scoreGlobal;
		private Transform star01;
		private Transform star02;
		private Transform star03;
		private Transform star04;
		private Transform star05;	
		private Transform star01block;
		private Transform star02block;
		private Transform star03block;
		private Transform star04block;
		private Transform star05block;
		public GameObject slot;
		private Transform level_lock;
		
		private bool isAvalible = false;
		/// <summary>
		/// Level number of this tile, set in the Inspector; it keys the score and star lookups,
		/// picks the Lvl_Slot object (1–30) and becomes sceneToLoad.
		/// </summary>
		public int numCasilla = 0;
		
		private AudioSource clickSound;
		private AudioSource nopeSound;
		
		private GameObject loading;

        public virtual void Start()
		{
			loading=GameObject.FindWithTag("Zapatilla");

			scoreGlobal=(ScoreManagerGlobal) GameObject.FindWithTag("ScoreManager").transform.GetComponent(typeof(ScoreManagerGlobal));
			clickSound=(AudioSource) GameObject.FindWithTag("clickSound").transform.GetComponent(typeof(AudioSource));
			nopeSound=(AudioSource) GameObject.FindWithTag("nopeSound").transform.GetComponent(typeof(AudioSource));
			
			this.level_lock = transform.FindChild("Lvl_Lock");
			
			// A non-negative score unlocks the tile; any negative value leaves Lvl_Lock visible
			// and isAvalible false.
			if(scoreGlobal.getScore(numCasilla)>=0)
			{
				this.level_lock.gameObject.active=false;
				this.isAvalible=true;
			}
			
			this.star01 = transform.FindChild("Star001");
			this.star02 = transform.FindChild("Star002");
			this.star03 = transform.FindChild("Star003");
			this.star04 = transform.FindChild("Star004");
			this.star05 = transform.FindChild("Star005");	
			this.star01block = transform.FindChild("Star_Blank001");
			this.star02block = transform.FindChild("Star_Blank002");
			this.star03block = transform.FindChild("Star_Blank003");
			this.star04block = transform.FindChild("Star_Blank004");
			this.star05block = transform.FindChild("Star_Blank005");
			
			// All five filled stars start hidden; the blank children are not switched on here, so
			// they keep whatever state the scene gives them.
			this.star01.gameObject.active = false;
			this.star02.gameObject.active = false;
			this.star03.gameObject.active = false;
			this.star04.gameObject.active = false;
			this.star05.gameObject.active = false;
			
			int numEstrellas = scoreGlobal.getEstrellas(numCasilla);
			

			// These checks are cumulative. For numEstrellas = 3 the first three blocks run,
			// showing Star001–003 and hiding their blanks, while Star004–005 stay hidden. Values
			// above 5 behave like 5, and values below 1 show none.
			if ( numEstrellas >= 1 )
			{
				this.star01.gameObject.active = true;
				this.star01block.gameObject.active = false;
			}
			if ( numEstrellas >= 2 )
			{
				this.star02.gameObject.active = true;
				this.star02block.gameObject.active = false;
			}
			if ( numEstrellas >= 3 )
			{
				this.star03.gameObject.active = true;
				this.star03block.gameObject.active = false;
			}
			if ( numEstrellas >= 4 )
			{
				this.star04.gameObject.active = true;
				this.star04block.gameObject.active = false;
			}
			if ( numEstrellas >= 5 )
			{
				this.star05.gameObject.active = true;
				this.star05block.gameObject.active = false;
			}
			
			// Only numCasilla 1 to 30 gets a slot; any other value leaves slot null, and every
			// input coroutine then ends at once, so the tile ignores input.
			slot = null;
			switch(numCasilla){
			case 1: this.slot = GameObject.Find("Lvl_Slot001");break;
			case 2: this.slot = GameObject.Find("Lvl_Slot002");break;
			case 3: this.slot = GameObject.Find("Lvl_Slot003");break;
			case 4: this.slot = GameObject.Find("Lvl_Slot004");break;
			case 5: this.slot = GameObject.Find("Lvl_Slot005");break;
			case 6: this.slot = GameObject.Find("Lvl_Slot006");break;
			case 7: this.slot = GameObject.Find("Lvl_Slot007");break;
			case 8: this.slot = GameObject.Find("Lvl_Slot008");break;
			case 9: this.slot = GameObject.Find("Lvl_Slot009");break;
			case 10: this.slot = GameObject.Find("Lvl_Slot010");break;
			case 11: this.slot = GameObject.Find("Lvl_Slot011");break;
			case 12: this.slot = GameObject.Find("Lvl_Slot012");break;
			case 13: this.slot = GameObject.Find("Lvl_Slot013");break;
			case 14: this.slot = GameObject.Find("Lvl_Slot014");break;
			case 15: this.slot = GameObject.Find("Lvl_Slot015");break;
			case 16: this.slot = GameObject.Find("Lvl_Slot016");break;
			case 17: this.slot = GameObject.Find("Lvl_Slot017");break;
			case 18: this.slot = GameObject.Find("Lvl_Slot018");break;
			case 19: this.slot = GameObject.Find("Lvl_Slot019");break;
			case 20: this.slot = GameObject.Find("Lvl_Slot020");break;
			case 21: this.slot = GameObject.Find("Lvl_Slot021");break;
			case 22: this.slot = GameObject.Find("Lvl_Slot022");break;
			case 23: this.slot = GameObject.Find("Lvl_Slot023");break;
			case 24: this.slot = GameObject.Find("Lvl_Slot024");break;
			case 25: this.slot = GameObject.Find("Lvl_Slot025");break;
			case 26: this.slot = GameObject.Find("Lvl_Slot026");break;
			case 27: this.slot = GameObject.Find("Lvl_Slot027");break;
			case 28: this.slot = GameObject.Find("Lvl_Slot028");break;
			case 29: this.slot = GameObject.Find("Lvl_Slot029");break;
			case 30: this.slot = GameObject.Find("Lvl_Slot030");break;
			default: break;
			}
			// Android and iPhone count as mobile and use touch input; every other platform uses
			// the mouse.
			bool isMobile = false;
			if(Application.platform==RuntimePlatform.Android)
				isMobile = true;
			if(Application.platform==RuntimePlatform.IPhonePlayer)
				isMobile = true;
			
			if(isAvalible&&isMobile){
				StartCoroutine(_Update());
			}else if(isAvalible&&!isMobile){
				StartCoroutine(_UpdateMouse());
			}else if(!isAvalible&&isMobile){
				StartCoroutine(_UpdateNOP());
			}else if(!isAvalible&&!isMobile){
				StartCoroutine(_UpdateNOPMouse());
			}
		}
		
		
		/// <summary>
		/// Mouse loop for an unlocked tile: a left press over the slot plays the click sound, and a
		/// qualifying release ends the loop and starts the scene hand-off.
		/// </summary>
		public virtual IEnumerator _UpdateMouse()
		{
			if ( this.slot == null )
				yield break;
			
			// Kept outside the loop so the release test reuses the ray from the last press, not
			// the cursor position at release; before any press it is a default ray.
			Ray ray = new Ray();
			
			var loop = true;
			
			bool casillaBTouch = false;
			while(loop)
			{
					RaycastHit hit;
					if ( Input.GetMouseButtonDown(0) )
					{ 
						ray = Camera.main.ScreenPointToRay(Input.mousePosition); 
		                hit = new RaycastHit();
						
						// Raycasts against this one collider only, up to 100 units, so other scene
						// objects cannot block the hit or count as a hit.
						if ( slot.transform.collider.Raycast(ray, out hit, 100.0f) )
						{					
							casillaBTouch = true;
							if(!clickSound.isPlaying)
								clickSound.Play();
						}
						else
							casillaBTouch=false;		
					}
					
				   // Because the press ray is retested, a release anywhere counts once the press
				   // was over the slot, as long as the collider still lies on that ray.
				   if ( Input.GetMouseButtonUp(0)
				   && slot.transform.collider.Raycast (ray, out hit, 100.0f) )
				   {
						loop=false;
						this.loading.SetActiveRecursively(true);
				   }
				
				yield return null;
			}
			
			this.scoreGlobal.sceneToLoad=this.numCasilla;
			yield return new WaitForSeconds(0.1f);
			
			ScoreManagerGlobal scoreGlobal = (ScoreManagerGlobal) GameObject.FindWithTag("ScoreManager").GetComponent(typeof(ScoreManagerGlobal));
			scoreGlobal.stopMusic();
			
			// Slots 1, 11 and 21 load their own intro scene; every other slot loads the Loading
			// scene asynchronously.
			if(numCasilla==1)
				Application.LoadLevelAsync("Intro_Bosque2");
			else if(numCasilla==11)
				Application.LoadLevelAsync("Intro_City");
			else if(numCasilla==21)
				Application.LoadLevelAsync("Intro_Ruta");
			else{
				Application.LoadLevelAsync("Loading");
			}
			yield break;	
		}

		
		/// <summary>
		/// Touch version of _UpdateMouse: each frame it checks every active touch, using Began as
		/// the press and Ended as the release, then runs the same scene hand-off.
		/// </summary>
		public virtual IEnumerator _Update() {

			if ( this.slot == null )
				yield break;
			
			// Shared across touches and frames, so an Ended touch is tested against the ray of the
			// most recent Began touch, whichever finger made it.
			Ray ray = new Ray();
			var loop = true;
			bool casillaBTouch = false;
			while(loop)
			{	
				int cuentaTouches= Input.touchCount;
				for ( int i = 0; i < cuentaTouches; i++ ) 
				{ 
					Touch touch1 = Input.GetTouch(i);
					RaycastHit hit;
					
					if ( touch1.phase == TouchPhase.Began )
					{
						ray = Camera.main.ScreenPointToRay(Input.GetTouch(i).position); 
		                hit = new RaycastHit();
						if ( slot.transform.collider.Raycast(ray, out hit, 100.0f) )
						{					
							casillaBTouch = true;
							if(!clickSound.isPlaying)
								clickSound.Play();
						}
						else
							casillaBTouch=false;		
					}
					
				   if ( touch1.phase == TouchPhase.Ended
				   && slot.transform.collider.Raycast (ray, out hit, 100.0f) )
				   {
						loop=false;
						this.loading.SetActiveRecursively(true);
				   }	
				}
				yield return null;
			}
			
			this.scoreGlobal.sceneToLoad=this.numCasilla;
			yield return new WaitForSeconds(0.1f);
			
			ScoreManagerGlobal scoreGlobal = (ScoreManagerGlobal) GameObject.FindWithTag("ScoreManager").GetComponent(typeof(ScoreManagerGlobal));
			scoreGlobal.stopMusic();
			
			
			if(numCasilla==1)
				Application.LoadLevelAsync("Intro_Bosque2");
			else if(numCasilla==11)
				Application.LoadLevelAsync("Intro_City");
			else if(numCasilla==21)
				Application.LoadLevelAsync("Intro_Ruta");
			else{
				Application.LoadLevelAsync("Loading");
			}
			
			yield break;
		}
		
		
		/// <summary>
		/// Locked tile on touch: loop is never cleared, so this runs until the object is disabled
		/// or destroyed. It plays nopeSound, unless already playing, for each touch that begins
		/// over the slot.
		/// </summary>
		public virtual IEnumerator _UpdateNOP() {

			if ( this.slot == null )
				yield break;
			
			var loop = true;
			bool casillaBTouch = false;
			
			while(loop)
			{	
				int cuentaTouches= Input.touchCount;
				for ( int i = 0; i < cuentaTouches; i++ ) 
				{ 
					Touch touch1 = Input.GetTouch(i);
					
					if ( touch1.phase == TouchPhase.Began )
					{
						Ray ray = Camera.main.ScreenPointToRay(Input.GetTouch(i).position); 
		                RaycastHit hit = new RaycastHit();
						if ( slot.transform.collider.Raycast(ray, out hit, 100.0f) )
						{					
							casillaBTouch = true;
							if(!nopeSound.isPlaying)
								nopeSound.Play();	
						}
						else
							casillaBTouch=false;		
					}
				}
				yield return null;
			}
		}
		
		/// <summary>
		/// Mouse counterpart of _UpdateNOP: each left press over the slot plays nopeSound unless it
		/// is already playing, and no scene is ever loaded.
		/// </summary>
		public virtual IEnumerator _UpdateNOPMouse()
		{
			if ( this.slot == null )
				yield break;
			
			var loop = true;
			bool casillaBTouch = false;
			
			while(loop)
			{	
					if ( Input.GetMouseButtonDown(0) )
					{ 
						Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition); 
		                RaycastHit hit = new RaycastHit();
						if ( slot.transform.collider.Raycast(ray, out hit, 100.0f) )
						{					
							casillaBTouch = true;
							if(!nopeSound.isPlaying)
								nopeSound.Play();	
						}
						else
							casillaBTouch=false;		
					}
				yield return null;
			}
			
		}
				
}
