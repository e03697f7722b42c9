/*
 * A serializable MonoBehaviour whose only member, Main, is empty.
 */
using UnityEngine;

[System.Serializable]
public class ZapaResetComboUnl : MonoBehaviour
{
	public virtual void Main()
	{
	}
}
