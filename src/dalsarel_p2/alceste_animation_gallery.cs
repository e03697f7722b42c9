/*
 * On first start it plays galeria2 once and then crossfades into looping galeria1. On each later
 * enable it picks galeria2 or galeria3 at random and then returns to galeria1. isStarted keeps
 * OnEnable from acting before Start has set the wrap modes.
 */
using UnityEngine;

public class   alcesteAnim:MonoBehaviour{

    public  Animation   mAnim;
    bool                isStarted;
    public	virtual  System.Collections.IEnumerator   Start(){
        mAnim.wrapMode      =   WrapMode.Loop;
        mAnim["galeria1"].wrapMode  =   WrapMode.Loop;
        // ClampForever keeps normalizedTime from wrapping back to 0 as it would under Loop, so the
        // waits on these clips can reach their thresholds and finish.
        mAnim["galeria3"].wrapMode  =   WrapMode.ClampForever;
        mAnim["galeria2"].wrapMode  =   WrapMode.ClampForever;

        mAnim.Play("galeria2");
        isStarted = true;
        while (mAnim["galeria2"].normalizedTime < 0.9f) yield return null;

        mAnim.CrossFade("galeria1", 0.1f);
    }

    public	virtual  void  OnEnable(){
        if(!isStarted) return;
        // Random.value lies in 0 to 1, so each branch runs about half the time.
        if (Random.value <= 0.5f) StartCoroutine(play1());
        else                      StartCoroutine(play2());
    }

    public	virtual  System.Collections.IEnumerator   play1(){
        mAnim.Play("galeria2");
        while (mAnim["galeria2"].normalizedTime < 0.8f) yield return null;

        mAnim.CrossFade("galeria1", 0.2f);
    }
    public	virtual  System.Collections.IEnumerator   play2(){
        mAnim.Play("galeria3");
        while (mAnim["galeria3"].normalizedTime < 0.8f) yield return null;

        mAnim.CrossFade("galeria1", 0.2f);
    }
}
