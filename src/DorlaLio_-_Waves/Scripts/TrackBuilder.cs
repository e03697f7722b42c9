/*
 * Builds a track by chaining pieces end to end: each new piece is placed so its "ref1" marker sits
 * on the previous piece's "ref2" marker. Pieces come from three tagged pools, and every
 * tenth-cycle slot at index 7 uses one of two speed pieces in turn. Each placed piece adds
 * numbered waypoints under one "PointsToGo" object and reports point numbers to the rail camera
 * component. Awake lays out the first ten pieces at once, and rePosition extends the track by ten
 * more, one per frame. Pieces taken from a pool are queued in currentTracks, and setMovable later
 * returns the oldest one to its pool.
 */
using Boo.Lang.Runtime;
using System;
using System.Collections;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class TrackBuilder : MonoBehaviour
{
	/// <summary>
	/// Pool of "bs01" pieces; a null slot marks a piece that is currently in use, and returned
	/// pieces fill the first null slot.
	/// </summary>
	private GameObject[] tracksA;

	private int tracksALenght;

	private GameObject[] tracksB;

	private int tracksBLenght;

	private GameObject[] tracksC;

	private int tracksCLenght;

	/// <summary>
	/// Queue of placed pool pieces, oldest at index 0; filled by addTrackCurrent and drained by
	/// shiftCurrent.
	/// </summary>
	private GameObject[] currentTracks;

	private int currentTracksLenght;

	/// <summary>
	/// Most recently placed piece; its "ref2" marker is where the next piece attaches.
	/// </summary>
	private GameObject actualObject;

	private GameObject lastObject;

	/// <summary>
	/// Parent object that holds every waypoint created here.
	/// </summary>
	private GameObject pointsToGo;

	/// <summary>
	/// Number given to the next waypoint; it only grows, so names stay unique across Awake and
	/// rePosition.
	/// </summary>
	private int numPoint;

	private CameraRunnerUnl mCamRun;

	private GameObject emptySpeed;

	private GameObject emptySpeed2;

	/// <summary>
	/// Chooses the speed piece for the next index-7 slot: 1 uses emptySpeed, 2 uses emptySpeed2,
	/// and it flips after each use.
	/// </summary>
	private int empty1or2;

	public virtual void Awake()
	{
		this.mCamRun = (CameraRunnerUnl)GameObject.FindWithTag("RailCam").GetComponent(typeof(CameraRunnerUnl));
		this.tracksA = GameObject.FindGameObjectsWithTag("bs01");
		this.tracksALenght = this.tracksA.Length;
		this.tracksB = GameObject.FindGameObjectsWithTag("bs02");
		this.tracksBLenght = this.tracksB.Length;
		this.tracksC = GameObject.FindGameObjectsWithTag("bs03");
		this.tracksCLenght = this.tracksC.Length;
		this.emptySpeed = GameObject.FindGameObjectWithTag("emptySpeed");
		this.emptySpeed2 = GameObject.FindGameObjectWithTag("emptySpeed2");
		this.empty1or2 = 1;
		this.currentTracks = new GameObject[20];
		this.currentTracksLenght = 20;
		int num = 0;
		while (num < this.currentTracksLenght)
		{
			this.currentTracks[num] = null;
			num++;
		}
		// The waypoint parent and the first point must exist before the chaining loop, because the
		// loop numbers its points after point001.
		this.pointsToGo = new GameObject("PointsToGo");
		this.numPoint = 1;
		this.actualObject = GameObject.FindGameObjectWithTag("emptyTrack");
		this.actualObject.transform.position = Vector3.zero;
		this.actualObject.transform.rotation = Quaternion.identity;
		this.actualObject.transform.parent = null;
		// allocatePoints runs before any point is reported through setRePositionPoint or
		// setReMovablePoint.
		this.mCamRun.allocatePoints();
		GameObject pointsToGo = new GameObject(RuntimeServices.op_Addition("point", this.number_zeros(this.numPoint, 3)));
		pointsToGo.transform.position = this.actualObject.transform.Find("refcentro").position;
		pointsToGo.transform.parent = this.pointsToGo.transform;
		this.numPoint++;
		GameObject gameObject = GameObject.FindWithTag("baseTracks");
		// Every tagged piece is hidden here; getRandomTrackA and the speed-piece branch reactivate
		// only the pieces they place.
		gameObject.SetActiveRecursively(false);
		Vector3 vector = new Vector3(0f, 0f, 0f);
		Quaternion quaternion = new Quaternion(0f, 0f, 0f, 0f);
		Transform transform = null;
		int num2 = 0;
		while (num2 < 10)
		{
			if (num2 == 7)
			{
				// Reports the number of the first point that the speed piece will add, since
				// numPoint has not yet been advanced for that piece.
				this.mCamRun.setRePositionPoint(this.numPoint);
			}
			this.lastObject = this.actualObject;
			vector = this.lastObject.transform.Find("ref2").position;
			quaternion = this.lastObject.transform.Find("ref2").rotation;
			if (num2 != 7)
			{
				this.actualObject = this.getRandomTrackA(1);
			}
			else
			{
				if (this.empty1or2 == 1)
				{
					this.actualObject = this.emptySpeed;
					this.empty1or2 = 2;
				}
				else
				{
					this.actualObject = this.emptySpeed2;
					this.empty1or2 = 1;
				}
				this.actualObject.SetActiveRecursively(true);
			}
			// Alignment trick: ref1 is detached, the piece is parented to it, and ref1 is moved
			// onto the previous ref2 so the piece follows. The piece is then unparented and ref1
			// is put back as its child. Without the reparenting, moving ref1 would leave the piece
			// behind.
			transform = this.actualObject.transform.Find("ref1");
			transform.parent = null;
			this.actualObject.transform.parent = transform;
			transform.position = vector;
			transform.rotation = quaternion;
			this.actualObject.transform.parent = null;
			transform.parent = this.actualObject.transform;
			// Pieces whose name contains "UPDO" get three interior points, at refcentro1 to
			// refcentro3, instead of the single refcentro point. For example, starting at point 5,
			// an UPDO piece adds 005, 006 and 007 plus 008 at its end.
			if (!this.actualObject.name.Contains("UPDO"))
			{
				pointsToGo = new GameObject(RuntimeServices.op_Addition("point", this.number_zeros(this.numPoint, 3)));
				pointsToGo.transform.position = this.actualObject.transform.Find("refcentro").position;
				pointsToGo.transform.parent = this.pointsToGo.transform;
				this.numPoint++;
			}
			else
			{
				pointsToGo = new GameObject(RuntimeServices.op_Addition("point", this.number_zeros(this.numPoint, 3)));
				pointsToGo.transform.position = this.actualObject.transform.Find("refcentro1").position;
				pointsToGo.transform.parent = this.pointsToGo.transform;
				this.numPoint++;
				pointsToGo = new GameObject(RuntimeServices.op_Addition("point", this.number_zeros(this.numPoint, 3)));
				pointsToGo.transform.position = this.actualObject.transform.Find("refcentro2").position;
				pointsToGo.transform.parent = this.pointsToGo.transform;
				this.numPoint++;
				pointsToGo = new GameObject(RuntimeServices.op_Addition("point", this.number_zeros(this.numPoint, 3)));
				pointsToGo.transform.position = this.actualObject.transform.Find("refcentro3").position;
				pointsToGo.transform.parent = this.pointsToGo.transform;
				this.numPoint++;
			}
			pointsToGo = new GameObject(RuntimeServices.op_Addition("point", this.number_zeros(this.numPoint, 3)));
			pointsToGo.transform.position = this.actualObject.transform.Find("ref2").position;
			pointsToGo.transform.parent = this.pointsToGo.transform;
			this.numPoint++;
			if (num2 != 7)
			{
				// Receives numPoint after this piece's points, which is the number the next point
				// will take.
				this.mCamRun.setReMovablePoint(this.numPoint);
			}
			num2++;
		}
	}

	/// <summary>
	/// Same placement and waypoint logic as Awake, but trackType picks the pool and the method
	/// yields one frame after each of its ten pieces. It must run as a coroutine, and it continues
	/// from actualObject and numPoint as left by earlier calls.
	/// </summary>
	public virtual IEnumerator rePosition(int trackType)
	{
		Vector3 pos = default(Vector3);
		Quaternion rot = default(Quaternion);
		Transform ref1 = null;
		GameObject empty = null;
		int num = 0;
		while (num < 10)
		{
			this.lastObject = this.actualObject;
			pos = this.lastObject.transform.Find("ref2").position;
			rot = this.lastObject.transform.Find("ref2").rotation;
			if (num == 7)
			{
				this.mCamRun.setRePositionPoint(this.numPoint);
			}
			if (num != 7)
			{
				this.actualObject = this.getRandomTrackA(trackType);
			}
			else
			{
				if (this.empty1or2 == 1)
				{
					this.actualObject = this.emptySpeed;
					this.empty1or2 = 2;
				}
				else
				{
					this.actualObject = this.emptySpeed2;
					this.empty1or2 = 1;
				}
				this.actualObject.SetActiveRecursively(true);
			}
			ref1 = this.actualObject.transform.Find("ref1");
			ref1.parent = null;
			this.actualObject.transform.parent = ref1;
			ref1.position = pos;
			ref1.rotation = rot;
			this.actualObject.transform.parent = null;
			ref1.parent = this.actualObject.transform;
			if (!this.actualObject.name.Contains("UPDO"))
			{
				empty = new GameObject(RuntimeServices.op_Addition("point", this.number_zeros(this.numPoint, 3)));
				empty.transform.position = this.actualObject.transform.Find("refcentro").position;
				empty.transform.parent = this.pointsToGo.transform;
				this.numPoint++;
			}
			else
			{
				empty = new GameObject(RuntimeServices.op_Addition("point", this.number_zeros(this.numPoint, 3)));
				empty.transform.position = this.actualObject.transform.Find("refcentro1").position;
				empty.transform.parent = this.pointsToGo.transform;
				this.numPoint++;
				empty = new GameObject(RuntimeServices.op_Addition("point", this.number_zeros(this.numPoint, 3)));
				empty.transform.position = this.actualObject.transform.Find("refcentro2").position;
				empty.transform.parent = this.pointsToGo.transform;
				this.numPoint++;
				empty = new GameObject(RuntimeServices.op_Addition("point", this.number_zeros(this.numPoint, 3)));
				empty.transform.position = this.actualObject.transform.Find("refcentro3").position;
				empty.transform.parent = this.pointsToGo.transform;
				this.numPoint++;
			}
			empty = new GameObject(RuntimeServices.op_Addition("point", this.number_zeros(this.numPoint, 3)));
			empty.transform.position = this.actualObject.transform.Find("ref2").position;
			empty.transform.parent = this.pointsToGo.transform;
			this.numPoint++;
			if (num != 7)
			{
				this.mCamRun.setReMovablePoint(this.numPoint);
			}
			yield return null;
			num++;
		}
	}

	/// <summary>
	/// After one second, takes the oldest queued piece and returns it to the pool matching its tag.
	/// The piece is then hidden so a later draw can reuse it.
	/// </summary>
	public virtual IEnumerator setMovable()
	{
		GameObject empty = null;
		yield return new WaitForSeconds(1f);
		empty = this.shiftCurrent();
		if (empty.CompareTag("bs01"))
		{
			this.addTrackA(empty);
		}
		else if (empty.CompareTag("bs02"))
		{
			this.addTrackB(empty);
		}
		else if (empty.CompareTag("bs03"))
		{
			this.addTrackC(empty);
		}
		empty.SetActiveRecursively(false);
	}

	/// <summary>
	/// Picks a random available piece by redrawing random indices until a non-null slot is found.
	/// It then empties that slot, queues the piece, and activates it. Types 1 and 2 draw from pool
	/// A, 3 and 4 from pool B, and every other value from pool C. The chosen pool needs at least
	/// one available piece, or the redraw loop never ends.
	/// </summary>
	public virtual GameObject getRandomTrackA(int trackType)
	{
		int num = 0;
		GameObject result = null;
		if (trackType == 1)
		{
			num = Mathf.FloorToInt(UnityEngine.Random.value * (float)this.tracksALenght);
			while (this.tracksA[num] == null)
			{
				num = Mathf.FloorToInt(UnityEngine.Random.value * (float)this.tracksALenght);
			}
			result = this.tracksA[num];
			this.tracksA[num] = null;
		}
		else if (trackType == 2)
		{
			num = Mathf.FloorToInt(UnityEngine.Random.value * (float)this.tracksALenght);
			while (this.tracksA[num] == null)
			{
				num = Mathf.FloorToInt(UnityEngine.Random.value * (float)this.tracksALenght);
			}
			result = this.tracksA[num];
			this.tracksA[num] = null;
		}
		else if (trackType == 3)
		{
			num = Mathf.FloorToInt(UnityEngine.Random.value * (float)this.tracksBLenght);
			while (this.tracksB[num] == null)
			{
				num = Mathf.FloorToInt(UnityEngine.Random.value * (float)this.tracksBLenght);
			}
			result = this.tracksB[num];
			this.tracksB[num] = null;
		}
		else if (trackType == 4)
		{
			num = Mathf.FloorToInt(UnityEngine.Random.value * (float)this.tracksBLenght);
			while (this.tracksB[num] == null)
			{
				num = Mathf.FloorToInt(UnityEngine.Random.value * (float)this.tracksBLenght);
			}
			result = this.tracksB[num];
			this.tracksB[num] = null;
		}
		else if (trackType == 5)
		{
			num = Mathf.FloorToInt(UnityEngine.Random.value * (float)this.tracksCLenght);
			while (this.tracksC[num] == null)
			{
				num = Mathf.FloorToInt(UnityEngine.Random.value * (float)this.tracksCLenght);
			}
			result = this.tracksC[num];
			this.tracksC[num] = null;
		}
		else if (trackType == 6)
		{
			num = Mathf.FloorToInt(UnityEngine.Random.value * (float)this.tracksCLenght);
			while (this.tracksC[num] == null)
			{
				num = Mathf.FloorToInt(UnityEngine.Random.value * (float)this.tracksCLenght);
			}
			result = this.tracksC[num];
			this.tracksC[num] = null;
		}
		else
		{
			num = Mathf.FloorToInt(UnityEngine.Random.value * (float)this.tracksCLenght);
			while (this.tracksC[num] == null)
			{
				num = Mathf.FloorToInt(UnityEngine.Random.value * (float)this.tracksCLenght);
			}
			result = this.tracksC[num];
			this.tracksC[num] = null;
		}
		this.addTrackCurrent(result);
		result.SetActiveRecursively(true);
		return result;
	}

	/// <summary>
	/// Puts the piece into the first empty slot; if every slot is filled, the piece is not stored.
	/// </summary>
	public virtual void addTrackA(GameObject mGameObject)
	{
		int num = 0;
		while (num < this.tracksALenght)
		{
			if (this.tracksA[num] == null)
			{
				this.tracksA[num] = mGameObject;
				break;
			}
			num++;
		}
	}

	public virtual void addTrackB(GameObject mGameObject)
	{
		int num = 0;
		while (num < this.tracksBLenght)
		{
			if (this.tracksB[num] == null)
			{
				this.tracksB[num] = mGameObject;
				break;
			}
			num++;
		}
	}

	public virtual void addTrackC(GameObject mGameObject)
	{
		int num = 0;
		while (num < this.tracksCLenght)
		{
			if (this.tracksC[num] == null)
			{
				this.tracksC[num] = mGameObject;
				break;
			}
			num++;
		}
	}

	/// <summary>
	/// Appends to the first free queue slot; past 20 queued pieces, the new piece is not recorded.
	/// </summary>
	public virtual void addTrackCurrent(GameObject mGameObject)
	{
		int num = 0;
		while (num < this.currentTracksLenght)
		{
			if (this.currentTracks[num] == null)
			{
				this.currentTracks[num] = mGameObject;
				break;
			}
			num++;
		}
	}

	/// <summary>
	/// Returns the head of the queue and shifts each later entry down by one.
	/// </summary>
	public virtual GameObject shiftCurrent()
	{
		GameObject result = this.currentTracks[0];
		int num = 0;
		while (num < this.currentTracksLenght - 1)
		{
			this.currentTracks[num] = this.currentTracks[num + 1];
			num++;
		}
		return result;
	}

	/// <summary>
	/// Left-pads the text form of number with "0" to at least length characters; (7, 3) gives
	/// "007", and 1234 stays "1234".
	/// </summary>
	public virtual string number_zeros(object number, int length)
	{
		string text = RuntimeServices.op_Addition(string.Empty, number);
		while (Extensions.get_length(text) < length)
		{
			text = RuntimeServices.op_Addition("0", text);
		}
		return text;
	}

	/// <summary>
	/// Returns the fourth-oldest queued piece, index 3, clamped to the last index when the queue is
	/// shorter. With the 20 slots made in Awake, the index is always 3.
	/// </summary>
	public virtual Transform getPowerUpTrack()
	{
		int powerUpTrackN = 3;
		if (powerUpTrackN >= Extensions.get_length(this.currentTracks))
		{
			powerUpTrackN = Extensions.get_length(this.currentTracks) - 1;
		}
		GameObject gameObject = this.currentTracks[powerUpTrackN];
		return gameObject.transform;
	}

	public virtual void Main()
	{
	}
}
