/*
 * Base class for GUI buttons in which every virtual hook is empty, so subclasses override only the
 * click, reset, enable and positioning steps they need.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class ButtonGUI : MonoBehaviour
{	
	
	protected virtual void Start()
	{
		
	}
	
	protected virtual void CustomStart ()
	{
	
	}
	
	public virtual void clickMeBegin()
	{
	
	}
	
	public virtual void clickMeEnd()
	{

	}
	
	public virtual void clickReset()
	{
	}
	
	protected virtual void OnEnable() { }
	public virtual IEnumerator setInitPos() { yield break; }
	public virtual void desactivateChilds(Transform parent) { }
	
	public virtual void Main ()
	{
	}
}
