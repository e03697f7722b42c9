/*
 * Drives a kicking enemy that charges once a layer 8 object enters its trigger. Start caches the
 * sibling Capsule, its Malo02 animation, the Collision_Node target and the shield-hit sound, then
 * plays a slowed idle. On entry, StartMoving plays the kick and moves the enemy toward
 * Collision_Node until the AvisoChoqueEnemy attack flag is cleared. It then pushes the enemy for
 * 100 frames, backward if the runner has a shield and forward otherwise.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class EnemiePatada : MonoBehaviour {
	// para dar velocidad hay que girar hacia el centro de la map y desde ahí ir
	
	private FoxfRunner foxRunner;
	
	private GameObject pJTemp;
	private Transform enemy;
	private bool attack;
	private Vector3 direction_;
	private Vector3 tempDirection_;
	private Animation animationTarget;
	private Transform poli;
 	private Transform collision_Node;
    private AudioSource escudoHitSound;
 
	public AvisoChoqueEnemy avisoChoque ;

	public virtual void Start (){
        escudoHitSound = (AudioSource)GameObject.FindWithTag("shieldHit").GetComponent(typeof(AudioSource));
		enemy = transform.parent.Find("Capsule");
		foxRunner = ( FoxfRunner ) GameObject.FindWithTag("FoxTag").GetComponent(typeof(FoxfRunner));
		collision_Node = GameObject.Find("Collision_Node").transform;
		poli = enemy.Find("Malo02");
		animationTarget = ( Animation ) transform.parent.Find("Capsule").transform.Find("Malo02").GetComponent(typeof(Animation));
		animationTarget["idle"].speed = 0.1f;
		animationTarget.CrossFade("idle",0.1f);
		
	}
	
	public virtual void OnTriggerEnter ( Collider other  )
	{
		if (other.gameObject.layer == 8 )
		{
			// Marks where the runner was at the moment of entry, as a child of this trigger.
			pJTemp = new GameObject("PJTemp");
			pJTemp.transform.parent = transform;
			pJTemp.transform.position = other.transform.position;
			avisoChoque.attack = true;
			StartCoroutine(StartMoving());
			// destruye el enemy
			StartCoroutine(ZallaNia.destroyFromChildAfterSeconds(transform,2));
		}
	}
	
	public virtual IEnumerator StartMoving (){
		
		tempDirection_ =  pJTemp.transform.position + transform.right  * 8 ; 
		animationTarget.CrossFade("patada",0.1f);
		float timeGiro = 0;
		while (avisoChoque.attack)
		{
			
			timeGiro += 1;
			direction_ =  collision_Node.position - enemy.position;
			direction_.Normalize();
			// y is zeroed after normalizing, so when heights differ, each step is shorter than 15
			// units per second.
			direction_.y = 0;
			enemy.position = enemy.position + direction_ * Time.deltaTime * 15;
			// Only the first nine frames turn the enemy to face the target; after that it keeps
			// moving without rotating.
			if (timeGiro < 10) enemy.forward = direction_;
			
			yield return new WaitForEndOfFrame();
		}
		int escudo_dir = 0;
		if (foxRunner.escudo) 
		{
			// A factor of -5 turns the push into 75 units per second backward, instead of 15
			// forward.
			escudo_dir = -5;
			escudoHitSound.Play();
		}
		else
		{
			escudo_dir = 1;
		}
		int frames = 0;
		while (frames < 100)
		{
			// The push lasts a fixed number of frames while each step scales with Time.deltaTime,
			// so the distance covered depends on frame rate.
			enemy.position = enemy.position + enemy.forward * Time.deltaTime * 15 * escudo_dir;
			frames++;
			yield return new WaitForEndOfFrame();
		}
		
		
	}

    public virtual void playHit()
    {
        if (escudoHitSound.isPlaying)
        {
            escudoHitSound.Stop();
            escudoHitSound.volume = 1;
        }
        escudoHitSound.Play();
        while (escudoHitSound.isPlaying)
        {
            escudoHitSound.volume = escudoHitSound.volume - 0.3f * Time.deltaTime;
            if (escudoHitSound.volume <= 0)
            {
                escudoHitSound.Stop();
            }
        }
    }
}
