/*
 * Runs a magnet power-up that pulls nearby children of the Zapatillas object toward the player. It
 * starts either when a layer-8 collider enters the pickup, which also scores it and hides its
 * renderers, or from imanButton, which plays a fading sound, and neither path acts while the
 * runner's magnet is already on. Both paths turn the magnet on, detach this object and start
 * DetectDistance, which hands each close item to its own MoverPowerUp coroutine. A timed coroutine
 * turns the magnet off later.
 */
using System.Collections;
using UnityEngine;

[System.Serializable]
public class Iman: MonoBehaviour {
     private puntSprites contadorZ;
	 /// <summary>
	 /// True only when an object tagged Cont_zap exists; otherwise the counter update is skipped.
	 /// </summary>
	 private bool contadorAvalible=false;
     public Transform zapatillas;
     private Transform foxNode;
     public MeshRenderer render1;
     public MeshRenderer render2;
     public int seconds=10;
     private FoxfRunner foxRunner;
     private Transform disablePerdCombo;
     private StageScore scoreLocal;
     private bool loop=false;
     private AudioSource imanSound;
     
     // Use this for initialization
     public virtual void Start() {
          imanSound =GameObject.FindWithTag("imanSound").GetComponent(typeof(AudioSource)) as AudioSource;
          scoreLocal = GameObject.FindWithTag("ScoreLocal").GetComponent(typeof(StageScore)) as StageScore;
          foxNode= GameObject.FindWithTag("FoxCollider").transform;
          foxRunner = GameObject.FindWithTag("FoxTag").GetComponent(typeof(FoxfRunner)) as FoxfRunner;
          disablePerdCombo=transform.Find("PierdeCombo");
          var _go=GameObject.FindGameObjectWithTag("Cont_zap");
          if(_go){
               contadorZ = _go.GetComponent(typeof(puntSprites)) as puntSprites;
			   contadorAvalible=true;
          }
     }
	
     public virtual  void  imanButton (){
          if( foxRunner.isIman )return;
          imanSound.volume=1;
          imanSound.pitch=1;
          imanSound.Play();
          foxRunner.ActivateIman(); 
          DetectPowerUp();
          StartCoroutine(DetectDistance());
          StartCoroutine(selfDestruction2());
     }
     
     public virtual  bool  isIman (){
          return foxRunner.isIman;
     }
     
     public virtual  void  OnTriggerEnter ( Collider  other  ){
          if( other.gameObject.layer == 8 ){
               if( foxRunner.isIman )return;
               disablePerdCombo.collider.enabled=false;
               scoreLocal.PoweUpConseguido();
               if(contadorAvalible)contadorZ.updateNumbers();
               foxRunner.ActivateIman();
               DetectPowerUp();
               StartCoroutine(DetectDistance());
               render1.enabled=false;
               render2.enabled=false;
               StartCoroutine(selfDestruction());
          }
     }
     
     public virtual  IEnumerator selfDestruction (){
          yield return new WaitForSeconds(seconds);
          foxRunner.DesActivateIman(); 
          gameObject.SetActiveRecursively( false );
     }
     
     public virtual  IEnumerator selfDestruction2 (){
          // The fade starts one second before seconds and lowers the volume every 0.2 s, so the
          // sound stops at seconds + 0.2, which is 10.2 s for the default 10.
          yield return new WaitForSeconds(seconds-1);
          imanSound.volume=0.8f;
          imanSound.pitch=0.9f;
          yield return new WaitForSeconds(0.2f);
          imanSound.volume=0.7f;
          yield return new WaitForSeconds(0.2f);
          imanSound.volume=0.6f;
          yield return new WaitForSeconds(0.2f);
          imanSound.volume=0.5f;
          yield return new WaitForSeconds(0.2f);
          imanSound.volume=0.4f;
          yield return new WaitForSeconds(0.2f);
          imanSound.volume=0.3f;
          yield return new WaitForSeconds(0.2f);
          imanSound.Stop();
          foxRunner.DesActivateIman();
          loop=false;
     }
     
     public virtual  void  DetectPowerUp (){
          // Must run before DetectDistance, which reads zapatillas.
          zapatillas=GameObject.Find("Zapatillas").transform;
          transform.parent=null;
     }
     
     public virtual  IEnumerator DetectDistance (){
          loop=true;
          while( loop){
               Vector3 foxPosition = foxNode.position;
               
               if( zapatillas.childCount==0) yield return null;
               // Only one child is checked per frame because of the yield inside this loop.
               foreach (Transform powerUps in zapatillas)
               {
                    // The scan ends once a check finds at most one child left.
                    if( zapatillas.childCount<=1){
                         loop =  false ;
                    }
			
                    if( powerUps!=null){
                         Vector3 vectDistace = powerUps.position - foxPosition;			
                         float distance = vectDistace.sqrMagnitude;
	
                         distance =Mathf.Abs(distance);
                         // A squared distance below 81 means closer than 9 units, and comparing
                         // squares avoids a square root.
                         if( distance < 81 )
                         {
                              powerUps.parent=null;
                              StartCoroutine(MoverPowerUp(powerUps));
                              // Enumeration stops right after reparenting because the child list
                              // has just changed, and the next pass starts again from the first
                              // child.
                              break;
                         }
                    }
                    yield return null;
               }

          }
     }
     
     public virtual  IEnumerator MoverPowerUp ( Transform  powerUp  ){
          // Speed starts at the runner's speed and gains that amount again every second, so it has
          // doubled after one second. The target is 1 unit above the fox collider, and the loop
          // ends once the item is destroyed.
          float velocity = foxRunner.speed;
          Transform pierdeCombo = powerUp.Find("PierdeCombo");
          pierdeCombo.gameObject.active =  false ;
          while( powerUp!=null){
               Vector3 foxPosition = foxNode.position;
               foxPosition.y+=1;
               Vector3 direction = foxPosition-powerUp.position;
               direction.Normalize();
               powerUp.position+=direction*Time.deltaTime*velocity;
               velocity+=Time.deltaTime*foxRunner.speed;
               yield return null;
          }
     }
}
