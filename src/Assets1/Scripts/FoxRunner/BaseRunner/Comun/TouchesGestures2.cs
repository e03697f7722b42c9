/*
 * Reads one tracked finger as horizontal swipes. A leftward move of more than 40 pixels in one
 * frame raises the slide flags, a rightward one raises the jump flag, and holding still
 * horizontally for 0.2 seconds sets boostState. The thresholds are raw pixels with no scaling by
 * screen size. Update claims a finger only while none is tracked, and ResetScreen clears tracking
 * when the finger lifts or no touches remain. The getters read and clear their flags, and
 * coroutines also clear them after four end-of-frame waits.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class TouchesGestures2 : MonoBehaviour
{
	/// <summary>
	/// The value -1 means no finger is tracked.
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
	}
	
	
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
					
					rel.x = curTouch.position.x - mLastTouch.x;
					rel.y = curTouch.position.y - mLastTouch.y;

						
					// A slide sets dontSalto, which blocks the jump branch until a new touch or a
					// 0.2-second still hold clears it.
					if(rel.x< -40 && firstDown == true)
					{
						boostState = false;
						firstDown = false;
						dontSalto=true;
						saltoStatePressed=false;
						slideDownState=true;
						slideDownPressed=true;
						StartCoroutine(waitEndFrameSLIDE());
					}
					
					
					else if(rel.x> 40 && dontSalto==false)
					{
						// The jump branch is gated by dontSalto rather than firstDown and changes
						// neither flag, so it repeats on every fast rightward frame.
						boostState = false;
						saltoStatePressed=true;
						StartCoroutine(waitEndFrameSALTO());
					}
					// Only horizontal stillness counts here, so vertical drift does not stop the
					// boost timer.
					if(rel.x==0)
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
