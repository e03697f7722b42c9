/*
 * Attaches an Update that does nothing, so it has no per-frame effect.
 */
using UnityEngine;

[System.Serializable]
public class pinataDesactive : MonoBehaviour
{    
    public void Update()
    {
        
    }
}
