/*
 * Component whose Update and Main methods both have empty bodies.
 */
using UnityEngine;

public class setAlphaColor : MonoBehaviour
{
	void  Update () {}
  
	void  Main () {}
}
