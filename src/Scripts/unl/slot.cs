/*
 * Component holding a public busy flag; Main has an empty body.
 */
using UnityEngine;
 
public class slot : MonoBehaviour
{
	public bool busy;

	void  Main () {}
}
