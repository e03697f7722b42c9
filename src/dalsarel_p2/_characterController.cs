/*
 * When any object on layer 8 enters this object's trigger, it sets invalidateControlls on the
 * FoxfRunnerUnl found on the object tagged FoxTag in Start.
 */
using UnityEngine;

public  class   _characterController:MonoBehaviour{
    FoxfRunnerUnl               foxRunner;
    public      virtual  void  Start(){
        foxRunner   =   (FoxfRunnerUnl)GameObject.FindWithTag ("FoxTag").GetComponent(typeof(FoxfRunnerUnl));
    }
    public      virtual  void  OnTriggerEnter(Collider other){
        if(other.gameObject.layer == 8) foxRunner.invalidateControlls = true;
    }
}
