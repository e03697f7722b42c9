/*
 * Runs an enemy charge when an object on layer 8 enters the trigger. It raises avisoChoque.attack
 * and moves the Capsule sibling toward the live position of the Collision_Node object until that
 * flag is cleared. Afterwards it always slides the enemy for 100 frames. With foxRunner.escudo the
 * slide goes backward and the shield hit sound plays; otherwise it continues forward. playHit and
 * FadeHit share escudoHitSound to restart and fade it.
 */
using UnityEngine;
using System.Collections;

public class EnemieZancadilla : MonoBehaviour {

    private FoxfRunner 		foxRunner;
    private GameObject		pJTemp;
    private Transform 		enemy;
    private bool			attack;
    private Vector3 		direction_;
    
    public 	AvisoChoqueEnemy	avisoChoque;
    private Vector3			    tempDirection_;
    private Animation 		    animationTarget;
    private Transform 		poli;

    private Transform       collision_Node;
    
    //AUDIOS
    private AudioSource escudoHitSound;
    
   
    // Use this for initialization
    public void Start () {
    
        //AUDIOS
        escudoHitSound = GameObject.FindWithTag("shieldHit").GetComponent(typeof(AudioSource)) as AudioSource;
        
        enemy           = transform.parent.Find("Capsule");            
        
        foxRunner       = GameObject.FindWithTag("FoxTag").GetComponent(typeof(FoxfRunner)) as FoxfRunner;
        // Collision_Node is found by name in the whole scene. If it is missing, the .transform
        // access throws.
        collision_Node = GameObject.Find("Collision_Node").transform;
        poli             = enemy.Find("Malo03");
        // This reaches the same Malo03 object as poli, through the full path from the parent.
        animationTarget = (transform.parent.Find("Capsule").transform.Find("Malo03")).GetComponent(typeof(Animation)) as Animation;      

       
        
        animationTarget["idle"].speed = 0.1f;
        animationTarget.CrossFade("idle", 0.1f);
    
    }
    
    public void OnTriggerEnter(Collider other ) {
    
        if (other.gameObject.layer == 8  ){
            
            pJTemp = new GameObject("PJTemp");
            pJTemp.transform.parent = transform;
            pJTemp.transform.position = other.transform.position;
            avisoChoque.attack = true;
            StartCoroutine(StartMoving());
            
            StartCoroutine(ZallaNia.destroyFromChildAfterSeconds(transform, 2));
        }
        
    }
    

    public IEnumerator StartMoving() {
        tempDirection_ = pJTemp.transform.position + transform.right*8;
        animationTarget.CrossFade("zancadilla", 0.1f);
        float timeGiro =0;
       
        while( avisoChoque.attack ){
            // timeGiro counts chase frames. The check below therefore turns the enemy on the first
            // nine frames only, values 1 to 9.
            timeGiro+=1;
            // The target is re-read every frame, so the enemy follows Collision_Node as it moves.
            direction_      = collision_Node.position - enemy.position;            
            direction_.Normalize();
            direction_.y    = 0;
            enemy.position  = enemy.position + direction_*Time.deltaTime * 15;
            
            if (timeGiro < 10){
                 enemy.forward = direction_;  
            }
           
            yield return new WaitForEndOfFrame();
        }
        
        int escudo_dir;

        // escudo_dir picks the slide: -5 gives backward at 75 units per second, and 1 gives
        // forward at 15.
        if (foxRunner.escudo){

            escudoHitSound.Play();

            escudo_dir = -5;
        }
        else{ 
            escudo_dir = 1;
        }
        
            int frames = 0;
                         
            // At 60 fps the 100 frames last about 1.7 seconds. That is roughly 125 units backward
            // with escudo, or 25 units forward without it.
            while (frames < 100){         
                enemy.position = enemy.position + enemy.forward*Time.deltaTime*15*escudo_dir;  
                frames++;
                yield return new WaitForEndOfFrame();
            }
        
    
    }

    public void playHit() {
        if (escudoHitSound.isPlaying == true){
            escudoHitSound.Stop();
        }
        // Volume is reset and the sound restarted before the fade is restarted, so the new fade
        // begins from 1.
        escudoHitSound.volume = 1;
        escudoHitSound.Play();
        StopCoroutine("FadeHit");
        StartCoroutine("FadeHit");
    }

    private IEnumerator FadeHit() {
        while (escudoHitSound.isPlaying){
            // Unlike a yield-first loop, the first volume drop happens in the same frame the fade
            // starts.
            escudoHitSound.volume = escudoHitSound.volume - 0.3f * Time.deltaTime;
            if (escudoHitSound.volume <= 0){
                escudoHitSound.Stop();
            
            }
            yield return null;
        } 
    }

}
