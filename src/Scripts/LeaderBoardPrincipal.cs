/*
 * Runs the leaderboard panel on the main menu. selectCenter plays the "leaderBard" animation
 * adjusted for the time scale and starts a touch loop. A tap on any of the three colliders resets
 * the Principalmanager focus and hides the panel.
 */
using UnityEngine;

using System.Collections;

[System.Serializable]
public class LeaderBoardPrincipal : MonoBehaviour {
 public Collider leaderBoard;
 
 public Collider archivement;
 
 public Collider closeButton;
 
 public Camera cam2d;
 
 public Principalmanager pManager;
 
 private scoreGlobalUNL globalScoreUNL;
 
 public void Start () {
 
 }
 
 public void reSpeed() {
  GameObject lScript = GameObject.FindGameObjectWithTag("ScoreGlobalUNL");
  if (lScript)
   globalScoreUNL = lScript.GetComponent<scoreGlobalUNL>();
   // Dividing by timeScale offsets slowed or sped-up game time; timeScale 2 gives speed 0.5.
   GetComponent<Animation>()["leaderBard"].speed = 1/Time.timeScale;
  GetComponent<Animation>().Play();
 }
 
 public IEnumerator mUpdate() {
 
  
  bool loop = true;
  while(loop) {
   // Taps are ignored until the 2D camera is enabled again.
   while(cam2d.enabled == false)
    yield return null;
   for (int i = 0; i< Input.touchCount; ++ i) {
    Touch touch = Input.GetTouch(i);
    
    if (touch.phase == TouchPhase.Began) {
     Ray ray = cam2d.ScreenPointToRay(Input.GetTouch(i).position);
     RaycastHit hit = new RaycastHit();
     // Each collider is raycast on its own, up to 1000 units, and all three have the same effect.
     if (leaderBoard.Raycast(ray, out hit, 1000)) {
      pManager.focus = 0;
      // Deactivating the object also stops this coroutine, so the endless loop ends here.
      gameObject.SetActiveRecursively(false);
     }
     
     if (archivement.Raycast(ray, out hit, 1000)) {
      pManager.focus = 0;
      gameObject.SetActiveRecursively(false);
     }
     
     if (closeButton.Raycast(ray, out hit, 1000)) {
      pManager.focus = 0;
      gameObject.SetActiveRecursively(false);
     }
    }
   }
   yield return null;
  }

 }

 public void selectCenter() {
  
  reSpeed();
  StartCoroutine(this.mUpdate() );
 }

}
