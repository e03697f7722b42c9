/*
 * Component with an empty Update, so it has no runtime behavior.
 */
using UnityEngine;


[System.Serializable]
public class MissionsDificult : MonoBehaviour {
public void Update () {

}
}
