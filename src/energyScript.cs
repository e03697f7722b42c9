/*
 * Tracks an energy value from 100 down to 0 and shows it on an optional bar found by the
 * BarraEnergy tag. restarEnergy removes one point every `seconds` seconds and sets
 * foxRunner.placaje while energy is 0. Each frame, Update scales the bar to energy/100. Below 40
 * it starts the blinking coroutine once, guarded by isColor; from 40 upward it calls
 * stopChangeColor. isColor and stopColor are the handshake between Update and the blink loop.
 */
using UnityEngine;
using System.Collections;

public class Energy : MonoBehaviour {
    
    public  float energy;
    public  GUIText muestraText;  
    public  int suma;
    public  float seconds;
    private GameObject energyBarraGO;
    private Transform energyBarra;
    private bool energyAvalible;
    private FoxfRunner foxRunner;
    private bool 	isColor;
	private bool 	stopColor;
	private Color 	colorBarra;

	private AudioSource lowEnergy;
	private AudioSource foxEnergy1;
	private AudioSource foxEnergy2;

	// Use this for initialization
    public void Start () {
		foxRunner       = GameObject.FindWithTag("FoxTag").GetComponent(typeof(FoxfRunner)) as FoxfRunner;
		lowEnergy = GameObject.FindWithTag("lowEnergy1").GetComponent(typeof(AudioSource)) as AudioSource;
		foxEnergy1 = GameObject.FindWithTag("energyFox1").GetComponent(typeof(AudioSource)) as AudioSource;
		foxEnergy2 = GameObject.FindWithTag("energyFox2").GetComponent(typeof(AudioSource)) as AudioSource;

        energyBarraGO = GameObject.FindWithTag("BarraEnergy");
        // Without a tagged bar energyAvalible stays false. Energy still drains, but Update does
        // nothing and no blinking or low-energy sounds start.
        if (energyBarraGO){
            energyAvalible = true;
            energyBarra = energyBarraGO.transform;
            energyBarra.renderer.material.color = new Color(0.5f,0.5f,0.5f,1);
        }
		
		// Start always resets energy to 100, replacing any inspector value.
		energy = 100;
		StartCoroutine(restarEnergy());
	}
	
	// Update is called once per frame
    public void Update () {		
        if (energyAvalible){
            Vector3 barraScale = energyBarra.localScale;
            // For example, energy 55 gives an x scale of 0.55.
            barraScale.x = energy / 100;
            energyBarra.localScale = barraScale;
            if (energy < 40){
				if (isColor == false){
					StartCoroutine(startChangeColor());
				}
			}
			else{
				if (isColor == true){
					stopChangeColor();
				}
			}
        }
		
		
	}
    
    public IEnumerator restarEnergy() {
        
        bool loop = true;
		while (loop){
			yield return new WaitForSeconds(seconds);
			if (energy > 0){energy=energy-1;}
			// Once energy reaches 0, placaje is set to true again on every later tick.
			if (energy<=0){ foxRunner.placaje = true; }
		}
	}
    
    public IEnumerator startChangeColor() {
        // isColor is set at once so Update does not start a second blink loop on the next frame.
        isColor = true;
        stopColor = true;

		lowEnergy.Play();
		
		if(foxEnergy1.isPlaying == false){
			foxEnergy1.Play();
		}
        // stopColor is checked only after the grey step. The loop therefore always ends with the
        // bar grey, up to 0.4 seconds after stopChangeColor.
        while (stopColor){
            energyBarra.renderer.material.color = Color.red;
            yield return new WaitForSeconds(0.2f);
            energyBarra.renderer.material.color = new Color(0.5f,0.5f,0.5f,1);
            yield return new WaitForSeconds(0.2f); 

			if ( (energy < 20) && ( foxEnergy2.isPlaying == false ) ){
				foxEnergy2.Play();
			}
        }
        // Until this line runs, Update keeps calling stopChangeColor every frame that energy is 40
        // or more.
        isColor=false;
    }
    
    public void stopChangeColor() {
		lowEnergy.Stop();

        energyBarra.renderer.material.color = new Color(0.5f,0.5f,0.5f,1);
        stopColor = false;
    }

}
