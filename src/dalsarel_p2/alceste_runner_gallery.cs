/*
 * On each enable, this object is placed at a fixed local offset. It waits until the object tagged
 * FoxCollider comes near, then runs forward and speeds up toward a target taken from the fox's
 * FoxfRunnerUnl speed. Two coroutines run together: mUpdate moves it along forward and turns the
 * first child toward its actual motion, while lateralMovement sways localPosition.x back and
 * forth.
 */
using UnityEngine;

public class   alcesteRun:MonoBehaviour{

    Transform                   mFox;
    float  mFoxSpeed;
    public	virtual  void  Start(){
    }

    Transform                   orientation;
    Vector3                     lastPoint;
    public	virtual  void  OnEnable(){
        transform.localPosition =   new Vector3(2.5f, 0.11f, 0);
        mFox                    =   GameObject.FindGameObjectWithTag ("FoxCollider").transform;
        orientation             =   transform.GetChild(0);
        lastPoint               =   transform.position;
        StartCoroutine(mUpdate());
    }

    public	virtual  System.Collections.IEnumerator   mUpdate(){
        float mSpeed        =   15;
        var mFinalSpeed     =   0.0f;
        var mDistance   =   (transform.position - mFox.position).sqrMagnitude;
        // The square distance avoids a square root: 1000 matches about 31.6 units. It is polled
        // every 0.1 s instead of every frame.
        while(mDistance > 1000){
            mDistance   =   (transform.position - mFox.position).sqrMagnitude;
            yield return new WaitForSeconds(0.1f);
        }
        // The target is 65% of the runner's speed, so a speed of 20 gives 13. mSpeed then starts
        // at 0.1 and gains 10 per second until it reaches that target.
        mFinalSpeed     =   ((FoxfRunnerUnl)mFox.parent.GetComponent(typeof(FoxfRunnerUnl))).speed * 0.65f;
        mSpeed  =   0.1f;
        StartCoroutine (lateralMovement());
        do{
            transform.position  +=   transform.forward  *   Time.deltaTime *   mSpeed;
            // Negating lastPoint minus position gives the step just taken, including the sideways
            // shift, so the child faces its real path.
            var newOrientation  =   Quaternion.LookRotation((lastPoint - transform.position) * -1, Vector3.up);
            orientation.rotation=   Quaternion.Slerp(orientation.rotation,newOrientation, Time.deltaTime * 7);
            lastPoint           =   transform.position;
            if(mSpeed < mFinalSpeed)    mSpeed  +=  Time.deltaTime*10;
            yield return null;
        } while( true );
    }

    public	virtual  System.Collections.IEnumerator   lateralMovement(){
        var   mSide     =   1;
        do{
            // It turns at 4.5 and 0.5 while easing toward 7 and -2. Because the targets lie past
            // the bounds, the lerp still moves when it reaches each turn.
            if(transform.localPosition.x > 4.5f)    mSide   =   -1;
            else if(transform.localPosition.x < .5f)    mSide=   1;
            if(mSide == 1){
                var mPos    =   transform.localPosition;
                mPos.x      =   Mathf.Lerp(transform.localPosition.x,7,Time.deltaTime*.75f);
                transform.localPosition =   mPos;
            }
            else if(mSide == -1){
                var mPos    =   transform.localPosition;
                mPos.x      =   Mathf.Lerp(transform.localPosition.x,-2,Time.deltaTime*.75f);
                transform.localPosition =   mPos;
            }
            yield return null;
        } while (true);
    }
}
