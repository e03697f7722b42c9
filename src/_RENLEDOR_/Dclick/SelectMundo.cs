/*
 * Drives a menu screen where a world model is turned between four positions and a button on it
 * loads that world's stage-select scene. Start sets the camera for tall screens, makes sure music
 * plays, caches the pivot animation and its starting pose, then runs one endless input coroutine:
 * touch on iPhone or Android, mouse elsewhere. Arrow presses, gestures or the giraADer/giraAIzq
 * flags start giraDer or giraIzq. These reparent the world under an animated pivot, play the clip,
 * then detach it, snap its angles and step mundo through 0 to 3. The shared girando flag stops a
 * second turn, the back button and the level buttons while a turn is running.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class SelectMundo : MonoBehaviour {
	
	public Transform giraMundo ;
	public Transform direction ;
	public Transform anim ;
	public Transform flechaIzq ;
	public Transform flechaDer ;
	public AudioSource clickSound ;
	public AudioSource backSound ;
	
	/// <summary>
	/// Cached in Start from the anim transform; both turn coroutines play and wait on its
	/// "Anim_Object" clip.
	/// </summary>
	private Animation animationTarget;
	
	/// <summary>
	/// True from the start of a turn until its clean-up ends; a turn that starts while it is set
	/// exits at once.
	/// </summary>
	private bool girando = false ;
	public Transform backButton ;
	public Transform bosqueButton ;
	public Transform ciudadButton ;
	public Transform rutaButton ;
	
	/// <summary>
	/// Polled every frame by the input loop, which clears it and starts giraIzq, so other scripts
	/// can request a turn.
	/// </summary>
	public bool giraADer = false ;
	/// <summary>
	/// Polled and cleared the same way, but starts giraDer.
	/// </summary>
	public bool giraAIzq = false ;
	
	/// <summary>
	/// Pose of the pivot captured in Start; each turn puts the pivot back here so the next run of
	/// the clip starts from the same place.
	/// </summary>
	private Vector3 originalPosition;
	private Quaternion originalRotation;
	
	/// <summary>
	/// Index of the world in view, kept in the range 0 to 3: giraDer wraps 3 to 0 and giraIzq wraps
	/// 0 to 3.
	/// </summary>
	public int mundo = 0 ;
	
	private bool touchBack = false ;
	private bool touchDer = false ;
	private bool touchizq = false ;
	private bool touchCiudad = false ;
	private bool touchBosque = false ;
	
	private TouchesGestures2 touchGest ;
	
	
	public void  Start (){
        // Aspect is height over width. A 1080x1920 portrait screen gives 1.778, above 1.501, so
        // the field of view becomes 66 and fondo is scaled up. A 640x960 screen gives exactly 1.5
        // and keeps the scene defaults.
        float ratio=1.5f;
	    float width = Screen.width;
	    float height = Screen.height;
	    ratio = height / width;
	    
	    if(ratio > 1.501f){
	        Camera.main.fieldOfView = 66;
	        this.fondo.localScale = new Vector3(1.679898f, 1.679898f, 1.679898f);
        }
		
		ScoreManagerGlobal sm;
        // The scene must hold an object tagged ScoreManager with a ScoreManagerGlobal component,
        // or the next line fails on null.
        sm =(ScoreManagerGlobal)GameObject.FindWithTag("ScoreManager").GetComponent (typeof(ScoreManagerGlobal));
	
		if(! sm.isSoundMusic)
            sm.playMusic ();
		
		touchGest = (TouchesGestures2)transform.GetComponent (typeof(TouchesGestures2));
		
		this.animationTarget = (Animation)anim.GetComponent (typeof(Animation));
		// Clamp holds the last frame when the clip ends.
		this.animationTarget["Anim_Object"].wrapMode = WrapMode.Clamp ;
		
		originalPosition = anim.position;
		originalRotation = anim.rotation;
		
		bool isDroidDevice1 = false;  
	    if (Application.platform == RuntimePlatform.IPhonePlayer)  
	        isDroidDevice1 = true;  
	    if (Application.platform == RuntimePlatform.Android)  
	        isDroidDevice1 = true;  
	    
	    // Only one input loop runs per scene. The loop never ends, so it lives as long as this
	    // component does.
	    if (isDroidDevice1)  
	        StartCoroutine( _Update() );  
	    else   
	        StartCoroutine( mouseUpdate() );  
	}
	
	
	/// <summary>
	/// Touch input loop, run once per frame. Each level button needs a touch that both begins and
	/// ends on it. The local flags remember whether the last touch began on each button. For
	/// example, a press on the city button that is released over the forest button leaves
	/// bosqueBTouch false, so nothing loads.
	/// </summary>
	public IEnumerator _Update ()
    {
    	bool ciudadBTouch = false ;
		bool bosqueBTouch = false ;
		bool rutaBTouch = false ;
		
		while(true){
		    
		    if(this.giraADer){
		        this.giraADer = false ;
		        StartCoroutine( this.giraIzq() );
		    }
		    
		    if(this.giraAIzq){
		        this.giraAIzq = false ;
		        StartCoroutine( this.giraDer() );
		    }
		    
		    // Gesture results come from TouchesGestures2 and only raise the request flags, so the
		    // turn starts on the next frame.
		    if(touchGest.GetSaltoPressed_()){
        		this.giraAIzq = true ;
        		if(! this.clickSound.isPlaying) this.clickSound.Play ();
        	}
        	
        	if(touchGest.GetSlideDownPressed_()){
        		this.giraADer = true ;
        		if(! this.clickSound.isPlaying) this.clickSound.Play ();
        	}
		    
		    
		    Ray ray = new Ray();
			RaycastHit hit = new RaycastHit();
			
			int touches = Input.touchCount ;
			
			for(int j=0; j<Input.touchCount; j++) {
				Touch touch = Input.GetTouch(j);
				
				if(touch.phase == TouchPhase.Began) {
					
					ray = Camera.main.ScreenPointToRay(touch.position);					
					
					if(flechaIzq.collider.Raycast (ray, out hit , 100)){
						clickSound.Play();
						// The left arrow runs giraDer and the right arrow runs giraIzq. A press
						// that lands while a turn is running still plays the click, but the
						// coroutine exits at once.
						StartCoroutine(this.giraDer());
					}
					
					if(flechaDer.collider.Raycast (ray, out hit , 100)){
						clickSound.Play();
						StartCoroutine(this.giraIzq());
					}
				    
				    // Every new touch overwrites all three press flags, so only the button under
				    // the latest touch stays armed.
				    if(bosqueButton.collider.Raycast (ray, out hit , 100))
						bosqueBTouch = true ;
					else 
						bosqueBTouch = false ; 

				    if(ciudadButton.collider.Raycast (ray, out hit , 100))
						ciudadBTouch = true ;
					else
						ciudadBTouch = false ;
						
					if(rutaButton.collider.Raycast (ray, out hit , 100))
						rutaBTouch = true ;
					else
						rutaBTouch = false ;
						
					
					if(backButton.collider.Raycast (ray, out hit , 100) && !girando){
						backAnimation.Play() ;
						backSound.Play();
						// The coroutine yields here, pausing the whole input loop until the sound
						// stops, then loads the scene.
						while(clickSound.isPlaying)
							yield return null ;	
						Application.LoadLevel("Principal-android");
					}
					
				}
				if (touch.phase == TouchPhase.Ended){
					
					ray = Camera.main.ScreenPointToRay(touch.position);	
					
									 
					if(bosqueButton.collider.Raycast (ray, out hit , 100)){
						if(bosqueBTouch) {
							bosqueBTouch = false ;
							// A release during a turn is ignored, but the flag was already
							// cleared, so the user must press again.
							if(!girando){
								clickSound.Play();
								while(clickSound.isPlaying)
									yield return null ;	
								Application.LoadLevel("SelectFaseBosque");
							}
						}
					}
					
					if(ciudadButton.collider.Raycast (ray, out hit , 100)){
						if(ciudadBTouch){
							ciudadBTouch = false ;
							if(!girando){
								clickSound.Play();
								while(clickSound.isPlaying)
									yield return null ;	
								Application.LoadLevel("SelectFaseCity");
							}
						}
					}
					
					if(rutaButton.collider.Raycast (ray, out hit , 100)){
						if(rutaBTouch) {
							rutaBTouch = false ;
							if(!girando){
								clickSound.Play();
								while(clickSound.isPlaying)
									yield return null ;	
								Application.LoadLevel("SelectFaseRuta");
							}
						}
					}
				}
			}
			
			yield return null ;			
		}
    }
    
    /// <summary>
    /// Same flow as _Update, driven by the left mouse button: button down arms the buttons and
    /// handles the arrows and back, button up fires the armed level button. Unlike _Update, it does
    /// not poll the gesture component.
    /// </summary>
    public IEnumerator mouseUpdate()
    {
    	bool ciudadBTouch = false ;
		bool bosqueBTouch = false ;
		bool rutaBTouch = false ;
		
		while(true){
		    
		    if(this.giraADer){
		        this.giraADer = false ;
		        StartCoroutine( this.giraIzq() );
		    }
		    
		    if(this.giraAIzq){
		        this.giraAIzq = false ;
		        StartCoroutine( this.giraDer() );
		    }
		    
		    
		    Ray ray = new Ray();
			RaycastHit hit = new RaycastHit();
			
			int touches = Input.touchCount ;
			
			
			if(Input.GetMouseButtonDown(0)) {
					
					ray = Camera.main.ScreenPointToRay(Input.mousePosition);					
					
					if(flechaIzq.collider.Raycast (ray, out hit , 100)){
						clickSound.Play();
						StartCoroutine(this.giraDer());
					}
					
					if(flechaDer.collider.Raycast (ray, out hit , 100)){
						clickSound.Play();
						StartCoroutine(this.giraIzq());
					}
				    
				    if(bosqueButton.collider.Raycast (ray, out hit , 100))
						bosqueBTouch = true ;
					else 
						bosqueBTouch = false ; 

				    if(ciudadButton.collider.Raycast (ray, out hit , 100))
						ciudadBTouch = true ;
					else
						ciudadBTouch = false ;
						
					if(rutaButton.collider.Raycast (ray, out hit , 100))
						rutaBTouch = true ;
					else
						rutaBTouch = false ;
						
					
					if(backButton.collider.Raycast (ray, out hit , 100) && !girando){
						backAnimation.Play() ;
						backSound.Play();
						while(clickSound.isPlaying)
							yield return null ;	
						Application.LoadLevel("Principal-android");
					}
					
				}
				if (Input.GetMouseButtonUp(0)){
					
					ray = Camera.main.ScreenPointToRay(Input.mousePosition);					
									 
					if(bosqueButton.collider.Raycast (ray, out hit , 100)){
						if(bosqueBTouch) {
							bosqueBTouch = false ;
							if(!girando){
								clickSound.Play();
								while(clickSound.isPlaying)
									yield return null ;	
								Application.LoadLevel("SelectFaseBosque");
							}
						}
					}
					
					if(ciudadButton.collider.Raycast (ray, out hit , 100)){
						if(ciudadBTouch){
							ciudadBTouch = false ;
							if(!girando){
								clickSound.Play();
								while(clickSound.isPlaying)
									yield return null ;	
								Application.LoadLevel("SelectFaseCity");
							}
						}
					}
					
					if(rutaButton.collider.Raycast (ray, out hit , 100)){
						if(rutaBTouch) {
							rutaBTouch = false ;
							if(!girando){
								clickSound.Play();
								while(clickSound.isPlaying)
									yield return null ;	
								Application.LoadLevel("SelectFaseRuta");
							}
						}
					}
				}

			
			yield return null ;			
		}
    }
    
    /// <summary>
    /// Runs one turn. The world is hung under the animated pivot, which is hung under direction.
    /// The clip plays, then the world is detached and its angles are snapped. Direction's y angle
    /// is zeroed before and after the pivot is attached, so the clip turns the world one way;
    /// giraIzq sets 180 instead and mirrors it.
    /// </summary>
    public IEnumerator giraDer() {
        if(this.girando)
            yield break ;
    	this.girando = true ;
    	this.giraMundo.parent = null ;
    	
    	Vector3 directionEuler = this.direction.rotation.eulerAngles ;
    	directionEuler.y = 0 ;
    	this.direction.rotation = Quaternion.Euler(directionEuler) ;
    	// Attaching the pivot after direction is set means later rotations of direction carry the
    	// pivot with it.
    	this.anim.parent = this.direction ;
    	directionEuler = this.direction.rotation.eulerAngles ;
    	directionEuler.y = 0 ;
    	this.direction.rotation = Quaternion.Euler(directionEuler) ;
    		
    	// The world is attached last, so it follows only the motion of the clip.
    	this.giraMundo.parent = this.anim ;
    	
    	this.animationTarget["Anim_Object"].speed = 1.4f ;
    	this.animationTarget.Play("Anim_Object");
        while(this.animationTarget.isPlaying)
            yield return null ;
            
        // The world is detached before the pivot is reset, so the reset does not move the world.
        this.giraMundo.parent = null ;
    	this.anim.parent = null ;
    	
    	this.animationTarget.Stop ("Anim_Object");
        
        this.anim.position = originalPosition;
		this.anim.rotation = originalRotation;
		
		// Any Euler angle within 10 degrees of a snap value is forced onto it. This cleans up
		// drift left by the clip. For example, x 87.3 becomes 90, and y 352 becomes 360, which is
		// the same as 0. For x there is no 180 case, so x near 180 is left as is.
		Vector3 rotationEuler = this.giraMundo.rotation.eulerAngles ;
		if(rotationEuler.x <= 10 && rotationEuler.x >= -10)
            rotationEuler.x = 0 ;
        if(rotationEuler.x <= 100 && rotationEuler.x >= 80)
            rotationEuler.x = 90 ;
        if(rotationEuler.x <= 280 && rotationEuler.x >= 260)
            rotationEuler.x = 270 ;
        if(rotationEuler.x <= 370 && rotationEuler.x >= 350)
            rotationEuler.x = 360 ;
            
		if(rotationEuler.y <= 10 && rotationEuler.y >= -10)
            rotationEuler.y = 0 ;
        if(rotationEuler.y <= 190 && rotationEuler.y >= 170)
            rotationEuler.y = 180 ;
        if(rotationEuler.y <= 370 && rotationEuler.y >= 350)
            rotationEuler.y = 360 ;
            
		if(rotationEuler.z <= 10 && rotationEuler.z >= -10)
            rotationEuler.z = 0 ;
        if(rotationEuler.z <= 190 && rotationEuler.z >= 170)
            rotationEuler.z = 180 ;
        if(rotationEuler.z <= 370 && rotationEuler.z >= 350)
            rotationEuler.z = 360 ;
        this.giraMundo.rotation = Quaternion.Euler(rotationEuler) ;
            
        // Cleared only after the snap, so buttons stay blocked until the world has settled.
        this.girando = false ;
        this.mundo++ ;
        if(this.mundo >= 4)
            this.mundo = 0 ;
    }
    
    /// <summary>
    /// Mirror of giraDer: it sets direction's y to 180 after attaching the pivot, so the same clip
    /// turns the world the other way, and it steps mundo down instead of up.
    /// </summary>
    public IEnumerator giraIzq() {
        if(this.girando)
            yield break ;
    	this.girando = true ;
    	this.giraMundo.parent = null ;
    	
    	Vector3 directionEuler = this.direction.rotation.eulerAngles ;
    	directionEuler.y = 0 ;
    	this.direction.rotation = Quaternion.Euler(directionEuler) ;
    	this.anim.parent = this.direction ;
    	directionEuler = this.direction.rotation.eulerAngles ;
    	directionEuler.y = 180 ;
    	this.direction.rotation = Quaternion.Euler(directionEuler) ;
    		
    	this.giraMundo.parent = this.anim ;
    	
    	this.animationTarget["Anim_Object"].speed = 1.4f ;
    	this.animationTarget.Play("Anim_Object");
        while(this.animationTarget.isPlaying)
            yield return null ;
            
        this.giraMundo.parent = null ;
    	this.anim.parent = null ;
    	
    	this.animationTarget.Stop ("Anim_Object");
        
        this.anim.position = originalPosition;
		this.anim.rotation = originalRotation;
		
		Vector3 rotationEuler = this.giraMundo.rotation.eulerAngles ;
		if(rotationEuler.x <= 10 && rotationEuler.x >= -10)
            rotationEuler.x = 0 ;
        if(rotationEuler.x <= 100 && rotationEuler.x >= 80)
            rotationEuler.x = 90 ;
        if(rotationEuler.x <= 280 && rotationEuler.x >= 260)
            rotationEuler.x = 270 ;
        if(rotationEuler.x <= 370 && rotationEuler.x >= 350)
            rotationEuler.x = 360 ;
            
		if(rotationEuler.y <= 10 && rotationEuler.y >= -10)
            rotationEuler.y = 0 ;
        if(rotationEuler.y <= 190 && rotationEuler.y >= 170)
            rotationEuler.y = 180 ;
        if(rotationEuler.y <= 370 && rotationEuler.y >= 350)
            rotationEuler.y = 360 ;
            
		if(rotationEuler.z <= 10 && rotationEuler.z >= -10)
            rotationEuler.z = 0 ;
        if(rotationEuler.z <= 190 && rotationEuler.z >= 170)
            rotationEuler.z = 180 ;
        if(rotationEuler.z <= 370 && rotationEuler.z >= 350)
            rotationEuler.z = 360 ;
        this.giraMundo.rotation = Quaternion.Euler(rotationEuler) ;
            
        this.girando = false ;
        this.mundo-- ;
        if(this.mundo <= -1)
            this.mundo = 3 ;
    }
    
    
    /// <summary>
    /// Played by the back button before the return to the main menu scene; assigned in the
    /// inspector.
    /// </summary>
    public Animation backAnimation ;
	
	/// <summary>
	/// Background transform that Start scales up on screens taller than about 3:2.
	/// </summary>
	public Transform fondo ;
}
