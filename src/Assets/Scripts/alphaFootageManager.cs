/*
 * Loads scene index 2 and enables meshRender, either at once or, when charboost is set, after
 * first hiding meshRender and waiting three seconds. isInit lets that switch run just once,
 * however many times mStart is called.
 */
using UnityEngine; 
using System.Collections; 
using System.Collections.Generic; 
[System.Serializable] 
public  class alphaFootageManager  : MonoBehaviour
{
	public	MeshRenderer  meshRender;
	public	bool  charboost;

	private	bool  isInit;

	public IEnumerator Start ()
	{
		Debug.Log("------001");
		if (!charboost)
		{
			mStart("");
		}
		else
		{
			meshRender.enabled = false;
			// With no network, mStart runs here at once and is called again after the wait; the
			// isInit guard makes that second call return.
			if (Application.internetReachability == NetworkReachability.NotReachable)
			{
				mStart("");
			}
			yield return new WaitForSeconds(3);
			mStart("");
		}
	}

	public virtual  void mStart ( string message  )
	{
		var  screenTimeOutValue =  0;
		if (isInit)
		{
			return;
		}
		isInit = true;
		Screen.sleepTimeout = screenTimeOutValue;
		meshRender.enabled = true;
		Application.LoadLevel(2);
	}

	public virtual  void Main (  )
	{
	}

}
