/*
 * Turns one tracked touch into runner gestures. A fast downward drag raises the slide flags, a
 * fast upward drag raises the jump flag, and a finger held with no vertical movement for 0.2
 * seconds sets boostState. Update claims the first finger that begins while none is tracked,
 * compares its position with the previous frame, and calls ResetScreen when that finger lifts or
 * no touches remain. Callers poll the Get methods, and coroutines also clear the one-shot flags
 * after four end-of-frame waits.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class TouchesGestures : MonoBehaviour
{
	/// <summary>
	/// Holds the finger being tracked, or -1 when none is; a Began touch can claim it only while it
	/// is -1.
	/// </summary>
	int screenFingerId = -1;
	private Touch mTouch;
	private Vector2 mLastTouch;
	
	public Vector2 rel;
	public Vector2 abs;
	public bool slideDownState;
	
	private bool slideDownPressed;
	private bool firstDown;
	private bool saltoStatePressed;
	private bool dontSalto;
	public bool boostState;
	private float turboTime;
	
	/// <summary>
	/// Scales rel.y before the ±20 swipe test. At a screen height of 480 or 1024, an 11-pixel move
	/// in one frame passes (11 × 2 = 22); at any other height the move must exceed 20 pixels.
	/// </summary>
	private float aspect = 1;
	
	public void Start()
	{	
		mLastTouch.x=0; 
		mLastTouch.y=0;
		rel.x=0;
		rel.y=0;
		abs.x=0;
		abs.y=0;
		slideDownState = false;
		
		slideDownPressed = false;
		saltoStatePressed = false;
		boostState = false;
		
		dontSalto=false;
		firstDown = false;
		turboTime = 0;
		
		// Dependiendo de la resolución asignamos el aspect , que corresponde a las densidades de pixel
		if(Screen.height == 480)
			aspect = 2f;
		
		if(Screen.height == 960)
			aspect = 1f;
		
		if(Screen.height == 1024)
			aspect = 2f;
		
		if(Screen.height == 2048)
			aspect = 1f;
		
		
		
	}
	
	
	/// <summary>
	/// Reads and clears the flag, so each jump is reported once.
	/// </summary>
	public bool GetSaltoPressed_()
	{
		bool tmp = saltoStatePressed;
		saltoStatePressed = false;
		
		return tmp;
	}
	
	public bool GetSlideDownPressed_()
	{
		bool tmp = slideDownPressed;
		slideDownPressed = false;
		
		return tmp;
	}
	
	public bool GetSlideDownPressedState_()
	{
		return slideDownState;
	}
	
	
	
	
	public void Update () {
		
		
		if(Input.touchCount==0)
			ResetScreen();
		else
			for(int i =0; i< Input.touchCount; i++)
			{
				Touch curTouch = Input.GetTouch(i);
				
				if(curTouch.phase == TouchPhase.Began && screenFingerId == -1 )
				{
					screenFingerId = curTouch.fingerId;
					mTouch = curTouch;
					
					rel.x=0;
					rel.y=0;
					
					abs.x = curTouch.position.x;
					abs.y = curTouch.position.y;
					
					mLastTouch.x=curTouch.position.x;
					mLastTouch.y=curTouch.position.y;
					dontSalto=false;
					firstDown = true;
					
					break;// only do one finger at a time
				}
				else if(screenFingerId == curTouch.fingerId)
				{
					abs.x = curTouch.position.x;
					abs.y = curTouch.position.y;
					
					// The delta is taken per frame, not from where the touch started, so a slow
					// drag never reaches the swipe threshold.
					rel.x = curTouch.position.x - mLastTouch.x;
					rel.y = curTouch.position.y - mLastTouch.y;

					/*
					$MODIFICACION PARA HD			
					*/
					if(rel.y*aspect < -20 && firstDown == true)
					{
						// A slide clears firstDown, so it fires once per touch until a 0.2-second
						// still hold re-arms it.
						boostState = false;
						firstDown = false;
						dontSalto=true;
						saltoStatePressed=false;
						slideDownState=true;
						slideDownPressed=true;
						StartCoroutine(waitEndFrameSLIDE());
					}
					
					
					/*
					$MODIFICACION PARA HD			
					*/
					else if(rel.y*aspect > 20 && firstDown == true)
					{
						// A jump leaves firstDown set, so it fires again on every frame in which
						// the upward drag stays fast.
						boostState = false;
						saltoStatePressed=true;
						StartCoroutine(waitEndFrameSALTO());
					}
					// Only ResetScreen resets turboTime, so still frames add up across a touch
					// even when movement happens between them.
					if(rel.y==0)
					{
						if(turboTime < 0.2f)
							turboTime += Time.deltaTime;
						
						if(turboTime>=0.2f)
						{
							boostState = true;
							dontSalto=false;
							firstDown=true;
						}
					}
					
					mLastTouch.x=curTouch.position.x;
					mLastTouch.y=curTouch.position.y;
					
					if(curTouch.phase == TouchPhase.Ended || curTouch.phase == TouchPhase.Canceled)
					{
						ResetScreen();
					}
				}
			}
	}
	public void ResetScreen ()
	{
		screenFingerId = -1;
		
		rel.x=0;
		rel.y=0;
		abs.x=0;
		abs.y=0;
		mLastTouch.x=0;
		mLastTouch.y=0;
		slideDownState = false;
		boostState = false;
		turboTime = 0;
		
	}
	
	public IEnumerator waitEndFrameSALTO() 
	{
		  yield return new WaitForEndOfFrame();
		  yield return new WaitForEndOfFrame();
		  yield return new WaitForEndOfFrame();
		  yield return new WaitForEndOfFrame();
		  saltoStatePressed = false;
	}
	
	public IEnumerator waitEndFrameSLIDE() 
	{
		  yield return new WaitForEndOfFrame();
		  yield return new WaitForEndOfFrame();
		  yield return new WaitForEndOfFrame();
		  yield return new WaitForEndOfFrame();
		  slideDownPressed = false;
	}
}
