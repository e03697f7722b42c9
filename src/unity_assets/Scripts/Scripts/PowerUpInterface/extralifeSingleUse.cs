using System.Collections.Generic;
using UnityEngine;
using System.Collections;

/// <summary>
/// Extra-life button. It has the same press handling as the shield button, but no slot placement.
/// </summary>
[System.Serializable]
public class extralifeSingleUse : MonoBehaviour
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
	
	private CameraRunnerUnl camRunner;
	

	/// <summary>
	/// Re-enables the button and reruns Start, which hides it again if the stored count is zero.
	/// </summary>
	public virtual void  resetScene (){
		renderText.enabled = true;
	mRender.enabled = true;
		pauseColliderButton = false;
		dontUpdate = false;
		Start();
	}
	
	
	public virtual void  Start (){
		//init the audio
		clickSound= GameObject.FindGameObjectWithTag("clickSound").GetComponent(typeof(AudioSource)) as AudioSource;
		int count = 0;
		camRunner = GameObject.FindGameObjectWithTag("RailCam").transform.GetComponent(typeof(CameraRunnerUnl)) as CameraRunnerUnl;
		isGlobalMode= false;
		var globalUNL= GameObject.FindGameObjectWithTag("ScoreGlobalUNL");
		
		if(globalUNL){
			isGlobalMode= true;
			globalScoreUNL = globalUNL.GetComponent(typeof(scoreGlobalUNL)) as scoreGlobalUNL;
			count = globalScoreUNL.numextraLifePU;
			var mText2 = count.ToString();
			// Pads the count to two digits, e.g. 3 shows as "03".
			if( mText2.Length == 1)
				mText2 = "0"+mText2;
				
			mText.text = mText2;
			// extra is forced only when no charges remain; otherwise its current value is kept.
			if(count == 0)
			{
				renderText.enabled = false;
				mRender.enabled = false;
				dontUpdate = true;
				camRunner.extra = 2;
			}
					
					
					
			
		} // if there is global 
		

		foxRunner = GameObject.FindWithTag("FoxTag").GetComponent(typeof(FoxfRunner)) as FoxfRunner;
		this.cam2d = GameObject.FindWithTag("GUICam").GetComponent(typeof(Camera)) as Camera;
		isMobile = false;
		if(Application.platform == RuntimePlatform.Android)
			isMobile = true;
		if(Application.platform == RuntimePlatform.IPhonePlayer)
			isMobile = true;
	}
	
	public virtual IEnumerator selfDestruction (){
		yield return new WaitForSeconds( 5);
		dontUpdate = true;
		mRender.enabled = false;
		renderText.enabled = false;
		
	}

	//update function
	public virtual void  Update (){
		if(dontUpdate)
			return;
		if(isMobile)
			touchUpdate();
		else
			mouseUpdate();
	}

	public virtual void  touchUpdate (){
		//placeholders for the touch to check if hits
		var ray2d= new Ray();
		var hit2d= new RaycastHit();
		var totalTouches= Input.touchCount;
		Touch touch;
		
		// A press must begin and end on the collider, tracked through pauseColliderButton across
		// frames.
		for(var i= 0;i < Input.touchCount;i++){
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
					
					// Each accepted press adds one to extra. dontUpdate below limits this to one
					// per button until resetScene.
					camRunner.extra = camRunner.extra + 1;
					
					renderText.enabled = false;
					mRender.enabled = false;
					dontUpdate = true;
					
					//there is one less in the game
					if(isGlobalMode)
						globalScoreUNL.numextraLifePU -=1;
				}
				
			}
		} // for
		
	} // touch update
	
	
	public virtual void  mouseUpdate (){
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
				
				camRunner.extra = camRunner.extra + 1;
				
				renderText.enabled = false;
				mRender.enabled = false;
				dontUpdate = true;
				
				//there is one less in the game
				if(isGlobalMode)
					globalScoreUNL.numextraLifePU -=1;
			}
		}
	}
		

} //class end
