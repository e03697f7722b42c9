/*
 * Shows and hides a store screen based on whether storeCam is enabled. Awake keeps the object
 * across scene loads, or deactivates it when no ScoreGlobalUNL-tagged object exists. Update is a
 * two-state switch on once: when other code enables storeCam, it shows storeChild and disables the
 * other cameras, and when storeCam goes off again it restores them.
 */
using System;

[Serializable]
public class CreditsCam : UnityEngine.MonoBehaviour
{
	public UnityEngine.Camera storeCam;
	
	public UnityEngine.GameObject storeChild;
	
	private UnityScript.Lang.Array activeCams;
	
	private activeP mActive;
	
	private guiScrollList guiScroll;
	
	/// <summary>
	/// Boxed int used as the open/closed state, 1 open and -1 closed, compared by value through
	/// Boo's EqualityOperator.
	/// </summary>
	private object once;
	
	public UnityEngine.Font CKJFont;
	
	public UnityEngine.Animation initAnim;
	
	public UnityEngine.Collider backCollider;
	
	public UnityEngine.Collider infoCollider;
	
	public bool openAsPopUp;
	
	public virtual void Awake()
	{
		UnityEngine.Object.DontDestroyOnLoad(((UnityEngine.Component)((UnityEngine.Component)this).transform).gameObject);
		object androidOBB;
		androidOBB = UnityEngine.GameObject.FindGameObjectWithTag("ScoreGlobalUNL");
		if (!(bool)(UnityEngine.Object)androidOBB)
		{
			((UnityEngine.Component)this).gameObject.SetActiveRecursively(false);
		}
		else
		{
			((UnityEngine.Behaviour)this.storeCam).enabled = false;
			UnityEngine.Debug.Log("deshabilitando cam");
			float factor;
			factor = 1.500000f;
			float w;
			w = UnityEngine.Screen.width;
			float h;
			h = UnityEngine.Screen.height;
			this.activeCams = new UnityScript.Lang.Array();
			// Starting at 1 with storeCam disabled makes the first Update take the close branch,
			// which settles once at -1 with no cameras to restore.
			this.once = 1;
		}
	}
	
	public virtual void Update()
	{
		bool holder;
		holder = true;
		// Open transition: runs on the first frame storeCam is found enabled while the state is
		// closed.
		if (((UnityEngine.Behaviour)this.storeCam).enabled == holder && Boo.Lang.Runtime.RuntimeServices.EqualityOperator(this.once, -1))
		{
			this.storeChild.SetActiveRecursively(true);
			((UnityEngine.Component)this.initAnim).gameObject.SetActiveRecursively(true);
			this.initAnim.Play();
			((UnityEngine.Behaviour)this.storeCam).enabled = true;
			UnityEngine.Camera[] camList;
			camList = UnityEngine.Object.FindObjectsOfType(typeof(UnityEngine.Camera)) as UnityEngine.Camera[];
			{
				int camIndex = 0;
				UnityEngine.Camera[] cams = camList;
				for (; camIndex < ((Array)cams).Length; camIndex++)
				{
					UnityEngine.Camera acam;
					acam = cams[camIndex];
					// Every other camera is disabled, but only the ones that were on get recorded,
					// so closing does not switch on cameras that were off before.
					if (acam != this.storeCam)
					{
						if (((UnityEngine.Behaviour)acam).enabled == holder)
						{
							this.activeCams.Add(acam);
						}
						((UnityEngine.Behaviour)acam).enabled = false;
					}
				}
			}
			((UnityEngine.Behaviour)this.storeCam).enabled = true;
			this.once = 1;
		}
		else if (!((UnityEngine.Behaviour)this.storeCam).enabled && Boo.Lang.Runtime.RuntimeServices.EqualityOperator(this.once, 1))
		{
			// Close transition: storeCam was turned off (by Escape, the back collider or other
			// code) while open, so the recorded cameras come back on and once becomes -1, making
			// this run only once.
			this.storeChild.SetActiveRecursively(false);
			foreach (UnityEngine.Camera acam in this.activeCams)
			{
				((UnityEngine.Behaviour)acam).enabled = true;
			}
			((System.Collections.CollectionBase)this.activeCams).Clear();
			((UnityEngine.Behaviour)this.storeCam).enabled = false;
			this.once = -1;
		}
		// Escape only disables storeCam, and the close branch does the rest on the next frame.
		if (UnityEngine.Input.GetKeyUp(UnityEngine.KeyCode.Escape))
		{
			((UnityEngine.AudioSource)UnityEngine.GameObject.FindGameObjectWithTag("backSound").GetComponent(typeof(UnityEngine.AudioSource))).Play();
			((UnityEngine.Behaviour)this.storeCam).enabled = false;
		}
		if (UnityEngine.Input.GetMouseButtonDown(0) && ((UnityEngine.Behaviour)this.storeCam).enabled == holder)
		{
			UnityEngine.Ray ray;
			ray = this.storeCam.ScreenPointToRay(UnityEngine.Input.mousePosition);
			UnityEngine.RaycastHit hit;
			hit = default(UnityEngine.RaycastHit);
			// Collider.Raycast tests only this collider, up to 1000 units along the ray from the
			// click point.
			if (this.backCollider.Raycast(ray, out hit, 1000))
			{
				((UnityEngine.AudioSource)UnityEngine.GameObject.FindGameObjectWithTag("backSound").GetComponent(typeof(UnityEngine.AudioSource))).Play();
				((UnityEngine.Behaviour)this.storeCam).enabled = false;
			}
			if (this.infoCollider.Raycast(ray, out hit, 1000))
			{
				((UnityEngine.AudioSource)UnityEngine.GameObject.FindGameObjectWithTag("backSound").GetComponent(typeof(UnityEngine.AudioSource))).Play();
				// The document URL depends on the system language: French gets its own, and every
				// other language gets the default.
				if (UnityEngine.Application.systemLanguage == UnityEngine.SystemLanguage.French)
				{
					UnityEngine.Application.OpenURL("http://static.publisher.example/legal/Conditions_d_utilisation.pdf");
				}
				else
				{
					UnityEngine.Application.OpenURL("http://static.publisher.example/legal/Terms_of_Use.pdf");
				}
			}
		}
	}
}
