using UnityEngine;
using System.Collections;

[System.Serializable]
public class EnemieTrigger1UNL : MonoBehaviour {
	
	private FoxfRunner foxRunner;
	private GameObject PJTemp;
	private Transform Enemy;
	private Transform SlowMotion;
	private bool attack = false;
	private Vector3 direction_ = new Vector3 ();
	private Vector3 tempDirection_ = new Vector3 ();
	
	private Animation animationTarget;

	private Transform poli;
	public CapsuleEnemyUNL1 capsulaChoque;

	private Transform rail;

	private AudioSource escudoHitSound;
	public float velocity;
	private Vector3 originalPos;
	private Quaternion originalRot;
	
	private bool isGlobalMode =false;
	private scoreGlobalUNL globalScoreUNL;

	
	public void Start () {

		GameObject score = GameObject.FindGameObjectWithTag("ScoreGlobalUNL");  
		if(score ){
			isGlobalMode = true;
			globalScoreUNL = (scoreGlobalUNL) score.GetComponent( typeof(scoreGlobalUNL) );

			#if UNITY_EDITOR
			Debug.Log ("Is Global Score Mode");

			#endif 
		}
		escudoHitSound = (AudioSource)GameObject.FindWithTag("shieldHit").GetComponent(typeof( AudioSource ));
		Enemy = this.transform.parent.Find("Capsule");
		SlowMotion = Enemy.Find ("CapsuleSlowMotion");
		foxRunner = (FoxfRunner)GameObject.FindWithTag("FoxTag").GetComponent(typeof( FoxfRunner ));
		rail = GameObject.FindWithTag ("FoxTag").transform.Find ("Rail");
		poli = Enemy.Find ("Malo01");
		animationTarget = (Animation) poli.GetComponent(typeof(Animation));
		
		animationTarget["idle"].speed = 0.1f;
		animationTarget.Play("idle");
		
		PJTemp = new GameObject ("PJTemp");
		originalPos = Enemy.position;
		originalRot = Enemy.rotation;
		
	}
	
	public IEnumerator  OnTriggerEnter(Collider other) {

		if (other.gameObject.layer == 8)
		{
			//CANCELAR SI EL PERSONAJE ESTA INVISIBLE O EL FOX VA A 32 O MAS
			if( foxRunner.speed>=32 || foxRunner.isInvisibleBoostUnl == true)
			{
				#if UNITY_EDITOR
				Debug.Log ("Velocidad >=32 o Fox is Invisible");
				#endif 
				if(Enemy.gameObject.active ==true)
				{
					Enemy.gameObject.active = false;
					SlowMotion.gameObject.active =false;

					yield return new WaitForSeconds (1.5f);

					Enemy.gameObject.active = true;
					SlowMotion.gameObject.active =true;
				}
				#if UNITY_EDITOR
				else
				{
					Debug.Log ("Enemie Not Active");
				}
				#endif 

				yield break;
			}
			
			if(  !Mathf.Approximately( foxRunner.speed , velocity )  )
			{

				#if UNITY_EDITOR
				Debug.Log ("Velocidad incorrecta");
				#endif 
				yield break;
			}
			PJTemp.transform.parent = this.transform;
			PJTemp.transform.position = other.transform.position;
			
			float rail_y = rail.position.y;
			Vector3 tempPosition =  PJTemp.transform.position ;
			tempPosition.y = rail_y;
			
			PJTemp.transform.position = tempPosition ;
			
			capsulaChoque.attack=true;
			StartCoroutine(StartMoving());
		}
	}
	
	
	public void resetState(){
		animationTarget.Play("idle");
		Enemy.position = originalPos;
		Enemy.rotation = originalRot;
		capsulaChoque.attack = false;
	}
	
	public IEnumerator  StartMoving() {
		
		//CALCULAR DISTANCIA DE ACUERDO A VELOCIDAD DE FOX

		float preDistance = 0;
		float velocity_malo = 0;
		if (this.velocity == 15) {
			preDistance = 8;
			velocity_malo = 15;
		} else if (this.velocity == 20) {
			preDistance = 10; 
			velocity_malo = 15;
		} else if (this.velocity == 25) {
			preDistance = 12; 
			velocity_malo = 15;
		} else if (this.velocity == 30) {
			preDistance = 17; 
			velocity_malo = 12;
		} 
		
		tempDirection_ = this.PJTemp.transform.position + this.transform.right * preDistance; 
		
		animationTarget ["tirarse"].speed = 1;
		animationTarget.Play ("tirarse");
		animationTarget.Play("tirarse");
		animationTarget.Play("tirarse");
		
		bool once = true;
		bool exit = false;

		while (capsulaChoque.attack && !exit)
		{
			
			
			direction_ = tempDirection_ - Enemy.position;
			
			
			
			direction_.y = 0;
			
			if (direction_.magnitude < Time.deltaTime * velocity_malo)
				exit = true;
			
			direction_.Normalize();
			
			Enemy.position = Enemy.position + direction_ * Time.deltaTime * velocity_malo;
			
			
			if(once){
				Enemy.forward = direction_;
				once = false;
			}
			
			yield return new WaitForEndOfFrame();
		}
		
		
		int escudo_dir = 0;
		
		
		if (foxRunner.escudo && !capsulaChoque.attack)
		{
			escudoHitSound.Play();
			escudo_dir = -5; 
			float start1 = Time.realtimeSinceStartup;
			float start2 = Time.realtimeSinceStartup;
			
			while (start2 - start1 < 1.5f)
			{
				
				Enemy.position = Enemy.position + Enemy.forward * Time.deltaTime * 15 * escudo_dir;
				
				yield return null;
				
				start2 = Time.realtimeSinceStartup;
				
			}
			
		}
		
		if (!foxRunner.placaje) {
			if(isGlobalMode)
				globalScoreUNL.malos++;
			yield return new WaitForSeconds (0.5f);
			animationTarget ["idle"].speed = 0.1f;
			animationTarget.Play("idle");
			resetState ();
		}
		
	}
	
	public void  playHit (){
		if (escudoHitSound.isPlaying)
		{
			escudoHitSound.Stop();
		}
		StopCoroutine("FadeHit");
		escudoHitSound.volume = 1;
		escudoHitSound.Play();	
		StartCoroutine("FadeHit");
	}
	
	private IEnumerator FadeHit (){
		while (escudoHitSound.isPlaying)
		{
			yield return null;
			escudoHitSound.volume -= 0.3f*Time.deltaTime;
			
			if (escudoHitSound.volume <= 0) escudoHitSound.Stop();
		}
	}
}
