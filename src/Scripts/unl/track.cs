/*
 * Component with empty Start and Main methods.
 */
using UnityEngine;
 
public class track : MonoBehaviour
{
	void  Start () {}
  
	void  Main () {}
}
