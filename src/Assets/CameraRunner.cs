/*
 * Moves the camera along a chain of child transforms under "PointsToGo", named "point" plus a
 * three-digit index, and advances to the next point when it gets close enough to it. Update steers
 * toward point currentNumPoint+1 and adjusts its pace against the rail. It pushes the camera back
 * when it runs ahead of the collision node, and certain hits start ChoqueAndReset, which plays
 * crash effects and asks StageScore to reset the scene. Start must run first because it fills the
 * scene references that Update and the coroutines read. alejaMalos and acercaMalos slide the
 * "MalosP" object back and forth along its forward axis.
 */
using System.Collections;
using UnityEngine;

[System.Serializable]
public class CameraRunner : MonoBehaviour {
	private Transform points;
	public int numPoints;
	public int currentNumPoint;
	private Vector3 direction_;
	private bool inCurva;
	private bool firstCurva;
	private Vector3 curva;
	private FoxfRunner foxRunner;
	private Transform rail;
	private Transform collision_Node;
	private float speed_;
	private float distance;
	private float choque;
	private float choque_camara;
	private Vector3 last_Position;
	private CharacterController controller;
	public bool dontMove;
	private Animation mainCamAnim;
	private GameObject crackedScreen;
	private AudioSource crackedScreenSound;
	private AudioSource ouchSound;
	private AudioSource ouchMalos;
	private int choque_and_reset = 0;
	private GameObject malos;
	
	private StageScore scoreLocal;
	
	/// <summary>
	/// Default pace, used until Start copies the fox runner's speed.
	/// </summary>
	public CameraRunner() {
		speed_ = 3;
	}
	
	void Start () {
		last_Position = transform.position;
		mainCamAnim = Camera.main.transform.GetComponent<Animation>();
		crackedScreen = GameObject.FindWithTag("CrackedScreen");
		crackedScreen.transform.GetComponent<GUITexture>().enabled = false;
		crackedScreenSound = GameObject.FindWithTag("Sounds").transform.Find("crashSound").GetComponent<AudioSource>();
		// Picks one of two hit sounds with even odds, while ouchMalos always uses the first one.
		if (Random.value <= 0.5f) ouchSound = GameObject.FindWithTag("Sounds").transform.Find("estrellado").GetComponent<AudioSource>();
		else ouchSound = GameObject.FindWithTag("Sounds").transform.Find("estrellado2").GetComponent<AudioSource>();
		ouchMalos = GameObject.FindWithTag("Sounds").transform.Find("estrellado").GetComponent<AudioSource>();
		foxRunner = GameObject.Find("FoxNode").GetComponent<FoxfRunner>();
		controller = GameObject.FindWithTag("FoxCollider").GetComponent<CharacterController>();
		if (foxRunner == null) return;
		speed_ = foxRunner.speed;
		rail = GameObject.Find("Rail").transform;
		collision_Node = GameObject.Find("Collision_Node").transform;
		inCurva = false;
		firstCurva = true;
		points = GameObject.Find("PointsToGo").transform;
		if (points == null) return;
		numPoints = points.childCount;
		// Index 1 means the child named "point001".
		currentNumPoint = 1; 
		
		
		GameObject scoreLocalObject = GameObject.FindWithTag("ScoreLocal");
		
		if (scoreLocalObject) {
			scoreLocal = scoreLocalObject.transform.GetComponent<StageScore>();
			currentNumPoint = scoreLocal.getFirstPoint();
		} else { 													//si no tenemos scoreLocal nos vamos directamente al inicio del recorrido
			transform.position = points.transform.Find("point" + number_zeros(currentNumPoint,3)).position;
			// The starting heading points from the current point toward the next one.
			direction_ = (points.transform.Find("point" + number_zeros(currentNumPoint+1,3)).position) - points.transform.Find("point" + number_zeros(currentNumPoint,3)).position;
			transform.forward = direction_;
		}
		
		
		malos = GameObject.FindWithTag("MalosP");
		
	}

	void Update () {
		// Success is set two points before the last one, and movement then stops. With 50
		// children, that happens once currentNumPoint reaches 48.
		if ((currentNumPoint+2) >= numPoints) foxRunner.success = true; 
		else {
			last_Position = transform.position;
			speed_ = foxRunner.speed;
			Vector3 objective_Node = points.transform.Find("point"+number_zeros(currentNumPoint+1, 3)).position;
			Vector3 this_Position = transform.position;
			
			
			float dist = (objective_Node - this_Position).sqrMagnitude;
			
			
			direction_ = objective_Node - this_Position;
			
				
			// Time.deltaTime cancels on both sides, so the camera advances when its distance is
			// under 0.06 times speed. At speed 10, it advances within 0.6 units of the target.
			if (dist * Time.deltaTime < 0.0036f * speed_ * speed_ * Time.deltaTime) {
				currentNumPoint++;
				firstCurva = true;
				inCurva = false;
			}
			
			
			direction_.Normalize();
			direction_ = direction_ * speed_;
	
			
			// This is how far the rail lies ahead of the camera along rail.forward. More than 1
			// unit ahead speeds the camera up by 0.5%, and less than 1 unit slows it by 1%.
			float collision_Dist = Vector3.Dot(rail.position, rail.forward) - Vector3.Dot(transform.position, rail.forward);
			
			if (dontMove) transform.forward = direction_;
			else {
				
				if (collision_Dist > 1) transform.position = transform.position + direction_ * 1.005f * Time.deltaTime;
				else if (collision_Dist < 1) transform.position = transform.position + direction_ * 0.990f * Time.deltaTime;
				else transform.position = transform.position + direction_ * Time.deltaTime;
				
				
				float path = Vector3.Dot(collision_Node.position, rail.forward) - Vector3.Dot(transform.position, rail.forward);
				// choque_camara is never reset, so it gives a one-time grace of 60 frames. After
				// that, each frame spent more than 1 unit past the collision node raises choque,
				// and the pushback grows with it.
				if (choque_camara < 60) choque_camara = choque_camara + 1;
				else if (path < -1) {
					choque = choque + 1;
				
					transform.position = transform.position - direction_ * 0.006f * choque * Time.deltaTime;		
				} else choque = 0;
			
				Vector3 position_offset = transform.position - last_Position;
				float dot_result = Vector3.Dot(position_offset, transform.forward);
				
				
				// A crash starts when, after the grace period, the camera is over 5 units past the
				// node or has moved against its facing this frame. It also requires the
				// controller's speed to be under 8, because 8 squared is 64.
				if ((choque_camara >= 60 && path < -5) || (dot_result < 0)) {
					if (controller.velocity.sqrMagnitude < 64) StartCoroutine(ChoqueAndReset());
				} 
				
				
		
			
				// The camera only turns toward the new direction if it is less than 90 degrees
				// away.
				float orientation_result = Vector3.Dot(transform.forward,direction_.normalized);
				if( orientation_result > 0.0f ){
					transform.forward = direction_;
			    }
			}
		}
	}
	
	/// <summary>
	/// Left-pads the number with zeros, so 7 with length 3 gives "007". Longer strings are returned
	/// unchanged.
	/// </summary>
	public string number_zeros(object number, int length) {
		string aux = "" + number;
		while (aux.Length<length) aux="0"+aux;
		return aux;
	}
	
	public void resetScene() {
		StageScore score = GameObject.FindWithTag("ScoreLocal").GetComponent<StageScore>();
		score.ResetScene();
	}
	
	public IEnumerator ChoqueAndReset() {
		// Only the first call goes on. The counter drops back to 0 only when the camera animation
		// is already playing.
		choque_and_reset = choque_and_reset + 1;
		if (choque_and_reset > 1) yield break;
		if (mainCamAnim.isPlaying) { choque_and_reset = 0; yield break; }
		foxRunner.placaje = true;
		iPhoneUtils.Vibrate();
		// If dontMove is already set, the effects are skipped and the reset runs at once.
		if (!dontMove) {
			crackedScreenSound.Play();
			if (foxRunner.isChoqueMalo1 || foxRunner.isChoqueMalo2 || foxRunner.isChoqueMalo3) ouchMalos.Play();
			dontMove = true;
			crackedScreen.transform.GetComponent<GUITexture>().enabled = true;
			mainCamAnim.Play("cameraChoque");
			while (mainCamAnim.isPlaying) yield return null;
		}
		scoreLocal.ResetScene();
	}
	
	public IEnumerator alejaMalos() {
		foxRunner.invalidateBoost = false;
		float speed_malos;
		float turbo = 1;
		// Retreat speed is 0.8 if either checkpoint score is nonzero and 0.6 otherwise, and
		// turbing multiplies it by 2.2.
		if (scoreLocal.check1Puntuacion != 0 || scoreLocal.check2Puntuacion != 0) speed_malos = 0.8f; else speed_malos = 0.6f;
		if (malos) {
			while (malos.transform.localPosition.z > -2.2f) {
				if (foxRunner.turbing) turbo = 2.2f; else turbo = 1;
				malos.transform.position += malos.transform.forward * (-1) * Time.deltaTime * speed_malos * turbo;
				yield return null;
			}
			// The whole hierarchy is deactivated, and one frame later only the root is
			// reactivated, so its children stay inactive.
			desactivateChilds(malos.transform);
			yield return null;
			(malos.transform).gameObject.active = true;
		}
	}
	
	public IEnumerator acercaMalos() {
		// Advances at 0.2 units per second until local z reaches -0.2.
		while (malos.transform.localPosition.z < -0.2f) {
			malos.transform.position += malos.transform.forward  * Time.deltaTime * 0.2f;
			yield return null;
		}
	}
	
	/// <summary>
	/// Works depth-first, deactivating every descendant before the parent itself.
	/// </summary>
	public void desactivateChilds(Transform parent) {
		foreach (Transform child in parent) {
			if (child) {
				desactivateChilds(child);
			}
		}
		(parent).gameObject.active = false;
		
	}
	
}
