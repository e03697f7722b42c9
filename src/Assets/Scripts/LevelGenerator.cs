using UnityEngine;
using System.Collections;
using Boo.Lang;											// Needed for this code
using UnityScript.Lang;									// Helps convert JS Arrays to C#

/// <summary>
/// Builds a chain of pooled track pieces joined end to end, and leaves a numbered trail of empty
/// point objects for the rail camera.
/// </summary>
[System.Serializable]
public class LevelGenerator : UnityEngine.MonoBehaviour	
{
	/// <summary>
	/// Pools of pieces not in use, filled once in Awake from the bs01, bs02 and bs03 tags. Pieces
	/// leave a pool when drawn and return through setMovable.
	/// </summary>
	private UnityScript.Lang.Array tracksA;
	
	private UnityScript.Lang.Array tracksB;
	
	private UnityScript.Lang.Array tracksC;
	
	/// <summary>
	/// Pieces currently placed, oldest first; setMovable always releases index 0.
	/// </summary>
	private UnityScript.Lang.Array currentTracks;
	
	private GameObject actualObject;
	
	private GameObject lastObject;
	
	private GameObject pointsToGo;
	
	private int numPoint;
	
	private CameraRunnerUnl mCamRun;
	
	private GameObject emptySpeed;
	
	private GameObject emptySpeed2;
	
	private int empty1or2;			// to pos the emptySpeed on 1 or 2
	
	
	public virtual  void  Awake ()
	{
		mCamRun = ((CameraRunnerUnl)GameObject.FindWithTag("RailCam").GetComponent(typeof(CameraRunnerUnl)));
		// These lookups must run before baseTracks is deactivated below, because tag lookups only
		// find active objects.
		tracksA = new UnityScript.Lang.Array(GameObject.FindGameObjectsWithTag("bs01"));				//track type 1
		tracksB = new UnityScript.Lang.Array(GameObject.FindGameObjectsWithTag("bs02"));				//track type 2
		tracksC = new UnityScript.Lang.Array(GameObject.FindGameObjectsWithTag("bs03"));				//track type 3
		emptySpeed = GameObject.FindGameObjectWithTag("emptySpeed");					//track EmptySpeed
		emptySpeed2 = GameObject.FindGameObjectWithTag("emptySpeed2");				//track EmptySpeed2
		empty1or2 = 1;
		currentTracks = new UnityScript.Lang.Array();
		pointsToGo = new GameObject("PointsToGo");
		// point001 is the start track's centre, so the first piece placed in the loop starts
		// numbering at 2.
		numPoint = 1;
		actualObject = GameObject.FindGameObjectWithTag("emptyTrack");
		// The chain starts at the world origin; every later piece is aligned from the previous
		// piece's ref2.
		actualObject.transform.position = Vector3.zero;
		actualObject.transform.rotation = Quaternion.identity;
		actualObject.transform.parent = null;
		mCamRun.allocatePoints();				// give more memory to the camera to save more points
		GameObject pObject				= new GameObject("point"+(number_zeros(numPoint,3) as string));
		pObject.transform.position		= actualObject.transform.Find("refcentro").position;
		pObject.transform.parent		= pointsToGo.transform;
		numPoint++;
		GameObject baseTracks = GameObject.FindWithTag("baseTracks");
		baseTracks.SetActiveRecursively(false);			// hide base trakcs so the track can spawn correctly.
		Vector3 tempPos ;					// to hold the references of old references.
		Quaternion tempRot ;
		Transform ref1 ;
		for (int i=0; i<10; i++)		// we call 10 because it looks like this, 10 of the 15 tracks allocated (the other 3 will be bad).
		{
			// Called before this piece adds its points, so it records the number of the eighth
			// piece's first point.
			if (i==7)
				mCamRun.setRePositionPoint(numPoint);		// 8th position will be teleport later by the Logic's script.
			// RAMPS
			lastObject = actualObject;			// we find the new track to spawn, the last object and the following references.
			tempPos = lastObject.transform.Find("ref2").position;
			tempRot = lastObject.transform.Find("ref2").rotation;
			actualObject = getRandomTrackA(1);
			ref1 = actualObject.transform.Find("ref1");
			// ref1 must leave the track first, or the track would be parented to its own child.
			// Moving ref1 then carries the track so that its ref1 lands exactly on the last
			// piece's ref2 with the same rotation. The hierarchy is restored afterwards.
			ref1.parent = null;		// detach tOld references, set the new due to the reset to origin and rotation and reset back to new track pos.
			actualObject.transform.parent = ref1;
			ref1.position = tempPos;
			ref1.rotation = tempRot;
			actualObject.transform.parent = null;
			ref1.parent = actualObject.transform;
			// REF POINTS
			if (!actualObject.name.Contains("UPDO"))
			{
				// Ordinary pieces add refcentro and then ref2, so two points per piece.
				pObject 		= new GameObject("point"+(number_zeros(numPoint,3) as string));
				pObject.transform.position 	= actualObject.transform.Find("refcentro").position;	//creation of the reference points for the camera
				pObject.transform.parent	 = pointsToGo.transform;
				numPoint++;
			}else	// valid for the uphill-dpuwnhill track... this track has 2 ramps!
			{
				// UPDO pieces add three centre points before ref2, so four points per piece.
				pObject					= new GameObject("point"+(number_zeros(numPoint,3) as string));
				pObject.transform.position 		= actualObject.transform.Find("refcentro1").position;
				pObject.transform.parent			= pointsToGo.transform;
				numPoint++;
				pObject					= new GameObject("point"+(number_zeros(numPoint,3) as string));
				pObject.transform.position		= actualObject.transform.Find("refcentro2").position;
				pObject.transform.parent		= pointsToGo.transform;
				numPoint++;
				pObject					= new GameObject("point"+(number_zeros(numPoint,3) as string));
				pObject.transform.position		= actualObject.transform.Find("refcentro3").position;
				pObject.transform.parent		= pointsToGo.transform;
				numPoint++;
			}
			pObject						= new GameObject("point"+(number_zeros(numPoint,3) as string));
			pObject.transform.position		= actualObject.transform.Find("ref2").position;
			pObject.transform.parent		= pointsToGo.transform;
			numPoint++;
			// numPoint is now the next unused number, one past this piece's last point.
			mCamRun.setReMovablePoint(numPoint);

		}				
	}							
	
	/// <summary>
	/// Same placement as the Awake loop, but spread over frames at 0.1 s per piece, so ten pieces
	/// take about one second. numPoint continues from earlier calls.
	/// </summary>
	public virtual IEnumerator rePosition (int trackType)
	{									
		Vector3 tempPos ;
		Quaternion tempRot ;
		Transform ref1 = null;
		GameObject tempPoint = null;
		for (int i=0; i<10; i++)
		{
			// RAMPS
			lastObject = actualObject;			// we find the new track to spawn, the last object and the following references are the new ones.
			tempPos = lastObject.transform.Find("ref2").position;
			tempRot = lastObject.transform.Find("ref2").rotation;
			if (i==7)
				mCamRun.setRePositionPoint(numPoint);	
			actualObject = getRandomTrackA(trackType);
			ref1 = (actualObject.transform.Find("ref1") as Transform);
			ref1.parent = null;			// detach the old references, set the new ones due to the reset to origin and rotation and then reset back to the right pos.
			actualObject.transform.parent =  ref1;
			ref1.position = tempPos;
			ref1.rotation = tempRot;
			actualObject.transform.parent = null;
			ref1.parent = actualObject.transform;
			
			// REF POINTS
			if (!actualObject.name.Contains("UPDO"))
			{
				tempPoint				= new GameObject("point"+(number_zeros(numPoint,3) as string));
				tempPoint.transform.position 	= actualObject.transform.Find("refcentro").position;
				tempPoint.transform.parent	 	= pointsToGo.transform;
				numPoint++;
			}else
			{
				tempPoint				= new GameObject("point"+(number_zeros(numPoint,3) as string));
				tempPoint.transform.position 	=  actualObject.transform.Find("refcentro1").position;
				tempPoint.transform.parent	 	= pointsToGo.transform;
				numPoint++;
				tempPoint					= new GameObject("point"+(number_zeros(numPoint,3) as string));
				tempPoint.transform.position	= actualObject.transform.Find("refcentro2").position;
				tempPoint.transform.parent		= pointsToGo.transform;
				numPoint++;
				tempPoint					= new GameObject("point"+(number_zeros(numPoint,3) as string));
				tempPoint.transform.position		= actualObject.transform.Find("refcentro3").position;
				tempPoint.transform.parent		= pointsToGo.transform;
				numPoint++;
			}
			tempPoint						= new GameObject("point"+(number_zeros(numPoint,3) as string));
			tempPoint.transform.position 		= actualObject.transform.Find("ref2").position;
			tempPoint.transform.parent	 		= pointsToGo.transform;
			numPoint++;
			mCamRun.setReMovablePoint(numPoint);
			yield return new WaitForSeconds (0.1f);
		}
	}
	
	
	public virtual  void  setMovable ()
	{					// we take the first object and return it to its pool.
		GameObject tObject = null;
		// Shift takes the oldest placed piece, so currentTracks must not be empty. A piece whose
		// tag is none of the three is deactivated but not returned to any pool.
		tObject = ((GameObject)currentTracks.Shift());
		if (tObject.CompareTag("bs01"))
		{
			tracksA.Add(tObject);
		}else if (tObject.CompareTag("bs02"))
		{
			tracksB.Add(tObject);
		}else if (tObject.CompareTag("bs03"))
		{
			tracksC.Add(tObject);
		}
		tObject.SetActiveRecursively(false);
	}
	
	/// <summary>
	/// Types 1–2 draw from tracksA, 3–4 from tracksB, anything else from tracksC. The drawn piece
	/// is removed from its pool and appended to currentTracks, so it cannot be placed twice until
	/// setMovable returns it. The chosen pool must not be empty.
	/// </summary>
	public virtual GameObject getRandomTrackA (int trackType)
	{											
		int rand = 0;
		GameObject newTrack = null;
		if (trackType == 1)
		{							
			rand = ((int) Mathf.FloorToInt(UnityEngine.Random.value*tracksA.length));
			newTrack = ((GameObject)tracksA[rand]);
			tracksA.RemoveAt(rand);
		}									
		else if (trackType == 2)
		{							
			rand = ((int)Mathf.FloorToInt(UnityEngine.Random.value*tracksA.length));
			newTrack = ((GameObject)tracksA[rand]);
			tracksA.RemoveAt(rand);
		}									
		else if (trackType == 3)
		{							
			rand = ((int)Mathf.FloorToInt(UnityEngine.Random.value*tracksB.length));
			newTrack = ((GameObject)tracksB[rand]);
			tracksB.RemoveAt(rand);
		}									
		else if (trackType == 4)
		{							
			rand = ((int)Mathf.FloorToInt(UnityEngine.Random.value*tracksB.length));
			newTrack = ((GameObject)tracksB[rand]);
			tracksB.RemoveAt(rand);
		}									
		else if (trackType == 5)
		{							
			rand = ((int)Mathf.FloorToInt(UnityEngine.Random.value*tracksC.length));
			newTrack = ((GameObject)tracksC[rand]);
			tracksC.RemoveAt(rand);
		}									
		else if (trackType == 6)
		{							
			rand = ((int)Mathf.FloorToInt(UnityEngine.Random.value*tracksC.length));
			newTrack = ((GameObject)tracksC[rand]);
			tracksC.RemoveAt(rand);
		}									
		else
		{
			rand = ((int)Mathf.FloorToInt(UnityEngine.Random.value*tracksC.length));
			newTrack = ((GameObject)tracksC[rand]);
			tracksC.RemoveAt(rand);
		}
		currentTracks.Add(newTrack);
		newTrack.SetActiveRecursively(true);
		return newTrack;
	}

	/// <summary>
	/// Left-pads with zeros to at least length characters, e.g. (7, 3) gives "007". Longer values
	/// stay unchanged, so 1234 gives "1234".
	/// </summary>
	public virtual string number_zeros (object number, int length)
	{											//as it looks..
		string temp = ""+number;
		while ( temp.Length < length)
		{
			temp = "0" + temp;
		};
		return temp;
	}
	
	public virtual Transform getPowerUpTrack ()
	{						
		// Uses the fourth placed piece, or the last one if fewer are placed; currentTracks must
		// not be empty.
		int track = 3;							
		if (track >= currentTracks.length)
		{
			track = currentTracks.length-1;
		}
		GameObject currentObject = ((GameObject)currentTracks[track]);
		return currentObject.transform;		// we return the empty targer who's gonna get the power-up
	}
	
	public virtual  void  Main ()
	{
	}
}
