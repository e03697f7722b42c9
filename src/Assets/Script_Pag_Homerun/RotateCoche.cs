/*
 * Once startRotate is called, rotates this transform by velocity degrees per second along
 * transform.up, once per physics step. stopRotate ends the loop and deactivates the object and its
 * children.
 */
using UnityEngine;

[System.Serializable]
public class RotateCoche : MonoBehaviour {
    private bool rotate;
    
    public float velocity = 10;
    public Rigidbody body;
    public Transform coche;
    
    public virtual void Start() {
        // Turns off collisions between layers 12 and 20 for the whole physics scene.
        Physics.IgnoreLayerCollision(12, 20, true);
    }
    
    public virtual System.Collections.IEnumerator _Rotate() {
        while (rotate) {
            yield return new WaitForFixedUpdate();
            transform.Rotate(transform.up * Time.deltaTime * velocity);
        }
    }
    
    public virtual void startRotate() {
        rotate = true;
        StartCoroutine(_Rotate());
    }
    
    public virtual void stopRotate() {
        rotate = false;
        transform.gameObject.SetActiveRecursively(false);
    }
}
