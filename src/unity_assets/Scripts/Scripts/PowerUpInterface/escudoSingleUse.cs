using System.Collections.Generic;
using UnityEngine;
using System.Collections;

/// <summary>
/// Shield power-up button. It shows the stored count, accepts one tap or click, then hides for
/// good.
/// </summary>
[System.Serializable]
public class escudoSingleUse : MonoBehaviour
{
	
	public AudioSource clickSound;
	public Collider pauseCollider;
	private bool isMobile; // check to see if the platform is a mobile 
	private Camera cam2d; // 2d camera
	private bool pauseColliderButton; // Varible to control the button of the pause
	
	private FoxfRunner foxRunner; // actual fox rnuner player
	private bool dontUpdate;
	
	public Renderer mRender;
	public Renderer renderText; // renderer text
	public TextMesh mText; // actual text
	
	private scoreGlobalUNL globalScoreUNL; // Global score saved in Player Prefs
	private bool isGlobalMode; // flag to know if we are in Global Mode or not
	
	
	public GameObject slot01; // slot manager, this script is the one assigning
	public GameObject slot02; // slot manager, this script is the one assigning
	public GameObject slot03; // slot manager, this script is the one assigning
	

	public virtual IEnumerator Start ()
{
		int count= 0;
		//get the audio source
		clickSound= GameObject.FindGameObjectWithTag("clickSound").GetComponent(typeof(AudioSource)) as AudioSource;
		
		isGlobalMode= false;
		var globalUNL= GameObject.FindGameObjectWithTag("ScoreGlobalUNL");
		
		// Without the global score object, the count and text are left untouched and no slot is
		// claimed.
		if(globalUNL){
			isGlobalMode= true;
			globalScoreUNL = globalUNL.GetComponent(typeof(scoreGlobalUNL)) as scoreGlobalUNL;
			count = globalScoreUNL.numEscudoPU;
			var mText2 = count.ToString();
			// Pads the count to two digits, e.g. 7 shows as "07" while 12 stays "12".
			if( mText2.Length == 1)
				mText2 = "0"+mText2;
				
			mText.text = mText2;
			// With no charges left, the button hides and never reads input.
			if(count == 0)
			{
				renderText.enabled = false;
				mRender.enabled = false;
				dontUpdate = true;
			}
			else{
				//we need to assign the position
				if(! (slot01.GetComponent(typeof(slot)) as slot).busy){
					(slot01.GetComponent(typeof(slot)) as slot).busy = true;
					yield return null;
					yield return null;
					transform.position = slot01.transform.position;
				}
				else if(! (slot02.GetComponent(typeof(slot)) as slot).busy){
					(slot02.GetComponent(typeof(slot)) as slot).busy = true;
					yield return null;
					yield return null;
					transform.position = slot02.transform.position;
				}
				else if(! (slot03.GetComponent(typeof(slot)) as slot).busy){
					(slot03.GetComponent(typeof(slot)) as slot).busy = true;
					yield return null;
					yield return null;
					transform.position = slot03.transform.position;
				}
					
					
					
		} //second else
		} // if there is global 
		
		foxRunner = GameObject.FindWithTag("FoxTag").GetComponent(typeof(FoxfRunner)) as FoxfRunner;
		this.cam2d = GameObject.FindWithTag("GUICam").GetComponent(typeof(Camera)) as Camera;
		isMobile = false;
		if(Application.platform == RuntimePlatform.Android)
			isMobile = true;
		if(Application.platform == RuntimePlatform.IPhonePlayer)
			isMobile = true;
		
		// This is started last, so the five-second timeout counts from after the two-frame slot
		// wait.
		StartCoroutine( selfDestruction() );
	}
	
	public virtual IEnumerator selfDestruction ()
{
		// Hides the button five seconds after start, whether or not it was used.
		yield return new WaitForSeconds( 5);
		dontUpdate = true;
		mRender.enabled = false;
		renderText.enabled = false;
		
	}

	public virtual void  Update ()
{
		//update touch 
		if(dontUpdate)
			return;
		if(isMobile)
			touchUpdate();
		else
			mouseUpdate();
	}

	public virtual void  touchUpdate ()
{
		//placeholders for the touch to check if hits
		var ray2d= new Ray();
		var hit2d= new RaycastHit();
		var totalTouches= Input.touchCount;
		Touch touch;
		
		for(var i= 0;i < Input.touchCount;i++)
{
			touch = Input.GetTouch(i);
			
			// Handle finger movements based on TouchPhase
			if( touch.phase == TouchPhase.Began){
				ray2d = cam2d.ScreenPointToRay(touch.position); // Recieving the bonus
				// Check if finger is over a buttoncolliders.size
				if( pauseCollider.Raycast(ray2d, out hit2d, 100.0f))
				{
					pauseColliderButton = true;
				}else{
					pauseColliderButton = false;
				}
			}
			
			if( touch.phase == TouchPhase.Ended){
				
				// check if the button flag is up
				ray2d = cam2d.ScreenPointToRay(touch.position);
				if( pauseCollider.Raycast(ray2d, out hit2d, 100.0f) && pauseColliderButton){
					pauseColliderButton = false;
					//playClick
					clickSound.Play();
					foxRunner.ActiveGraphicEscudo();
					renderText.enabled = false;
					mRender.enabled = false;
					// Setting dontUpdate makes the button single use; nothing here turns it back
					// on.
					dontUpdate = true;
					
					//there is one less in the game
					if(isGlobalMode)
						globalScoreUNL.numEscudoPU -=1;
				}
				
			}
		} // for
		
	} // touch update
	
	//mouseFunction Update
	public virtual void  mouseUpdate ()
{
		var ray2d= new Ray(); //   mRay;
		var hit2d= new RaycastHit(); 
		var totalTouches= Input.touchCount;
		
		
		if(Input.GetMouseButtonDown(0)){
			
			ray2d = cam2d.ScreenPointToRay(Input.mousePosition);
			// Check if finger is over a buttoncolliders.size
			if( pauseCollider.Raycast(ray2d, out hit2d, 100.0f))
			{
				pauseColliderButton = true;
			}else{
				pauseColliderButton = false;
			}	
		}
		
		if(Input.GetMouseButtonUp(0)){
			
			ray2d= cam2d.ScreenPointToRay(Input.mousePosition);
			if( pauseCollider.Raycast(ray2d, out hit2d, 100.0f)  && pauseColliderButton){
				pauseColliderButton = false;
				clickSound.Play();
				foxRunner.ActiveGraphicEscudo();
				renderText.enabled = false;
				mRender.enabled = false;
				dontUpdate = true;
				
				//there is one less in the game
				if(isGlobalMode)
					globalScoreUNL.numEscudoPU -=1;
			}
		}
	} // mouse update
	
		

} //class end

//THIS CLASS IS GOING TO USED FOR THE BONUS OF THE ESCUDO
