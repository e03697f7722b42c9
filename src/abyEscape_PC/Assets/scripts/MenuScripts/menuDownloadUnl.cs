/*
 * Confirms and runs an asset-bundle download, in the same flow as the principal download dialog.
 * purchase plays the sureSelect clip and starts mUpdate, which reads touches through the 2D
 * camera. Yes requires a local-area connection, then fetches the bundle from cache or the network,
 * drives a progress bar and shows the fail menu on error. Focus is handed back through a
 * selectMundoUNL rather than a Principalmanager. Every exit re-enables both colliders and
 * deactivates this object, and all but the no-connection exit reset mFocus.focus to 0.
 */
using UnityEngine;
using System.Collections;

public class menuDownloadUnl : MonoBehaviour {
	
	public TextMesh text;
	public GameObject barraGroup;
	public Transform barra;
	public int cost;
	
	public Collider yesCollider;
	public Collider noCollider;
	public Camera cam2d;
	
	public GameObject wifiMenu;
	public GameObject failMenu;
	private scoreGlobalUNL globalScoreUNL;
	
	public bool isTransction;
	public bool yesNo;
	
	public selectMundoUNL mFocus;
	
	public void Start () {
		GameObject globalScoreObj=GameObject.FindGameObjectWithTag("ScoreGlobalUNL");
		if(globalScoreObj){
			globalScoreUNL=(scoreGlobalUNL)globalScoreObj.GetComponent(typeof(scoreGlobalUNL));
		}
	}
	
	/// <summary>
	/// Dividing by Time.timeScale keeps the clip at real-time pace; a timeScale of 2 gives speed
	/// 0.5.
	/// </summary>
	public virtual void reSpeed(){
		((Animation)GetComponent(typeof(Animation)))["sureSelect"].speed=1/Time.timeScale;
		((Animation)GetComponent(typeof(Animation))).Play("sureSelect");
	}
	
	public virtual IEnumerator mUpdate() {
		
		
        bool loop=true;
		bool runButton=false;
		bool menuButton=false;
			
		while (loop) {
			
			// Touches are ignored until the 2D camera is enabled.
			while (!cam2d.enabled)
				yield return null;
			
			
			for( int i=0; i<Input.touchCount; i++ ) {
				
                Touch touch = Input.GetTouch(i);
				if (touch.phase==TouchPhase.Began) {
					Ray ray = cam2d.ScreenPointToRay(Input.GetTouch(i).position);
					RaycastHit hit= new RaycastHit();
					if(yesCollider.Raycast (ray, out hit, 1000)){
						
						// Turning both colliders off blocks repeat taps for the whole download.
						yesCollider.enabled=false;
						noCollider.enabled=false;
						
						bool connection=false;
						
						// Carrier-data or no network counts as no connection and leads to the
						// Wi-Fi menu.
						if(Application.internetReachability==NetworkReachability.ReachableViaLocalAreaNetwork){
						connection=true;
						}
						
						if(connection==true){
						print("descargando");
						// Version 2 is passed here; a cached bundle of that version is reused
						// instead of downloaded.
						WWW www = WWW.LoadFromCacheOrDownload ("https://cdn.downloads.example/abyescape/StreamedUnlimitedV03b-android.unity3d", 2);
							text.text="Downloading...";
							barraGroup.SetActiveRecursively(true);
						
							Vector3 barraScale=barra.localScale;
							barraScale.x=0;
							barra.localScale=barraScale;
						while (!www.isDone){
							Vector3 progressScale=barra.localScale;
							// Bar x-scale equals progress, for example 0.5 for half done, growing
							// from the 0 set just above.
							progressScale.x=www.progress;
							barra.localScale=progressScale;
						
						yield return null;
						
						// An error seen during the loop restores the dialog, opens the fail menu
						// and ends the coroutine.
						if (www.error!=null){
							Debug.Log(www.error);
							yesNo=false;
							yield return null;
							yield return null;
							mFocus.focus=0;
							yesCollider.enabled=true;
							noCollider.enabled=true;
							isTransction=false;
						
							failMenu.SetActiveRecursively(true);
							barraGroup.SetActiveRecursively(false);
							// The prompt is written back so the next opening shows it instead of
							// the downloading text.
							text.text="To play Dunderville and Route 66,5\nrequires to download a package.\nDownload free of charge? (28,5MB)";
							
							gameObject.SetActiveRecursively(false);							
							yield break;
							
						}
						
						}
						

						// Covers an error that is already set once isDone turns true, which the
						// loop does not check.
						if (www.error!=null){
							
							Debug.Log(www.error);
							yesNo=false;
							yield return null;
							yield return null;
							mFocus.focus=0;
							yesCollider.enabled=true;
							noCollider.enabled=true;
							isTransction=false;

			failMenu.SetActiveRecursively(true);
			text.text="To play Dunderville and Route 66,5\nrequires to download a package.\nDownload free of charge? (28,5MB)";
							barraGroup.SetActiveRecursively(false);
							gameObject.SetActiveRecursively(false);
			
							yield break;
							
						}
						
						// The request is finished here, so this wait adds no download time.
						yield return www;
						
						// Build an asset bundle from the downloaded data
						AssetBundle myLoadedAssetBundle = www.assetBundle;
						

						yesNo=true;
						yield return null;
						yield return null;
						mFocus.focus=0;
						yesCollider.enabled=true;
						noCollider.enabled=true;
						// isTransction stays true after a successful download, unlike on the other
						// exits.
						isTransction=true;
						
						barraGroup.SetActiveRecursively(false);
						text.text="To play Dunderville and Route 66,5\nrequires to download a package.\nDownload free of charge? (28,5MB)";
						
						gameObject.SetActiveRecursively(false);
						
							}
						
						else{
						// Unlike the other exits, this one does not reset mFocus.focus.
						print ("no connection to wifi");
							yesNo=false;
							yield return null;
							yield return null;
							isTransction=false;
							yesCollider.enabled=true;
							noCollider.enabled=true;
						wifiMenu.SetActiveRecursively(true);
							
						gameObject.SetActiveRecursively(false);
							
						yield break;

						}
						
						
					}
					
					
					// No closes the dialog, clears yesNo and isTransction and hands focus back.
					if(noCollider.Raycast (ray, out hit, 1000)){
						yesNo=false;
						yield return null;
						yield return null;
						mFocus.focus=0;
						isTransction=false;
						yesCollider.enabled=true;
						noCollider.enabled=true;
						gameObject.SetActiveRecursively(false);
					}
					
						
					
				}
				
				
			}
			
				
			yield return null;
		
		}
		
	}
	
	public virtual void purchase () {
		reSpeed();
		// Set before the coroutine starts, so the flag is true for the whole time the dialog
		// waits.
		isTransction=true;
		StartCoroutine("mUpdate");
	}
	
		
	public void Main () {}
}
