/*
 * Runs an enemy charge when an object on layer 8 enters the trigger. A marker is left at that
 * object's position at rail height, and avisoChoque.attack is raised. StartMoving then slides the
 * Capsule sibling toward a point beside the marker for as long as attack stays true. After that,
 * if foxRunner.escudo is set, it plays the hit sound and pushes the enemy backward. The trigger
 * transform and 2 are also passed to ZallaNia.destroyFromChildAfterSeconds. playHit and FadeHit
 * share escudoHitSound: playHit restarts it at full volume, and FadeHit ramps it down.
 */
using UnityEngine;
using System.Collections;

public class EnemiePlacaje : MonoBehaviour {
    
    private FoxfRunner		    foxRunner;
    private GameObject		    pJTemp;
    private Transform 		    enemy;
    private bool			    attack;
    private Vector3 		    direction_;
    
    public 	AvisoChoqueEnemy	avisoChoque;
    private Vector3			    tempDirection_;
    private Animation 		    animationTarget;
    private Transform 		    poli;
    
    public Transform   rail;

    //AUDIOS
    private AudioSource escudoHitSound;
    
    // Use this for initialization
    public void Start () {
       
        escudoHitSound = GameObject.FindWithTag("shieldHit").GetComponent(typeof(AudioSource)) as AudioSource;
        // The parent must have a child named Capsule that holds Malo01 with an Animation and an
        // idle clip. If not, the chained lookups below throw NullReferenceException.
        enemy           = transform.parent.Find("Capsule");             
        foxRunner       = GameObject.FindWithTag("FoxTag").GetComponent(typeof(FoxfRunner)) as FoxfRunner;
        rail            = GameObject.FindWithTag("FoxTag").transform.Find("Rail");
        poli             = enemy.Find("Malo01");
        animationTarget = poli.GetComponent(typeof(Animation)) as Animation;       
        
        // The idle clip plays at a tenth of its normal speed.
        animationTarget["idle"].speed = 0.1f;
        animationTarget.CrossFade("idle", 0.1f);
    
    }
    
    public void OnTriggerEnter(Collider other ) {
    
        if (other.gameObject.layer == 8  ){
            
            // Every entry creates a new marker parented to this trigger, and pJTemp keeps only the
            // latest one.
            pJTemp = new GameObject("PJTemp");
            pJTemp.transform.parent = transform;
            pJTemp.transform.position = other.transform.position;
            // Keeps the entering object's x and z but takes the rail's height. For example, entry
            // at (3, 1.2, 10) with the rail at y 0.5 gives (3, 0.5, 10).
            float temp = rail.position.y;
            Vector3 tempPosition = pJTemp.transform.position;
            tempPosition.y = temp;
            pJTemp.transform.position = tempPosition;
            // attack must be true before StartMoving runs, because its chase loop continues only
            // while this flag stays true.
            avisoChoque.attack = true;
            StartCoroutine(StartMoving());              
            StartCoroutine(ZallaNia.destroyFromChildAfterSeconds(transform, 2));
        }
        
    }
    

    public IEnumerator StartMoving() {
        // The target is fixed once: the marker plus 8 units along this trigger's right axis.
        tempDirection_ = pJTemp.transform.position + transform.right*8;
         animationTarget.CrossFade("tirarse", 0.1f);
        bool once = true;
       
        while( avisoChoque.attack ){
            
            // y is zeroed after normalizing. So when the target sits at a different height, the
            // horizontal step is shorter than 15 units per second.
            direction_      = tempDirection_ - enemy.position;            
            direction_.Normalize();
            direction_.y    = 0;
            enemy.position  = enemy.position + direction_*Time.deltaTime * 15;
            
            // The enemy is turned toward the target only on the first frame and keeps that facing
            // afterwards.
            if (once == true){
                enemy.forward = direction_;  
                once = false;
            }    
            
            yield return new WaitForEndOfFrame();
        }
        
      
        int escudo_dir;
        // Without escudo the coroutine ends as soon as the chase loop stops.
        if (foxRunner.escudo){
            escudoHitSound.Play();
            escudo_dir = -5;
          
            int frames = 0;
                         
            while (frames < 200){         
                // With escudo_dir -5 the enemy moves backward at 75 units per second. Over 200
                // frames at 60 fps that is about 3.3 seconds and 250 units.
                enemy.position = enemy.position + enemy.forward*Time.deltaTime*15*escudo_dir;  
                frames++;
                yield return new WaitForEndOfFrame();
            }
            
        }
        
    }

    public void playHit() {
        if (escudoHitSound.isPlaying == true){
            escudoHitSound.Stop();
        }
        // Stopping by name before starting by name keeps a single fade running on the shared
        // sound.
        StopCoroutine("FadeHit");
        escudoHitSound.volume = 1;
        escudoHitSound.Play();
        StartCoroutine("FadeHit");
    }

    /// <summary>
    /// Yields first, then lowers volume by 0.3 per second. From 1 it reaches 0 after about 3.3
    /// seconds unless the clip ends sooner, which also ends the loop.
    /// </summary>
    private IEnumerator FadeHit() {
        while (escudoHitSound.isPlaying){
            yield return null;
            escudoHitSound.volume = escudoHitSound.volume - 0.3f * Time.deltaTime;
            if (escudoHitSound.volume <= 0){
                escudoHitSound.Stop();
            
            }
          
        } 
    }

}
