using UnityEngine;
using System.Collections;

//cambia los materiales de fantasma a camara
[System.Serializable]
public class FoxChocaCon : MonoBehaviour {

	private FoxfRunner foxRunner;
	private bool fantasma = false;

	public Renderer malla;
	public Material[] matNormalArray;
	public Material[] matFantasmaArray;
	public Renderer malla01;
	public Renderer malla02;
	public Renderer malla03;
	private Shader initalShader01;
	private Shader ghostShader01;
	private AudioSource fantasmaSound;
	private bool isTurboUnl = false;

	private GameObject[] huecos;

    public virtual void resetScene()
    {
        isTurboUnl = false;
		// Cancels any pending exit coroutine so it can't change collisions or shaders after the
		// reset. Start then restores the default state.
		StopAllCoroutines();
		StartCoroutine(Start()); 
    }

	public virtual void setCharacter(){
        // Shader.Find returns null for shaders not included in the build. Both shaders must be
        // assigned before toNormal runs below.
        initalShader01 = Shader.Find("Mobile/Unlit (Supports Lightmap)");
        ghostShader01 = Shader.Find("Transparent/Diffuse");
		toNormal();
	}

	public virtual void toFantasma(){

		if(malla01){
			// Setting sharedMaterial changes the material itself, so every renderer using it
			// switches too.
			malla01.sharedMaterial.shader = ghostShader01;
			malla01.sharedMaterial.SetColor ("_Color", new Color(0.5f,0.5f,0.5f,0.5f));
		}
		
		if(malla02){
			malla02.sharedMaterial.shader = ghostShader01;
			malla02.sharedMaterial.SetColor ("_Color", new Color(0.5f,0.5f,0.5f,0.5f));
		}

		if(malla03){
			malla03.sharedMaterial.shader = ghostShader01;
			malla03.sharedMaterial.SetColor ("_Color", new Color(0.5f,0.5f,0.5f,0.5f));
		}	

	} 

	public virtual void toNormal()
	{

		if(malla01) malla01.sharedMaterial.shader = initalShader01;
		if(malla02) malla02.sharedMaterial.shader = initalShader01;
		if(malla03) malla03.sharedMaterial.shader = initalShader01;

	} 

    // coje el controlador de la capa 19 que es la capa de las cajas blancas
    // coje el controlador de la capa 21 que es la capa de el suelo transpasable
    // coje el controlador de la capa 20 que es la capa de las escaleras transpasables
    // coje el controlador de la capa 9 que es la capa de la camara
    // la capa 22 es la de pared
    // al principio detectamos todas las capas
    public virtual IEnumerator Start()
    {

        // Default state: solid against 19, 21, 20 and 9, passing through 22. The enter methods
        // invert exactly these five.
        Physics.IgnoreLayerCollision(8, 19, false);
        Physics.IgnoreLayerCollision(8, 21, false);
        Physics.IgnoreLayerCollision(8, 20, false);
        Physics.IgnoreLayerCollision(8, 9, false);
        Physics.IgnoreLayerCollision(8, 22, true);

        // Captured once. Huecos spawned later are missed, and destroyed ones leave null entries,
        // hence the null checks.
        huecos = GameObject.FindGameObjectsWithTag("hueco");

        // recogemos sonido que tenemos en variable
        fantasmaSound = (AudioSource)GameObject.FindWithTag("fantasmaSound").GetComponent(typeof(AudioSource));

        CharacterController controller = (CharacterController)GetComponent(typeof(CharacterController));

        // cogemos el juego en para poder manejarlo
        foxRunner = (FoxfRunner)GameObject.FindWithTag("FoxTag").GetComponent(typeof(FoxfRunner));

        setCharacter();

        fantasma = false;

        yield return new WaitForSeconds(0.1f);

    }

	public virtual void showHueco()
	{

		// hacemos un for para recorrer todos los huecos
		for (int i = 0; i < huecos.Length; i++) {
			// le damos enable a todos los renderer de los huecos
			if(huecos[i] != null)
				((Renderer)huecos[i].GetComponent(typeof(Renderer))).enabled = true;
		}

	} 

	public virtual void unShowHuecos()
	{

		// hacemos un for para recorrer todos los huecos
		for (int i = 0; i < huecos.Length; i++) {
			// le quitamos el enable a todos los renderer de los huecos
			if(huecos[i] != null)
				((Renderer)huecos[i].GetComponent(typeof(Renderer))).enabled = false;
		}

	} 

	// la capa 19 es la de cubos blancos
	// la capa 21 es la del suelo transparente
	// la capa 20 es la de las escaleras transparentes
	// se ignoran las capas, el personaje no hace caso de estas capas
	// suena el audio
	// se pone el material fantasma
	public virtual void EnterFantasma() 
	{

		// Ignored while already in ghost mode, so a second trigger neither replays the sound nor
		// extends the running timer.
		if(fantasma) return;

		fantasmaSound.volume= 1f;
		fantasmaSound.pitch= 1f;
		fantasmaSound.Play();
		fantasma = true;
		toFantasma();
		Physics.IgnoreLayerCollision(8, 19, true);
		Physics.IgnoreLayerCollision(8, 21, true);
		Physics.IgnoreLayerCollision(8, 20, true);
		Physics.IgnoreLayerCollision(8, 9, true);
		Physics.IgnoreLayerCollision(8, 22, false);

		showHueco();

		// Returns to normal about 6 s later: 4 s of steady ghost, then ten 0.2 s blinks while the
		// sound fades from 0.8 to 0.3 and stops.
		StartCoroutine(ExitFantasma());

	}

	public virtual void EnterFantasmaUnlSound()
	{
		
		// Nothing here schedules the exit. ExitFantasmaUnlSound reverses this state.
		if(fantasma) return;
		
		fantasmaSound.volume= 1f;
		fantasmaSound.pitch= 1f;
		fantasmaSound.Play();
		fantasma = true;
		toFantasma();
		Physics.IgnoreLayerCollision(8, 19, true);
		Physics.IgnoreLayerCollision(8, 21, true);
		Physics.IgnoreLayerCollision(8, 20, true);
		Physics.IgnoreLayerCollision(8, 9, true);
		Physics.IgnoreLayerCollision(8, 22, false);

		showHueco();

	}

	public virtual void OnControllerColliderHit(ControllerColliderHit hit)
	{
		
		// Only starts the hit object's sound if it is idle, because this fires every frame the
		// controller keeps touching it.
		if(hit.gameObject.layer==19 || hit.gameObject.layer==21 )
		{
			AudioSource audio1=null; 
			audio1 = (AudioSource)hit.transform.GetComponent(typeof(AudioSource));
			if(audio1){
				if(!audio1.isPlaying) audio1.Play();
			}
		}

		// In ghost mode layers 9 and 20 are ignored, so they produce no hits here. Layer 11 can
		// still set placaje.
		if(hit.gameObject.layer==9)
			foxRunner.placaje = true;
		else
			if(hit.gameObject.layer==11)
				foxRunner.placaje = true;
			else
				if(hit.gameObject.layer==20)
					foxRunner.placaje = true;

			
	}

	public virtual IEnumerator ExitFantasma()
    {
		
		yield return new WaitForSeconds(4);

        fantasmaSound.volume = 0.8f;
        fantasmaSound.pitch = 0.9f;

		toNormal();
		
		yield return new WaitForSeconds(0.2f);

        fantasmaSound.volume = 0.7f;

		toFantasma();
		
		yield return new WaitForSeconds(0.2f);

        fantasmaSound.volume = 0.6f;
		
		toNormal();
		
		yield return new WaitForSeconds(0.2f);

        fantasmaSound.volume = 0.5f;

		toFantasma();
		
		yield return new WaitForSeconds(0.2f);

        fantasmaSound.volume = 0.4f;

		toNormal();
		
		yield return new WaitForSeconds(0.2f);

        fantasmaSound.volume = 0.3f;

		toFantasma();
		
		yield return new WaitForSeconds(0.2f);

        fantasmaSound.Stop();
		toNormal();
		
		yield return new WaitForSeconds(0.2f);

		toFantasma();
		
		yield return new WaitForSeconds(0.2f);

		toNormal();
		
		yield return new WaitForSeconds(0.2f);

		toFantasma();
		
		yield return new WaitForSeconds(0.2f);

        // Cleared before collisions are restored, so isFantasma reports false from this frame on.
        fantasma = false;
		toNormal();
		// Layer 21 is left out here. It is restored below only when isDown is false, otherwise it
		// stays ignored.
		Physics.IgnoreLayerCollision(8, 19, false);
		Physics.IgnoreLayerCollision(8, 20, false);
		Physics.IgnoreLayerCollision(8, 9, false);
		Physics.IgnoreLayerCollision(8, 22, true);

		unShowHuecos();

        //si el raton no esta en el suelo no se aplica la capa.
        if (!foxRunner.isDown)
            Physics.IgnoreLayerCollision(8, 21, false);

    }

	public virtual IEnumerator ExitFantasmaUnlSound()
	{

		// Same 2 s of blinking and fading as the end of ExitFantasma, without the initial 4 s
		// wait.
		fantasmaSound.volume = 0.8f;
		fantasmaSound.pitch = 0.9f;

		toNormal();

		yield return new WaitForSeconds(0.2f);

		fantasmaSound.volume = 0.7f;

		toFantasma();

		yield return new WaitForSeconds(0.2f);

		fantasmaSound.volume = 0.6f;

		toNormal();

		yield return new WaitForSeconds(0.2f);

		fantasmaSound.volume = 0.5f;

		toFantasma();

		yield return new WaitForSeconds(0.2f);

		fantasmaSound.volume = 0.4f;

		toNormal();

		yield return new WaitForSeconds(0.2f);

		fantasmaSound.volume = 0.3f;

		toFantasma();

		yield return new WaitForSeconds(0.2f);

		fantasmaSound.Stop();
		toNormal();

		yield return new WaitForSeconds(0.2f);

		toFantasma();

		yield return new WaitForSeconds(0.2f);

		toNormal();

		yield return new WaitForSeconds(0.2f);

		toFantasma();

		yield return new WaitForSeconds(0.2f);

		fantasma = false;
		toNormal();
		Physics.IgnoreLayerCollision(8, 19, false);
		Physics.IgnoreLayerCollision(8, 20, false);
		Physics.IgnoreLayerCollision(8, 9, false);
		Physics.IgnoreLayerCollision(8, 22, true);

		unShowHuecos();

		//si el raton no esta en el suelo no se aplica la capa.
		if(!foxRunner.isDown)
			Physics.IgnoreLayerCollision(8,21,false);

	}

	/// <summary>
	/// Only reflects EnterFantasma and EnterFantasmaUnlSound. enterFantasmaUnl uses isTurboUnl and
	/// leaves this false.
	/// </summary>
	public virtual bool isFantasma()
	{
		
		return fantasma;

	}

	// la capa 19 es la de cubos blancos
	// la capa 21 es la del suelo transparente
	// la capa 20 es la de las escaleras transpasables
	// se ignoran las capas, el personaje no hace caso de estas capas
	// hace lo mismo pero para cuando es turbo, si es turbo no hace caso de la capa de suelo y escaleras.
	public virtual void enterFantasmaUnl()
	{
		
		// Separate guard from fantasma: no sound and no automatic exit. exitFantasmaUnl must be
		// started to undo it.
		if(isTurboUnl) return;
		
		isTurboUnl = true;
		toFantasma();
		Physics.IgnoreLayerCollision(8, 19, true);
		Physics.IgnoreLayerCollision(8, 21, true);
		Physics.IgnoreLayerCollision(8, 20, true);
		Physics.IgnoreLayerCollision(8, 9, true);
		Physics.IgnoreLayerCollision(8, 22, false);

		showHueco();

	}

	public virtual IEnumerator exitFantasmaUnl()
	{

		Debug.Log("extiFantasmaUNL");

		// parpadea entre normal y fantasma
		for (int i = 0; i < 6; i++) {
			toNormal();
			yield return new WaitForSeconds(0.2f);
			toFantasma();
			yield return new WaitForSeconds(0.2f);
		}

		isTurboUnl = false;
		toNormal();
		Physics.IgnoreLayerCollision(8, 19, false);
		Physics.IgnoreLayerCollision(8, 20, false);
		Physics.IgnoreLayerCollision(8, 9, false);
		Physics.IgnoreLayerCollision(8, 22, true);

		unShowHuecos();

		//si el raton no esta en el suelo no se aplica la capa.
		if(!foxRunner.isDown)
			Physics.IgnoreLayerCollision(8,21,false);

	}
}
