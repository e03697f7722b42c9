/*
 * Runs a magnet power-up that pulls nearby collectibles to the fox. It starts when a layer-8
 * collider enters its trigger or imanButton is called, provided the fox has no active magnet and
 * the level from ScoreLocalUnl is positive. Activation plays a sound, turns on the magnet in
 * FoxfRunner and starts detection coroutines. These run each frame: they find coins tagged
 * "coinsVis" (and objects tagged "ZapaVis" from level 2), retag the ones within range and pull
 * them toward the fox. After a level-dependent time, selfDestruction2 fades the sound, turns the
 * magnet off, clears the loopZap and loopCoins flags that stop detection, and asks ColocaPowerUP
 * for the next power-up.
 */
using UnityEngine;

using System.Collections;

[System.Serializable]
public class ImanUNL : MonoBehaviour {
 private GameObject[] zapatillas;
 
 private GameObject[] coins;
 
 private Transform foxNode;
 
 public int seconds = 10;
 
 private FoxfRunner foxRunner;
 
 /// <summary>
 /// Set true when DetectDistanceZap starts; cleared only by selfDestruction2, which ends that loop
 /// on its next check.
 /// </summary>
 private bool loopZap;
 
 private bool loopCoins;
 
 private AudioSource imanSound;
 
 private ScoreLocalUnl scoreLU;
 
 private int level;
 
 private ColocaPowerUP colocaPU;
 
 
 public int tiempoLevel1 = 10;
 
 public int tiempoLevel3 = 20;
 
 public int tiempoLevel4 = 30;
 
 public int tiempoLevel5 = 40;
 
 public Renderer render1;
 
 public Renderer render2;
 
 /// <summary>
 /// Counts trigger hits so only the first layer-8 contact activates the magnet; this class never
 /// resets it.
 /// </summary>
 private int once;
 
 public void Start () {
  scoreLU = GameObject.FindGameObjectWithTag("generator").GetComponent<ScoreLocalUnl>();
  // A level of 0 disables the whole parent object; the level also chooses the duration and which
  // kinds of item are pulled.
  level = scoreLU.numImanPU;
  if (level == 0)
   transform.parent.gameObject.SetActiveRecursively(false);
     colocaPU = GameObject.FindGameObjectWithTag("generator").GetComponent<ColocaPowerUP>();
  imanSound = GameObject.FindWithTag("imanSound").GetComponent<AudioSource>();
  foxNode = GameObject.FindWithTag("FoxCollider").transform;
  foxRunner = GameObject.FindWithTag("FoxTag").GetComponent<FoxfRunner>();
 }
 
 
 
 public void imanButton() {
  bool ok = true;
// Skips activation while a magnet is already active, so a second pickup does not start duplicate
// coroutines.
if (foxRunner.isIman == ok)
  return;
 if (level <= 0)
  return;
   transform.parent.parent = null;
   
  imanSound.volume = 1;
  imanSound.pitch = 1;
  imanSound.Play();
  foxRunner.ActivateIman();
  
  // Level 1 pulls coins only; level 2 and above also pull ZapaVis objects.
  if (level >= 1)
  StartCoroutine(this.DetectDistanceCoin() );
  if (level >= 2)
   StartCoroutine(this.DetectDistanceZap() );
 
StartCoroutine(this.selfDestruction2() );

 }
 
 public bool isIman() {
   return foxRunner.isIman;
 }
public void OnTriggerEnter (Collider other) {
  if (other.gameObject.layer == 8){
   Debug.Log("triggered");
     if (once > 0)
     return;
     once++;
     imanButton();
     // The renderers stay hidden during the effect and are turned back on at the end of
     // selfDestruction2.
     render1.enabled = false;
     render2.enabled = false;
         colocaPU.getLastPowerUp = true;
     }

 }
 public IEnumerator selfDestruction2() {
   float timeToRun;
   float nextTime;
   // Duration in seconds: levels 1 and 2 and any other value use tiempoLevel1, while 3 to 5 use
   // their own fields; with the defaults, level 3 runs 20 s.
   switch(level) {
   case 1:
    timeToRun = tiempoLevel1;
    break;
   case 2:
    timeToRun = tiempoLevel1;
    break;
   case 3:
    timeToRun = tiempoLevel3;
    break;
   case 4:
    timeToRun = tiempoLevel4;
    break;
   case 5:
    timeToRun = tiempoLevel5;
    break;
   default:
    timeToRun = tiempoLevel1;
    break;
   }
   nextTime = Time.time + timeToRun;
   while(Time.time < nextTime)
    yield return null;
   // Fades the sound in six 0.2 s steps, about 1.2 s, from 0.8 down to 0.3 at a lower pitch before
   // stopping it.
   imanSound.volume = 0.8f;
   imanSound.pitch = 0.9f;
   yield return new WaitForSeconds(0.2f);
   imanSound.volume = 0.7f;
   yield return new WaitForSeconds(0.2f);
   imanSound.volume = 0.6f;
   yield return new WaitForSeconds(0.2f);
   imanSound.volume = 0.5f;
   yield return new WaitForSeconds(0.2f);
   imanSound.volume = 0.4f;
   yield return new WaitForSeconds(0.2f);
   imanSound.volume = 0.3f;
   yield return new WaitForSeconds(0.2f);
   imanSound.Stop();
    render1.enabled = true;
    render2.enabled = true;
    
   foxRunner.DesActivateIman();
   loopZap = false;
   loopCoins = false;
   // The next power-up is requested only if the ColocaPowerUP component was found.
   if (colocaPU)
  StartCoroutine(colocaPU.nextPowerUp() );
 }

   public void DetectZapatillas() {
   }
   
   public void DetectCoins() {
   }
   
 public IEnumerator DetectDistanceZap() {
     loopZap = true;
     while(loopZap) {
      Vector3 foxPosition = foxNode.position;
      // The tag is queried again every frame, so items spawned later are also caught.
      zapatillas = GameObject.FindGameObjectsWithTag("ZapaVis");
      for (int i = 0; i < zapatillas.Length; i++) {
     
       if (zapatillas[i] != null){
     
     GameObject t = zapatillas[i];
     Vector3 dis = t.transform.position - foxPosition; 
     float dist = dis.sqrMagnitude; 
     dist = Mathf.Abs(dist);  
     // Squared distance below 225, which is 15 squared, means within 15 units.
     if (dist < 225 ) {  
      // Retagging drops the item from later ZapaVis queries, so it is captured only once.
      t.tag = "Zapatilla";
   
      StartCoroutine(this.MoveZapatillas(t.transform));
      
      // Captures at most one item per frame.
      break;
      }
    }
   }
      yield return null;
   }  
 }
 public IEnumerator DetectDistanceCoin() {
    loopCoins = true;
   while(loopCoins) {
    Vector3 foxPosition = foxNode.position;
    coins = GameObject.FindGameObjectsWithTag("coinsVis");
    for (int i = 0; i < coins.Length; i++) {
     
     if (coins[i] != null) {
     GameObject t = coins[i];
     Vector3 dis = t.transform.position - foxPosition; 
     float dist = dis.sqrMagnitude; 
     dist = Mathf.Abs(dist);  
     if (dist < 225 ) {  
     t.tag = "coin";
   
     StartCoroutine(this.MoveCoins(t.transform));
      break;
     }
     }

    }
    yield return null;
    }
 }
   public IEnumerator MoveZapatillas(Transform powerUp) {
    // Speed starts at the fox's speed and grows by twice that speed per second; with a fox speed
    // of 10 it is 10 at first and about 30 after 1 s.
    float velocity = foxRunner.speed;
       ZapatillaUnl zapaScript = powerUp.gameObject.GetComponent<ZapatillaUnl>();
       if (zapaScript) {
     StartCoroutine(zapaScript.setPosition());
     // Moves the object until ZapatillaUnl reports isMoving false; without that component nothing
     // moves.
     while(zapaScript.isMoving) {
   Vector3 foxPosition = foxNode.position;
   // Aims one unit above the fox collider.
   foxPosition.y += 1;
   Vector3 direction = foxPosition - powerUp.position;
       direction.Normalize();
     powerUp.position += direction * Time.deltaTime * velocity;
     velocity += Time.deltaTime * foxRunner.speed * 2;
     yield return null;
     }
    }
   }
   
   public IEnumerator MoveCoins(Transform powerUp) {
       float velocity = foxRunner.speed;
    // Unlike the ZapatillaUnl lookup in MoveZapatillas, Coins is looked up in the children.
    Coins coinScrip = powerUp.GetComponentInChildren<Coins>();
    if (coinScrip) {
     StartCoroutine(coinScrip.setPosition());
     while(coinScrip.isMoving) {
   Vector3 foxPosition = foxNode.position;
   foxPosition.y += 1;
   Vector3 direction = foxPosition - powerUp.position;
       direction.Normalize();
     powerUp.position += direction * Time.deltaTime * velocity;
     velocity += Time.deltaTime * foxRunner.speed * 2;
     yield return null;
     }
    }
   }
}
