/*
 * Builds a track for a rail camera by chaining track pieces end to end and dropping numbered
 * waypoint objects along them under one "PointsToGo" root. Awake gathers the tagged piece pools,
 * places a start piece at the origin and appends ten pieces. Each rePosition run appends about ten
 * more, while setMovable later hands the oldest used piece back to its pool. The pools, the
 * currentTracks queue, numPoint and numEmpty are shared by all of these. resetScene reparents
 * every piece under the base object, discards the waypoints and reruns Awake to build from
 * scratch.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class RandomLevel02 : MonoBehaviour {
	
	/// <summary>
	/// Each pool holds the pieces for one tag; a slot set to null marks a piece that
	/// getRandomTrackA has taken out and that setMovable has not yet returned.
	/// </summary>
	private GameObject[] tracksA;
	private int tracksALenght;
	private GameObject[] tracksB;
	private int tracksBLenght;
	private GameObject[] tracksC;
	private int tracksCLenght;
	/// <summary>
	/// Pieces in the order they were taken from the pools, oldest at index 0, so shiftCurrent can
	/// return them first-in first-out.
	/// </summary>
	private GameObject[] currentTracks;
	private int currentTracksLenght;
	private GameObject actualObject;
	private GameObject lastObject;
	private GameObject pointsToGo;
	/// <summary>
	/// Number of the next waypoint to create; it is zero-padded into names such as "point001",
	/// "point002".
	/// </summary>
	private int numPoint;
	private CameraRunnerUnl mCamRun;
	/// <summary>
	/// Selects which empty and special pieces come next; rePosition cycles it through 1 to 4.
	/// </summary>
	private int numEmpty;
	private GameObject emptyPatio;
	private GameObject finalEmptyPatio;
	private GameObject emptyCasas01;
	private GameObject emptyCasas02;
	private GameObject emptyCiudad;
	private GameObject emptyParque01;
	private GameObject emptyParque02;
	private GameObject specialTrack01;
	private GameObject specialTrack02;
	private GameObject specialTrack03;
	private int empty1or2;
	private bool isGlobalMode;
	private scoreGlobalUNL globalScoreUNL;
	private GameObject baseTracks;

	public virtual void Awake(){

		Debug.Log("En Randomlevel");

		isGlobalMode = false;
		// Only the presence of a "ScoreGlobalUNL" object decides the mode; without one,
		// globalScoreUNL stays null and the tutorial start piece is used below.
		GameObject isScoreGlobal = GameObject.FindGameObjectWithTag("ScoreGlobalUNL");
		if(isScoreGlobal){
			isGlobalMode = true;
			globalScoreUNL = isScoreGlobal.GetComponent<scoreGlobalUNL>();
		}

		mCamRun = GameObject.FindWithTag("RailCam").GetComponent<CameraRunnerUnl>();

		// FindGameObjectsWithTag returns only active objects, so these lookups have to run before
		// baseTracks is deactivated further down.
		tracksA = GameObject.FindGameObjectsWithTag("bs01");
		tracksALenght = tracksA.Length;
		
		tracksB = GameObject.FindGameObjectsWithTag("bs02");
		tracksBLenght = tracksB.Length;
		
		tracksC = GameObject.FindGameObjectsWithTag("bs03");
		tracksCLenght = tracksC.Length;

		numEmpty = 1;

		// A shouldTuto value of 1 or more selects the normal start piece; a value of 0 or a
		// missing score object selects the tutorial one.
		if(globalScoreUNL != null && globalScoreUNL.shouldTuto >=1)
			emptyPatio = GameObject.FindGameObjectWithTag("emptyTrack");
		else
			emptyPatio = GameObject.FindGameObjectWithTag("emptyTUTO");
		
		

		finalEmptyPatio = GameObject.FindGameObjectWithTag("emptyTrack");

		emptyCasas01 = GameObject.FindGameObjectWithTag("emptyCasas");
		emptyCasas02 = GameObject.FindGameObjectWithTag("emptyCasas2");
		emptyCiudad = GameObject.FindGameObjectWithTag("emptyCiudad");
		emptyParque01 = GameObject.FindGameObjectWithTag("emptyParque");
		
		specialTrack01 = GameObject.FindGameObjectWithTag("ST01");
		specialTrack02 = GameObject.FindGameObjectWithTag("ST02");
		specialTrack03 = GameObject.FindGameObjectWithTag("ST03");


		empty1or2=1;
		

		// Twenty slots are cleared to null because addTrackCurrent fills the first null slot it
		// finds.
		currentTracks = new GameObject[20];
		currentTracksLenght = 20;
		
		for(int i=0;i<currentTracksLenght;i++) currentTracks[i] = null;

		pointsToGo = new GameObject("PointsToGo");
		numPoint = 1;
		
		actualObject = emptyPatio;
		actualObject.transform.position = Vector3.zero;
		actualObject.transform.rotation = Quaternion.identity;
		actualObject.transform.parent = null;

		mCamRun.allocatePoints();


		// The start piece contributes a single waypoint, "point001", at its centre, which leaves
		// numPoint at 2.
		GameObject point = new GameObject("point"+number_zeros(numPoint,3));
		point.transform.position = actualObject.transform.Find("refcentro").position;
		point.transform.parent = pointsToGo.transform;
		numPoint++;

		baseTracks = GameObject.FindWithTag("baseTracks");
		baseTracks.SetActiveRecursively(false);
		baseTracks.SetActiveRecursively(false);
		
		Vector3 desiredPos;
		Quaternion desiredRot;
		Transform ref1;
		
		// Ten pieces are appended; at i == 7 the fixed empty piece replaces a random one and
		// numEmpty goes from 1 to 2.
		for(int i=0;i<10;i++){
			
			if(i==7)mCamRun.setRePositionPoint(numPoint);
			
			
			lastObject = actualObject;
			
			desiredPos = lastObject.transform.Find("ref2").position;
			desiredRot = lastObject.transform.Find("ref2").rotation;
			
			
			
			if(i!=7){
				actualObject = getRandomTrackA(1);
				actualObject.SetActiveRecursively(true);
			}else{
				numEmpty++;
				actualObject = emptyCasas01;
				actualObject.SetActiveRecursively(false);
				actualObject.SetActiveRecursively(true);
			}

			// The piece is briefly parented under its own ref1 so that moving ref1 onto the
			// previous piece's ref2 carries the whole piece into place. ref1 is then reattached as
			// a child, so each joint lines up exactly.
			ref1 = actualObject.transform.Find("ref1");
			ref1.parent=null;
			actualObject.transform.parent = ref1;
			
			ref1.position = desiredPos;
			ref1.rotation = desiredRot;
			
			actualObject.transform.parent = null;
			ref1.parent = actualObject.transform;
			// A normal piece adds two waypoints (refcentro, then ref2). A piece whose name
			// contains "UPDO" adds four (refcentro1 to refcentro3, then ref2). For example,
			// numPoint 2 becomes 4 or 6.
			if(!actualObject.name.Contains("UPDO")){
				point = new GameObject("point"+number_zeros(numPoint,3));
				point.transform.position = actualObject.transform.Find("refcentro").position;
				point.transform.parent = pointsToGo.transform;
				numPoint++;
			}else{
				point = new GameObject("point"+ number_zeros(numPoint,3));
				point.transform.position = actualObject.transform.Find("refcentro1").position;
				point.transform.parent = pointsToGo.transform;
				numPoint++;
				point = new GameObject("point"+ number_zeros(numPoint,3));
				point.transform.position = actualObject.transform.Find("refcentro2").position;
				point.transform.parent = pointsToGo.transform;
				numPoint++;
				point = new GameObject("point"+ number_zeros(numPoint,3));
				point.transform.position = actualObject.transform.Find("refcentro3").position;
				point.transform.parent = pointsToGo.transform;
				numPoint++;
			}
			
			point = new GameObject("point"+number_zeros(numPoint,3));
			point.transform.position = actualObject.transform.Find("ref2").position;
			point.transform.parent = pointsToGo.transform;
			numPoint++;
			
			
			// The empty piece is not reported to the camera as movable, only as the reposition
			// point set before it.
			if(i!=7)mCamRun.setReMovablePoint(numPoint);
			
			
		}
		
		
	}
	
	
	
	/// <summary>
	/// Appends pieces after the current last one, one every 0.3 seconds, using the pool chosen by
	/// trackType for the random pieces.
	/// </summary>
	public virtual IEnumerator rePosition(int trackType){
		print("repoisition");
		int numTracks = 10;
		Vector3 desiredPos;
		Quaternion desiredRot;
		Transform ref1;
		GameObject tempPoint;
		bool dontRemove;
		for(int i=0;i<numTracks;i++){

			dontRemove = false;

			lastObject = actualObject;
			
			desiredPos = lastObject.transform.Find("ref2").position;
			desiredRot = lastObject.transform.Find("ref2").rotation;
			// Trace: Awake leaves numEmpty at 2, so the first run starts with specialTrack01, the
			// second with specialTrack02 and the third with specialTrack03. After the reset at 4,
			// numEmpty is back at 2 and the cycle repeats.
			if(i==0 && numEmpty>1){
				if(numEmpty==2)
					actualObject = specialTrack01;
				
				if(numEmpty==3)
					actualObject = specialTrack02;

				if(numEmpty==4)
					actualObject = specialTrack03;

				dontRemove = true;

				actualObject.SetActiveRecursively(false);
				yield return null;
				actualObject.SetActiveRecursively(true);
				// The extra iteration keeps the special piece from displacing a random one, so the
				// run places eleven pieces instead of ten.
				numTracks++;
			}else{
				if(i!=7){
					actualObject = getRandomTrackA(trackType);
					actualObject.SetActiveRecursively(true);
					yield return null;
				}else{

					mCamRun.setRePositionPoint(numPoint);
					
					// Cycle of the empty piece: numEmpty 2 gives emptyCiudad, 3 gives
					// emptyParque01, and 4 is first reset to 1, which gives emptyCasas02. It then
					// increments.
					if(numEmpty==4)
						numEmpty = 1;

					if(numEmpty==1)
						actualObject = emptyCasas02;
					else
					if(numEmpty==2)
						actualObject = emptyCiudad;
					else
					if(numEmpty==3)
						actualObject = emptyParque01;
					
					numEmpty++;
					// The piece is turned off for one frame and then back on, so it is re-enabled
					// even if it was already active.
					actualObject.SetActiveRecursively(false);
					yield return null;
					actualObject.SetActiveRecursively(true);

				}
			}
			
			ref1 = actualObject.transform.Find("ref1");
			ref1.parent=null;
			actualObject.transform.parent = ref1;
			
			ref1.position = desiredPos;
			ref1.rotation = desiredRot;
			
			actualObject.transform.parent = null;
			ref1.parent = actualObject.transform;

			if(!actualObject.name.Contains("UPDO")){
				tempPoint = new GameObject("point"+number_zeros(numPoint,3));
				tempPoint.transform.position = actualObject.transform.Find("refcentro").position;
				tempPoint.transform.parent = pointsToGo.transform;
				numPoint++;
			}else{
				tempPoint = new GameObject("point"+ number_zeros(numPoint,3));
				tempPoint.transform.position = actualObject.transform.Find("refcentro1").position;
				tempPoint.transform.parent = pointsToGo.transform;
				numPoint++;
				tempPoint = new GameObject("point"+ number_zeros(numPoint,3));
				tempPoint.transform.position = actualObject.transform.Find("refcentro2").position;
				tempPoint.transform.parent = pointsToGo.transform;
				numPoint++;
				tempPoint = new GameObject("point"+ number_zeros(numPoint,3));
				tempPoint.transform.position = actualObject.transform.Find("refcentro3").position;
				tempPoint.transform.parent = pointsToGo.transform;
				numPoint++;
			}
			
			tempPoint = new GameObject("point"+number_zeros(numPoint,3));
			tempPoint.transform.position = actualObject.transform.Find("ref2").position;
			tempPoint.transform.parent = pointsToGo.transform;
			numPoint++;
			
			
			if(i!=7 && !dontRemove)mCamRun.setReMovablePoint(numPoint);
			
			
			
			
			// This pause spreads the piece placement over several frames instead of placing the
			// whole run in one.
			yield return new WaitForSeconds(0.3f);
		}
	}
	
	/// <summary>
	/// After one second, takes the oldest piece from currentTracks, puts it back into the pool
	/// matching its tag and deactivates it. A piece with any other tag is only deactivated.
	/// </summary>
	public virtual IEnumerator setMovable(){
		GameObject tempGO;
		yield return new WaitForSeconds(1);
		tempGO = shiftCurrent();
		
		
		if(tempGO.CompareTag("bs01")){
			addTrackA(tempGO);
		}else if(tempGO.CompareTag("bs02")){
			addTrackB(tempGO);
		}else if(tempGO.CompareTag("bs03")){
			addTrack_C(tempGO);
		}
		
		tempGO.SetActiveRecursively(false);
		
		
	}

	/// <summary>
	/// The chosen pool must hold at least one non-null slot, because the retry loop only stops on a
	/// filled slot. Any trackType other than 1, 2 or 3 draws from pool C.
	/// </summary>
	public virtual GameObject getRandomTrackA(int trackType){
		int randNumber;
		GameObject a;
		
		if(trackType==1){
				
			randNumber = Mathf.FloorToInt(Random.value * tracksALenght);
		
			while(tracksA[randNumber] == null)
				randNumber = Mathf.FloorToInt(Random.value * tracksALenght);
			
			a = tracksA[randNumber];
			tracksA[randNumber] = null;

		}else if(trackType==2){

			randNumber = Mathf.FloorToInt(Random.value * tracksBLenght);
			
			while(tracksB[randNumber] == null)
				randNumber = Mathf.FloorToInt(Random.value * tracksBLenght);
			
			a = tracksB[randNumber];
			tracksB[randNumber] = null;

		}else if(trackType==3){

			randNumber = Mathf.FloorToInt(Random.value * tracksCLenght);
			
			while(tracksC[randNumber] == null)
				randNumber = Mathf.FloorToInt(Random.value * tracksCLenght);
			
			a = tracksC[randNumber];
			tracksC[randNumber] = null;
		}else{
			randNumber = Mathf.FloorToInt(Random.value * tracksCLenght);
			
			while(tracksC[randNumber] == null)
				randNumber = Mathf.FloorToInt(Random.value * tracksCLenght);
			
			a = tracksC[randNumber];
			tracksC[randNumber] = null;
		}

		addTrackCurrent(a);

		return a;
	}
	
	/// <summary>
	/// Puts the piece into the first null slot; if no slot is null, the piece is not stored.
	/// </summary>
	public virtual void addTrackA(GameObject mGameObject){
		for(int a =0;a<tracksALenght;a++){
			if(tracksA[a] == null){
				tracksA[a] = mGameObject;
				break;
			}
		}
	}
	
	public virtual void addTrackB(GameObject mGameObject){
		for(int a =0;a<tracksBLenght;a++){
			if(tracksB[a] == null){
				tracksB[a] = mGameObject;
				break;
			}
		}
	}
	
	public virtual void addTrack_C(GameObject mGameObject){
		for(int a =0;a<tracksCLenght;a++){
			if(tracksC[a] == null){
				tracksC[a] = mGameObject;
				break;
			}
		}
	}
	
	public virtual void addTrackCurrent(GameObject mGameObject){
		for(int a =0;a<currentTracksLenght;a++){
			if(currentTracks[a] == null){
				currentTracks[a] = mGameObject;
				break;
			}
		}
	}
	
	/// <summary>
	/// Returns the entry at index 0 and moves every later entry one slot down.
	/// </summary>
	public virtual GameObject shiftCurrent(){
		GameObject shiftingGO = currentTracks[0];
		for(int a =0;a<currentTracksLenght-1;a++){
			currentTracks[a] = currentTracks[a+1];
		}
		return shiftingGO;
	}
	
	/// <summary>
	/// Left-pads with zeros up to length; number_zeros(7, 3) gives "007", while number_zeros(1234,
	/// 3) stays "1234".
	/// </summary>
	public virtual string number_zeros(object number, int length){
		string post = string.Empty + number;
		while(post.Length < length){
			post = "0"+post;
		}
		return post;
	}
	
	/// <summary>
	/// Returns the fourth-oldest current piece (index 3), or the last slot if the array is shorter;
	/// an empty slot gives null.
	/// </summary>
	public virtual Transform getPowerUpTrack(){
		int num = 3;
		if(num>=currentTracks.Length){
			num = currentTracks.Length-1;
		}
		GameObject track = currentTracks[num];
		return (track==null)?null:track.transform;
	}
	
	/// <summary>
	/// Destroys only the pieces still sitting in the pools. Pieces taken out are held in null slots
	/// here, so they are not reached by these loops.
	/// </summary>
	public virtual void destroyTracks(){
		GameObject tempGO;
		for(int a=0;a<tracksALenght;a++){
			tempGO = tracksA[a];
			Destroy(tempGO);
		}
		for(int a=0;a<tracksBLenght;a++){
			tempGO = tracksB[a];
			Destroy(tempGO);
		}
		for(int a=0;a<tracksCLenght;a++){
			tempGO = tracksC[a];
			Destroy(tempGO);
		}
	}

	/// <summary>
	/// Every piece must go back under baseTracks before Awake runs, so that its tag searches find
	/// the pieces again.
	/// </summary>
	public virtual void resetScene(){

		foreach(GameObject a in tracksA)
			if(a) a.transform.parent = baseTracks.transform;

		foreach(GameObject a in tracksB)
			if(a) a.transform.parent = baseTracks.transform;

		foreach(GameObject a in tracksC)
			if(a) a.transform.parent = baseTracks.transform;

		foreach(GameObject a in currentTracks)
			if(a) a.transform.parent = baseTracks.transform;

		emptyPatio.transform.parent = baseTracks.transform;
		emptyCasas01.transform.parent = baseTracks.transform;
		emptyCasas02.transform.parent = baseTracks.transform;
		emptyCiudad.transform.parent = baseTracks.transform;
		emptyParque01.transform.parent = baseTracks.transform;
		specialTrack01.transform.parent = baseTracks.transform;
		specialTrack02.transform.parent = baseTracks.transform;
		specialTrack03.transform.parent = baseTracks.transform;

		emptyCasas01.SetActiveRecursively(false);
		emptyCasas02.SetActiveRecursively(false);
		emptyCiudad.SetActiveRecursively(false);
		emptyParque01.SetActiveRecursively(false);
		specialTrack01.SetActiveRecursively(false);
		specialTrack02.SetActiveRecursively(false);
		specialTrack03.SetActiveRecursively(false);

		// baseTracks is switched off and back on so that all pieces under it are active when Awake
		// searches by tag.
		baseTracks.SetActiveRecursively(false);
		baseTracks.SetActiveRecursively(true);

		Destroy(pointsToGo);

		// Stops any rePosition or setMovable still running, so none of them keeps appending pieces
		// or waypoints after the rebuild.
		StopAllCoroutines();

		emptyPatio = finalEmptyPatio;

		Awake();
	
	}
	
	
	
	
	
}
