/*
 * A world-selection menu that turns a world model left or right and loads a scene when a world
 * panel is tapped. Start makes sure the global music is playing, caches the gesture component and
 * the pivot's Animation, records the pivot's starting pose, then starts _Update, which polls input
 * once per frame. Gesture checks and arrow taps start giraIzq or giraDer, which share the girando
 * flag: while it is set, a second turn, the back button and the panel taps are all ignored. A
 * panel scene loads only when a touch begins and ends on that same panel.
 */
using UnityEngine;
using System.Collections;

public class SelectMundo2 : MonoBehaviour
{
	/// <summary>
	/// Object actually turned; during a turn it is parented under anim so it follows the clip, and
	/// afterwards it is detached and snapped to clean angles.
	/// </summary>
	public Transform giraMundo;
	public Transform direction;
	/// <summary>
	/// Pivot carrying the "Anim_Object" clip; its pose is restored to the values captured in Start
	/// after every turn.
	/// </summary>
	public Transform anim;
	public Transform flechaIzq;
	public Transform flechaDer;
	public AudioSource clickSound;
	public AudioSource backSound;
	private Animation animationTarget;
	/// <summary>
	/// True while giraDer or giraIzq runs; guards against overlapping turns and blocks panel and
	/// back taps.
	/// </summary>
	private bool girando;
	public Transform backButton;
	public Transform bosqueButton;
	public Transform ciudadButton;
	public Transform rutaButton;
	/// <summary>
	/// Public request flags; setting either one starts a single turn on the next pass of _Update,
	/// which clears it first.
	/// </summary>
	public bool giraADer = false;
	public bool giraAIzq = false;
	private Vector3 originalPosition;
	private Quaternion originalRotation;

	private int mundo=0;

	void Start(){
		// Requires an object tagged "ScoreManager" carrying ScoreManagerGlobal to exist when this
		// menu starts.
		ScoreManagerGlobal globalScore =(ScoreManagerGlobal)GameObject.FindWithTag ("ScoreManager").GetComponent (typeof (ScoreManagerGlobal));
		if(!globalScore.isSoundMusic)
			globalScore.playMusic();
		touchGest = (TouchesGestures2)transform.GetComponent(typeof(TouchesGestures2));
		animationTarget = (Animation)anim.GetComponent(typeof(Animation));
		// Once makes the clip stop at its end, so animationTarget.isPlaying turns false, which is
		// what both turn coroutines wait for.
		animationTarget["Anim_Object"].wrapMode = WrapMode.Once;
		originalPosition = anim.position;
		originalRotation = anim.rotation;
		StartCoroutine (_Update ());
	}
	
	//COntrola todos los clicks en	cada flecha y panel de cada mundo
	private bool touchBack=false;
	private bool touchDer=false;
	private bool touchizq=false;
	private bool touchCiudad = false;
	private bool touchBosque = false;
	private TouchesGestures2 touchGest;
	public Animation backAnimation;

	public  IEnumerator _Update(){
		// Kept across loop passes so a later Ended touch can check that the same panel was pressed
		// when the touch began.
		bool ciudadBTouch = false;
		bool bosqueBTouch = false;
		bool rutaBTouch = false;
		while (true) {
			if(giraADer){
				giraADer=false;
				StartCoroutine (giraDer ());
			}
			if(giraAIzq){
				giraAIzq=false;
				StartCoroutine (giraIzq ());
			}		
			// These set the request flags instead of starting a turn directly, so the turn begins
			// on the next pass of the loop.
			if(touchGest.GetSaltoPressed_()){			
				giraAIzq=true;
				if(!clickSound.isPlaying)
					clickSound.Play();
				}
			if(touchGest.GetSlideDownPressed_()){			
				giraADer=true;
				if(!clickSound.isPlaying)
					clickSound.Play();
				}
			
			Ray ray = new Ray ();
			RaycastHit hit = new RaycastHit ();
			int count = Input.touchCount;
			// Every touch of the frame is checked; arrows react on Began, panels need both Began
			// and Ended.
			for(int i=0; i<Input.touchCount; i++){
				Touch touch = Input.GetTouch(i);
				if(touch.phase == TouchPhase.Began){
					ray = Camera.main.ScreenPointToRay(touch.position );
					if (flechaIzq.collider.Raycast (ray, out hit, 100.0F)) {
						clickSound.Play();
						StartCoroutine (giraIzq ());
					}
					if (flechaDer.collider.Raycast (ray, out hit, 100.0F)) {
						clickSound.Play();
						StartCoroutine (giraDer ());
					}
					
					// Each Began touch overwrites all three panel flags, so pressing somewhere
					// else cancels a pending panel press.
					if(bosqueButton.collider.Raycast (ray, out hit, 100.0F))
						bosqueBTouch = true;
					else 
						bosqueBTouch=false;
					if(ciudadButton.collider.Raycast (ray, out hit, 100.0F))
						ciudadBTouch=true;
					else 
						ciudadBTouch=false;
					
					if(rutaButton.collider.Raycast (ray, out hit, 100.0F))
						rutaBTouch=true;
					else 
						rutaBTouch=false;
					
					// Back is ignored mid-turn; it plays the button animation and sound, then
					// loads the main scene.
					if (backButton.collider.Raycast (ray, out hit, 100.0F) && !girando) {
						backAnimation.Play();
						backSound.Play();
						while(clickSound.isPlaying)
							yield return null;
						Application.LoadLevel ("Principal-android");
						}
					}					
				
				// Example: a touch that begins on the forest panel and ends on the city panel
				// loads nothing, because the city flag was set false at Began.
				if(touch.phase == TouchPhase.Ended){
					ray = Camera.main.ScreenPointToRay(touch.position );
					if (bosqueButton.collider.Raycast (ray, out hit, 100.0F)) {
						if(bosqueBTouch){
							bosqueBTouch=false;
							if(!girando){
								clickSound.Play();
								while(clickSound.isPlaying)
									yield return null;
								Application.LoadLevel ("SelectFaseBosque");
							}
						}
					}
					if (ciudadButton.collider.Raycast (ray, out hit, 100.0F)) {
						if(ciudadBTouch){
							ciudadBTouch=false;
							if(!girando){
								clickSound.Play();
								while(clickSound.isPlaying)
									yield return null;
								Application.LoadLevel ("SelectFaseCity");
							}
						}
					}
					if (rutaButton.collider.Raycast (ray, out hit, 100.0F)) {
						if(rutaBTouch){
							rutaBTouch=false;
						if(!girando){
								clickSound.Play();
								while(clickSound.isPlaying)
									yield return null;
								Application.LoadLevel ("SelectFaseRuta");
							}
						}
					}
				}
			}
			// Yields once per frame so polling runs every frame without blocking.
			yield return null;
		}
	}

	//Gira hacia la derecha
	public IEnumerator giraDer(){
		//FIX que guarda la posicion del eje mientras hace la animacion y lo despatetiza de su parent
		if(!girando){
			// Set at once so any further turn request made while the clip plays is dropped.
			girando=true;
			// Detached first so the rotation changes to direction and anim below do not drag the
			// world along.
			giraMundo.parent = null;
			direction.rotation = Quaternion.Euler(new Vector3(direction.rotation.eulerAngles.x,0,direction.rotation.eulerAngles.z));
			anim.parent = direction;
			// Heading Y = 0 gives this direction; giraIzq sets 180 here, so the same clip moves
			// the world the other way.
			direction.rotation = Quaternion.Euler(new Vector3(direction.rotation.eulerAngles.x,0,direction.rotation.eulerAngles.z));
			// Attached last so the world follows the clip from its current pose.
			giraMundo.parent = anim;
			animationTarget["Anim_Object"].speed=1.4f;
			animationTarget.Play("Anim_Object");
			while(animationTarget.isPlaying)
				yield return null;
			// Unparents both before restoring anim, so the world keeps the pose the clip left it
			// in.
			giraMundo.parent = null;
			anim.parent = null;
			animationTarget.Stop("Anim_Object");
			anim.position = originalPosition;
			anim.rotation = originalRotation;
			// eulerAngles reports angles in 0–360; each axis within 10 degrees of a listed value
			// is snapped to it (x: 0, 90, 270, 360; y and z: 0, 180, 360), e.g. y = 183.4 becomes
			// 180 while x = 45 stays.
			Vector3 rotationEuler = giraMundo.rotation.eulerAngles;
			if(!(rotationEuler.x<-10 || rotationEuler.x>10))
				rotationEuler.x=0;
			if(!(rotationEuler.x<80 || rotationEuler.x>100))
				rotationEuler.x=90;
			if(!(rotationEuler.x<260 || rotationEuler.x>280))
				rotationEuler.x=270;
			if(!(rotationEuler.x<350 || rotationEuler.x>370))
				rotationEuler.x=360;
			if(!(rotationEuler.y<-10 || rotationEuler.y>10))
				rotationEuler.y=0;
			if(!(rotationEuler.y<170 || rotationEuler.y>190))
				rotationEuler.y=180;
			if(!(rotationEuler.y<350 || rotationEuler.y>370))
				rotationEuler.y=360;
			if(!(rotationEuler.z<-10 || rotationEuler.z>10))
				rotationEuler.z=0;
			if(!(rotationEuler.z<170 || rotationEuler.z>190))
				rotationEuler.z=180;
			if(!(rotationEuler.z<350 || rotationEuler.z>370))
				rotationEuler.z=360;
			// The world is put back at one fixed position whatever the clip did to it.
			giraMundo.position = new Vector3(35.04531f, -24.24304f, 0f);
			giraMundo.rotation = Quaternion.Euler (rotationEuler);
			// Cleared only after the pose is fixed, so input stays blocked for the whole turn.
			girando=false;
		}
	}
	
	//Gira hacia la izquierda
	public IEnumerator giraIzq(){
		if(!girando){
			girando=true;
			giraMundo.parent = null;
			direction.rotation = Quaternion.Euler(new Vector3(direction.rotation.eulerAngles.x,0,direction.rotation.eulerAngles.z));
			anim.parent = direction;
			// Only step that differs from giraDer: heading 180 mirrors the same clip's motion.
			direction.rotation = Quaternion.Euler(new Vector3(direction.rotation.eulerAngles.x,180,direction.rotation.eulerAngles.z));
			giraMundo.parent = anim;
			animationTarget["Anim_Object"].speed=1.4f;
			animationTarget.Play("Anim_Object");
			while(animationTarget.isPlaying)
				yield return null;
			giraMundo.parent = null;
			anim.parent = null;
			animationTarget.Stop("Anim_Object");
			anim.position = originalPosition;
			anim.rotation = originalRotation;
			Vector3 rotationEuler = giraMundo.rotation.eulerAngles;
			if(!(rotationEuler.x<-10 || rotationEuler.x>10))
				rotationEuler.x=0;
			if(!(rotationEuler.x<80 || rotationEuler.x>100))
				rotationEuler.x=90;
			if(!(rotationEuler.x<260 || rotationEuler.x>280))
				rotationEuler.x=270;
			if(!(rotationEuler.x<350 || rotationEuler.x>370))
				rotationEuler.x=360;
			if(!(rotationEuler.y<-10 || rotationEuler.y>10))
				rotationEuler.y=0;
			if(!(rotationEuler.y<170 || rotationEuler.y>190))
				rotationEuler.y=180;
			if(!(rotationEuler.y<350 || rotationEuler.y>370))
				rotationEuler.y=360;
			if(!(rotationEuler.z<-10 || rotationEuler.z>10))
				rotationEuler.z=0;
			if(!(rotationEuler.z<170 || rotationEuler.z>190))
				rotationEuler.z=180;
			if(!(rotationEuler.z<350 || rotationEuler.z>370))
				rotationEuler.z=360;
			giraMundo.position = new Vector3(35.04531f, -24.24304f, 0f);
			giraMundo.rotation = Quaternion.Euler (rotationEuler);
			girando=false;
		}
	}
}
