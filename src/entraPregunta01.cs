/*
 * Presents a three-choice question when an object on layer 8 enters the trigger. It starts slow
 * motion and sets foxRunner.invalidateControlls. It then centres the three GUITextures, scales
 * their insets to the screen width, shows them, and starts _update. _update polls touches each
 * frame until one begins on an option. It then restores timeScale to 1 and colours that option
 * green or red by comparing its index with pregCorrecta, setting saleScript.correcto on a match.
 * Three frames later it hides all three.
 */
using UnityEngine;
using System.Collections;

public class EntraPregunta01 : MonoBehaviour {
    
    
    
    
    private float     timeElapsesd;
    private FoxfRunner     foxRunner;
    private CharacterController  controller;
    
    public SalePregunta  saleScript;
    public GUITexture preg1, preg2, preg3;
    /// <summary>
    /// Only 1, 2 or 3 can match an option. Any other value makes every answer red.
    /// </summary>
    public int        pregCorrecta = 1;
    
    /// <summary>
    /// Nothing here sets getTouch back to true. A later _update therefore skips the touch loop and
    /// hides the options after three frames.
    /// </summary>
    private bool getTouch = true;

	// Use this for initialization
    public void Start () {
        foxRunner   = GameObject.FindWithTag("FoxTag").GetComponent(typeof(FoxfRunner)) as FoxfRunner;	
        
        preg1.enabled = false;
        preg2.enabled = false;
        preg3.enabled = false;
         
	}
    
    
    public void OnTriggerEnter(Collider other ) {
        
        if (other.gameObject.layer == 8  ){

            StartCoroutine(SlowMotionForSecond(3.0f));
            foxRunner.invalidateControlls = true;
            
            Vector3 pos1 = preg1.transform.position;
            // x and y here are GUITexture screen fractions, so 0.5, 0.5 is the screen centre.
            pos1.x = 0.5f;
            pos1.y = 0.5f;
            pos1.z = 0;
            preg1.transform.position = pos1;
            
            Vector3 pos2 = preg2.transform.position;
            pos2.x = 0.5f;
            pos2.y = 0.5f;
            pos2.z = 0;
            preg2.transform.position = pos2;
            
            Vector3 pos3 = preg3.transform.position;
            pos3.x = 0.5f;
            pos3.y = 0.5f;
            pos3.z = 0;
            preg3.transform.position = pos3;
            
            Rect inset1 = preg1.pixelInset;
            // The insets are laid out for a 320-pixel-wide screen. At 640 wide the factor is 2, so
            // a 100 by 50 inset at (-50, -25) becomes 200 by 100 at (-100, -50). The
            // multiplication is applied again on every entry.
            inset1.width = inset1.width *  (Screen.width/320f);
		    inset1.height = inset1.height *  (Screen.width/320f);
		    inset1.x =  inset1.x *  (Screen.width/320f);
		    inset1.y =  inset1.y *  (Screen.width/320f);
		    preg1.pixelInset = inset1;
		    
		    Rect inset2 = preg2.pixelInset;
		    inset2.width = inset2.width *  (Screen.width/320f);
		    inset2.height = inset2.height *  (Screen.width/320f);
		    inset2.x =  inset2.x *  (Screen.width/320f);
		    inset2.y =  inset2.y *  (Screen.width/320f);
		    preg2.pixelInset = inset2;
		    
		    Rect inset3 = preg3.pixelInset;
		    inset3.width = inset3.width *  (Screen.width/320f);
		    inset3.height = inset3.height *  (Screen.width/320f);
		    inset3.x =  inset3.x *  (Screen.width/320f);
		    inset3.y =  inset3.y *  (Screen.width/320f);
		    preg3.pixelInset = inset3;
            
            preg1.enabled = true;
            preg2.enabled = true;
            preg3.enabled = true;
            
            StartCoroutine(_update());
            
            
            
        }   
        
    }
    
    public void OnTriggerStay(Collider other ) {
        
    }
    
    public void OnTriggerExit(Collider other ) {
        
    }
    
    
    public IEnumerator _update() {
   		
   		while (getTouch == true) {
		int count = Input.touchCount;
		for (int i = 0; i <count; i++) {
			Touch touch;
			 touch = Input.GetTouch(i);
			// Only touches in their Began phase count. Options are tested in the order preg1,
			// preg2, preg3, so where they overlap the earliest wins.
			if ( touch.phase == TouchPhase.Began) {
				if(preg1.HitTest(touch.position)){
					 // Restoring timeScale here ends the slow motion early. SlowMotionForSecond
					 // keeps counting and sets 1 again when it finishes.
					 Time.timeScale = 1.0f;
					 getTouch = false;
					if(pregCorrecta == 1){
						saleScript.correcto = true;
						preg1.color = Color.green;
					}
					else{

						preg1.color = Color.red;
					}
					
				}
				else if(preg2.HitTest(touch.position)){
					Time.timeScale = 1.0f;
					getTouch = false;					
					if(pregCorrecta == 2){
						saleScript.correcto = true;
						preg2.color = Color.green;
					}
					else{
						preg2.color = Color.red;
					}
					
				}
				else if(preg3.HitTest(touch.position)){	
					 Time.timeScale = 1.0f;
					 getTouch = false;
					if(pregCorrecta == 3){
						saleScript.correcto = true;
						preg3.color = Color.green;
					}
					else{
						preg3.color = Color.red;
					}
									
				}
			}
		}
		yield return new WaitForEndOfFrame();
		}
		// The coloured answer stays visible for three frames before the options are hidden.
		yield return new WaitForEndOfFrame();
        yield return new WaitForEndOfFrame();
        yield return new WaitForEndOfFrame();
        preg1.enabled = false;
        preg2.enabled = false;
        preg3.enabled = false;	
   
     }
        
    
    public IEnumerator SlowMotionForSecond(float seconds) {
		// If the game is already slowed, no second slow-motion period starts.
		if (Time.timeScale < 1.0f) {
			yield break;
		}
		Time.timeScale = 0.1f;
		float timeLeft = 0.0f;
		// Time.deltaTime is scaled. At 0.1 the 3 seconds of game time take about 30 real seconds,
		// unless an answer restores full speed.
		while (timeLeft < seconds) {
			timeLeft += Time.deltaTime;

			yield return new WaitForEndOfFrame();
		}
		Time.timeScale = 1.0f;
	}

}
