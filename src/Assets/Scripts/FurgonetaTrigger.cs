/*
 * Drives the child Coche3 once a layer-8 collider enters this trigger. It plays the engine sound
 * and an animation, then starts two coroutines that share the loopAdelante flag: _Update pushes
 * the vehicle backwards while it accelerates, and _Update2 weaves it sideways. StopFurgo clears
 * the flag, which makes _Update brake and _Update2 end, fades the sound, and deactivates the
 * object after 1.8 seconds.
 */
using System.Collections;
using UnityEngine;

[System.Serializable]
public class FurgonetaTrigger: MonoBehaviour {
     public float speed_lateral=1;
     private float lateral=0;
     private float side=1;
     private float smooth=1;
     /// <summary>
     /// Time since the last direction flip, so that side cannot reverse again until about ten
     /// frames have passed.
     /// </summary>
     private float waitChangeSide=0;
     private bool once=false;
     public  float dif=1;
     private FoxfRunner foxRunner;
     private Transform coche;
     public float speed=25;
     private float currentSpeed=1;
     private bool loopAdelante=false;
     private AudioSource cocheSound;
     private Animation animationTarget;
	
     // Use this for initialization
     public virtual void Start() {
        
          foxRunner = GameObject.FindWithTag("FoxTag").GetComponent(typeof(FoxfRunner)) as FoxfRunner;
         
          coche=transform.Find("Coche3");
          cocheSound=coche.GetComponent(typeof(AudioSource)) as AudioSource;
          animationTarget =	transform.Find("Coche3/Malo01").GetComponent(typeof(Animation)) as Animation;
          animationTarget.wrapMode = WrapMode.Loop;
     }
	
     public virtual void OnTriggerEnter ( Collider  other  ) {
          if( other.gameObject.layer == 8 ){
               cocheSound.Play();
               // The animation speed scales with dif, so dif 2 plays it at 1.24.
               animationTarget["Malo1_Barril"].speed = 0.62f*dif;
               animationTarget.CrossFade ("Malo1_Barril", 1);
               StartCoroutine(_Update());
               StartCoroutine(_Update2());
          }
     }
     
     public virtual  IEnumerator _Update2 (){
          loopAdelante=true;
          
          while( loopAdelante){
               
               waitChangeSide+= Time.deltaTime;
               // lateral counts elapsed sideways time multiplied by side, not the distance
               // actually moved, so side flips shortly after lateral leaves the range -1 to 1.
               if( Mathf.Abs(lateral) >1 && waitChangeSide>Time.deltaTime*10){
                    waitChangeSide=0;
                    side*=-1;
               }
               
               
               // Past 0.75 while still heading outward, smooth drains at 2*speed_lateral per
               // second so the swerve eases out, and heading back inward refills it up to 1. With
               // speed_lateral 1, the quarter from 0.75 to 1 takes 0.25 s and cuts smooth by 0.5.
               if( lateral>0.75f && side >0){
                    smooth-= Time.deltaTime*2*speed_lateral;
                    if(smooth<0)smooth=0.001f;
               }
		
               if( lateral>0.75f && side <0){
                    smooth+= Time.deltaTime*2*speed_lateral;
                    if(smooth>1)smooth=1;
               }
               if( lateral<-0.75f && side <0){
                    smooth-= Time.deltaTime*2*speed_lateral;
                    if(smooth<0)smooth=0.001f;
               }
		
               if( lateral<-0.75f && side >0){
                    smooth+= Time.deltaTime*2*speed_lateral;
                    if(smooth>1)smooth=1;
               }
               lateral+=Time.deltaTime*speed_lateral*side;
               coche.position+=coche.transform.right*Time.deltaTime*speed_lateral*side*smooth;
               yield return null;
          }
     }
     
     public virtual  IEnumerator _Update (){
          var loop =  true ;
          loopAdelante=true;
          
          while( loopAdelante){
               // Accelerates by 14 per second from 1 up to speed, so with the default 25 this
               // takes about 1.7 s.
               if(currentSpeed<speed ){
                    coche.position+=coche.forward*-1*Time.deltaTime*currentSpeed;
                    currentSpeed+=14*Time.deltaTime;
               }else{
                    
                    coche.position+=coche.forward*-1*Time.deltaTime*speed;
               }
               yield return null;
          }
          loop=true;
          // Runs only after StopFurgo clears loopAdelante, braking at the same rate from the speed
          // reached, which takes about 1.8 s from 25.
          while( loop){
               
               coche.position+=coche.forward*-1*Time.deltaTime*currentSpeed;
               currentSpeed-=14*Time.deltaTime;
               if(currentSpeed<0){
                    currentSpeed=0;
                    loop =  false ;
               }
               
               yield return null;
               
          }
     }
     
     public virtual  IEnumerator StopFurgo(){
          loopAdelante =  false ;
          StartCoroutine(stopSound());
          yield return new WaitForSeconds(1.8f);
          transform.gameObject.SetActiveRecursively( false );
     }
     
     public virtual  IEnumerator stopSound(){
          // Fades at 0.2 per second, so full volume needs 5 seconds to reach 0.
          while( cocheSound.volume>0){
               cocheSound.volume=cocheSound.volume-Time.deltaTime*0.2f;
               yield return null;
          }
     }
}
