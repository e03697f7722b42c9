/*
 * Reacts to a layer 8 collider. Entry restores normal time and hides preg1 to preg3. Staying past
 * 0.1 seconds forces a FoxfRunner jump when correcto is true and schedules
 * ZallaNia.destroyFromChildAfterSeconds. Exit clears the jump flag and re-enables the controls.
 */
using UnityEngine;

[System.Serializable]
public class SalePregunta : MonoBehaviour {
    private float timeElapsesd;
    private FoxfRunner foxRunner;
    private CharacterController controller;
    
    public bool correcto;
    private float timeElapsed;
    
    public GUITexture preg1;
    public GUITexture preg2;
    public GUITexture preg3;
    
    public virtual void Start() {
        foxRunner = (FoxfRunner) GameObject.FindWithTag("FoxTag").GetComponent(typeof(FoxfRunner));
        correcto = false;
    }
    
    public virtual void OnTriggerEnter(Collider other) {
        if (other.gameObject.layer == 8) {
            Time.timeScale = 1.0f;
            preg1.enabled = false;
            preg2.enabled = false;
            preg3.enabled = false;
        }
    }
    
    public virtual void OnTriggerStay(Collider other) {
        bool a = true;
        // After 0.1 s of accumulated stay, every later stay call repeats the jump and starts
        // another destroyFromChildAfterSeconds coroutine, so several may run at once.
        if (other.gameObject.layer == 8) if (!(timeElapsed >= 0.1f)) timeElapsed += Time.deltaTime; else {
            if (correcto == a) foxRunner.forceSalto = true;
            StartCoroutine(ZallaNia.destroyFromChildAfterSeconds(transform, 2));
        }
    }
    
    public virtual void OnTriggerExit(Collider other) {
        if (other.gameObject.layer == 8) {
            // Clears the jump forced in OnTriggerStay and re-enables the controls.
            foxRunner.forceSalto = false;
            foxRunner.invalidateControlls = false;
            StartCoroutine(ZallaNia.destroyFromChildAfterSeconds(transform, 1));
        }
    }
}
