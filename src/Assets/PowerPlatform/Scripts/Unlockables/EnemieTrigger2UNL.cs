using UnityEngine;
using System.Collections;

[System.Serializable]
public class EnemieTrigger2UNL : MonoBehaviour {
	
	private FoxfRunner foxRunner;
	private GameObject PJTemp;
	private Transform Enemy;
	private Transform SlowMotion;
	private bool attack = false;
	private Vector3 direction_ = new Vector3 ();
	private Vector3 tempDirection_ = new Vector3 ();
	
	private Animation animationTarget;

	private Transform poli;
	public CapsuleEnemyUNL2 capsuleChoque;

	private Transform collision_Node;
	public int velocity;
	private AudioSource escudoHitSound;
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
		collision_Node = GameObject.Find ("Collision_Node").transform;
		poli = Enemy.Find ("Malo02");
		
		animationTarget = (Animation) this.transform.parent.Find("Capsule").transform.Find("Malo02").GetComponent(typeof(Animation));
		
		animationTarget["idle"].speed = 0.1f;
		animationTarget.Play("idle");
		
		originalPos = Enemy.position;
		originalRot = Enemy.rotation;
		
		PJTemp = new GameObject ("PJTemp");
		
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

			else if(  !Mathf.Approximately( foxRunner.speed , this.velocity )  )
			{
				#if UNITY_EDITOR
				Debug.Log ("Velocidad incorrecta");
				#endif 
				yield break;
			}
			PJTemp.transform.parent = this.transform;
			PJTemp.transform.position = other.transform.position;
			
			capsuleChoque.attack=true;
			StartCoroutine(StartMoving());
		}
	}
	
	
	public IEnumerator  StartMoving() {

		tempDirection_ = this.PJTemp.transform.position + this.transform.right * 8; 
		
		animationTarget.CrossFade("patada",0.1f);
		
		float timeGiro = 0;
		
		int velocity_malo = 0;
		if (this.velocity == 15)
			velocity_malo = 15;
		else if (this.velocity == 20)
			velocity_malo = 10;
		else if (this.velocity == 25)
			velocity_malo = 10;
		else if (this.velocity == 30)
			velocity_malo = 10;
		
		while(capsuleChoque.attack)
		{
			timeGiro += 1;
			
			direction_ = collision_Node.position - Enemy.position ;
			direction_.Normalize();
			direction_.y = 0;
			
			Enemy.position = Enemy.position + direction_ * Time.deltaTime * velocity_malo;
			
			yield return new WaitForEndOfFrame();
			
		}
		
		
		
		int escudo_dir = 0;
		
		
		if (foxRunner.escudo)
		{
			escudo_dir = -5; 
			escudoHitSound.Play();
			
		}
		else
		{
			
			escudo_dir = 1; 
			
			float start1 = Time.realtimeSinceStartup;
			float start2 = Time.realtimeSinceStartup; 
			while (start2 - start1 < 0.5f)
			{
				
				direction_ = collision_Node.position - Enemy.position;
				direction_.Normalize();
				direction_.y = 0;
				Enemy.position = Enemy.position + direction_ * Time.deltaTime * velocity_malo;
				
				yield return null;
				
				start2 = Time.realtimeSinceStartup;
				
			}
			
		}
		
		float start1_ = Time.realtimeSinceStartup;
		float start2_ = Time.realtimeSinceStartup;
		
		while (start2_ - start1_ < 1)
		{
			Enemy.position = Enemy.position + Enemy.forward * Time.deltaTime *15*escudo_dir;			
			yield return null;
			start2_ = Time.realtimeSinceStartup;
		}			
		if(!foxRunner.placaje){			
			if(isGlobalMode)
				globalScoreUNL.malos++;
			resetState();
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
	
	
	public void resetState(){
		animationTarget.CrossFade("idle",0.1f);
		this.Enemy.position = originalPos;
		this.Enemy.rotation = originalRot;
		capsuleChoque.attack = false;
	}
}
