/*
 * Builds a track from pooled pieces placed end to end and lays a trail of numbered waypoint
 * objects along it. Awake collects three tagged pools and places ten pieces, snapping each new
 * piece's ref1 child onto the previous piece's ref2. rePosition repeats that placement one piece
 * per 0.1 seconds, choosing a pool from a type number. Pieces handed out by getRandomTrackA leave
 * their pool and are queued in currentTracks, and setMovable later returns the oldest one to the
 * pool matching its tag. actualObject and numPoint carry the chain end and the waypoint count from
 * one call to the next.
 */
using System;
using System.Collections;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;
using Array = UnityScript.Lang.Array;

[Serializable]
public class ur : MonoBehaviour
{
    /// <summary>
    /// Pool of pieces tagged bs01, used for track types 1 and 2; a piece is removed while in use
    /// and added back by setMovable.
    /// </summary>
    private Array tracksA;

    /// <summary>
    /// Pool of pieces tagged bs02, used for track types 3 and 4.
    /// </summary>
    private Array tracksB;

    /// <summary>
    /// Pool of pieces tagged bs03, used for types 5 and 6 and for any other type value.
    /// </summary>
    private Array tracksC;

    /// <summary>
    /// Pieces handed out by getRandomTrackA, in placement order; setMovable takes from the front
    /// and getPowerUpTrack reads by index.
    /// </summary>
    private Array currentTracks;

    /// <summary>
    /// Most recently placed piece; its ref2 child is where the next piece attaches, so it links
    /// Awake's chain to every later rePosition call.
    /// </summary>
    private GameObject actualObject;

    private GameObject lastObject;

    /// <summary>
    /// Parent of every waypoint object, created once in Awake.
    /// </summary>
    private GameObject pointsToGo;

    /// <summary>
    /// Number used in the next waypoint name; it starts at 1 and only increases, so the names stay
    /// unique and in placement order.
    /// </summary>
    private int numPoint;

    private CameraRunnerUnl mCamRun;

    private GameObject emptySpeed;

    private GameObject emptySpeed2;

    /// <summary>
    /// Chooses the piece for the next eighth slot: 1 picks emptySpeed and switches to 2, 2 picks
    /// emptySpeed2 and switches to 1; the value persists, so successive batches alternate.
    /// </summary>
    private int empty1or2;


    public virtual void Awake()
    {
        mCamRun = (CameraRunnerUnl)GameObject.FindWithTag("RailCam").GetComponent(typeof(CameraRunnerUnl));
        // FindGameObjectsWithTag returns only active objects, so the pools and the other tagged
        // objects are collected here, before baseTracks is deactivated below.
        tracksA = new Array((IEnumerable)GameObject.FindGameObjectsWithTag("bs01"));
        tracksB = new Array((IEnumerable)GameObject.FindGameObjectsWithTag("bs02"));
        tracksC = new Array((IEnumerable)GameObject.FindGameObjectsWithTag("bs03"));
        emptySpeed = GameObject.FindGameObjectWithTag("emptySpeed");
        emptySpeed2 = GameObject.FindGameObjectWithTag("emptySpeed2");
        empty1or2 = 1;
        currentTracks = new Array();
        pointsToGo = new GameObject("PointsToGo");
        numPoint = 1;
        // The starting piece goes to the world origin with no rotation and no parent, so the chain
        // always begins at the same spot.
        actualObject = GameObject.FindGameObjectWithTag("emptyTrack");
        actualObject.transform.position = Vector3.zero;
        actualObject.transform.rotation = Quaternion.identity;
        actualObject.transform.parent = null;
        mCamRun.allocatePoints();
        // The first waypoint, point001, sits at the start piece's refcentro, and numPoint becomes
        // 2.
        GameObject gameObject = new GameObject("point" + this.number_zeros(numPoint, 3));
        gameObject.transform.position = actualObject.transform.Find("refcentro").position;
        gameObject.transform.parent = pointsToGo.transform;
        numPoint++;
        GameObject gameObject3 = GameObject.FindWithTag("baseTracks");
        // Moves baseTracks far off and deactivates it with its children; pieces used later are
        // switched back on one at a time with SetActiveRecursively(true).
        gameObject3.transform.position = new Vector3(-2000f, -2000f, -2000f);
        gameObject3.SetActiveRecursively(false);
        Vector3 position = default(Vector3);
        Quaternion rotation = default(Quaternion);
        // Places ten pieces; index 7, the eighth, is always one of the two emptySpeed objects
        // rather than a pool piece.
        for (int i = 0; i < 10; i++)
        {
            if (i == 7)
            {
                // Passes the number that the eighth piece's first waypoint will take, because it
                // is read before that piece adds any waypoints.
                this.mCamRun.setRePositionPoint(this.numPoint);
            }
            this.lastObject = this.actualObject;
            position = lastObject.transform.Find("ref2").position;
            Quaternion rotation2 = lastObject.transform.Find("ref2").rotation;
            rotation = rotation2;
            if (i != 7)
            {
                actualObject = getRandomTrackA(1);
            }
            else
            {
                if (empty1or2 == 1)
                {
                    actualObject = emptySpeed;
                    empty1or2 = 2;
                }
                else
                {
                    actualObject = emptySpeed2;
                    empty1or2 = 1;
                }
                actualObject.SetActiveRecursively(true);
            }
            // Detaches ref1, makes the piece its child, moves and turns ref1 onto the previous
            // ref2, then restores the hierarchy, so the piece ends with its ref1 on the old ref2
            // and its own offset kept. Unparenting ref1 first keeps the piece from becoming a
            // child of its own descendant.
            Transform transform2 = actualObject.transform.Find("ref1");
            transform2.parent = null;
            actualObject.transform.parent = transform2;
            transform2.position = position;
            transform2.rotation = rotation;
            actualObject.transform.parent = null;
            transform2.parent = actualObject.transform;
            // A piece whose name contains "UPDO" gets three middle waypoints, refcentro1 to
            // refcentro3, instead of one refcentro. Starting from numPoint 2, a plain piece makes
            // point002 and point003, while an UPDO piece makes point002 through point005.
            if (!actualObject.name.Contains("UPDO"))
            {
                gameObject = new GameObject("point" + this.number_zeros(numPoint, 3));
                gameObject.transform.position = actualObject.transform.Find("refcentro").position;
                gameObject.transform.parent = pointsToGo.transform;
                numPoint++;
            }
            else
            {
                gameObject = new GameObject("point" + this.number_zeros(numPoint, 3));
                gameObject.transform.position = actualObject.transform.Find("refcentro1").position;
                gameObject.transform.parent = pointsToGo.transform;
                numPoint++;
                gameObject = new GameObject("point" + this.number_zeros(numPoint, 3));
                gameObject.transform.position = actualObject.transform.Find("refcentro2").position;
                gameObject.transform.parent = pointsToGo.transform;
                numPoint++;
                gameObject = new GameObject("point" + this.number_zeros(numPoint, 3));
                gameObject.transform.position = actualObject.transform.Find("refcentro3").position;
                gameObject.transform.parent = pointsToGo.transform;
                numPoint++;
            }
            gameObject = new GameObject("point" + this.number_zeros(numPoint, 3));
            gameObject.transform.position = actualObject.transform.Find("ref2").position;
            gameObject.transform.parent = pointsToGo.transform;
            numPoint++;
            // After every piece except the eighth, setReMovablePoint receives the next unused
            // waypoint number.
            if (i != 7)
            {
                this.mCamRun.setReMovablePoint(this.numPoint);
            }
        }
    }

    /// <summary>
    /// Coroutine form of Awake's loop that continues the chain from actualObject and takes pieces
    /// from the pool picked by trackType. It must be started with StartCoroutine after Awake has
    /// filled the pools and set actualObject, and it waits 0.1 seconds after each piece.
    /// </summary>
    public virtual IEnumerator rePosition(int trackType)
    {
        Vector3 position = default(Vector3);
        Quaternion rotation = default(Quaternion);
        Transform ref1 = null;
        GameObject tempPoint = null;
        for (int i = 0; i < 10; i++)
        {
            lastObject = actualObject;
            position = lastObject.transform.Find("ref2").position;
            Quaternion rotation2 = lastObject.transform.Find("ref2").rotation;
            rotation = rotation2;
            // Still runs before the new piece adds its waypoints, so the number passed matches the
            // one Awake would pass.
            if (i == 7)
            {
                mCamRun.setRePositionPoint(numPoint);
            }
            if (i != 7)
            {
                actualObject = getRandomTrackA(trackType);
            }
            else
            {
                if (empty1or2 == 1)
                {
                    actualObject = emptySpeed;
                    empty1or2 = 2;
                }
                else
                {
                    actualObject = emptySpeed2;
                    empty1or2 = 1;
                }
                actualObject.SetActiveRecursively(true);
            }
            ref1 = actualObject.transform.Find("ref1");
            ref1.parent = null;
            actualObject.transform.parent = ref1;
            ref1.position = position;
            ref1.rotation = rotation;
            actualObject.transform.parent = null;
            ref1.parent = actualObject.transform;
            if (!actualObject.name.Contains("UPDO"))
            {
                tempPoint = new GameObject("point" + this.number_zeros(numPoint, 3));
                tempPoint.transform.position = actualObject.transform.Find("refcentro").position;
                tempPoint.transform.parent = this.pointsToGo.transform;
                numPoint++;
            }
            else
            {
                tempPoint = new GameObject("point" + this.number_zeros(numPoint, 3));
                tempPoint.transform.position = actualObject.transform.Find("refcentro1").position;
                tempPoint.transform.parent = this.pointsToGo.transform;
                numPoint++;
                tempPoint = new GameObject("point" + this.number_zeros(numPoint, 3));
                tempPoint.transform.position = actualObject.transform.Find("refcentro2").position;
                tempPoint.transform.parent = this.pointsToGo.transform;
                numPoint++;
                tempPoint = new GameObject("point" + this.number_zeros(numPoint, 3));
                tempPoint.transform.position = actualObject.transform.Find("refcentro3").position;
                tempPoint.transform.parent = this.pointsToGo.transform;
                numPoint++;
            }
            tempPoint = new GameObject("point" + this.number_zeros(numPoint, 3));
            tempPoint.transform.position = actualObject.transform.Find("ref2").position;
            tempPoint.transform.parent = this.pointsToGo.transform;
            numPoint++;
            if (i != 7)
            {
                mCamRun.setReMovablePoint(numPoint);
            }
            yield return new WaitForSeconds(0.1f);
        }
    }

    /// <summary>
    /// After one second, returns the oldest queued piece to the pool matching its tag and
    /// deactivates it. Each call releases exactly one piece, so currentTracks must hold at least
    /// one when the wait ends. A piece with none of the three tags is deactivated but joins no
    /// pool.
    /// </summary>
    public virtual IEnumerator setMovable()
    {
        GameObject tempGO = null;
        yield return new WaitForSeconds(1f);
        // Shift removes from the front, so pieces are released in the order they were handed out;
        // emptySpeed pieces never enter this queue.
        object obj = currentTracks.Shift();
        if (!(obj is GameObject))
        {
            // Entries of the UnityScript Array are untyped, so an entry that is not already a
            // GameObject is converted before the cast.
            obj = RuntimeServices.Coerce(obj, typeof(GameObject));
        }
        tempGO = (GameObject)obj;
        if (tempGO.CompareTag("bs01"))
        {
            tracksA.Add(tempGO);
        }
        else
        {
            if (tempGO.CompareTag("bs02"))
            {
                tracksB.Add(tempGO);
            }
            else
            {
                if (tempGO.CompareTag("bs03"))
                {
                    tracksC.Add(tempGO);
                }
            }
        }
        tempGO.SetActiveRecursively(false);
    }

    /// <summary>
    /// Maps trackType 1 and 2 to tracksA, 3 and 4 to tracksB, and any other value to tracksC. It
    /// picks a random index, removes that piece so it cannot be chosen again until setMovable
    /// returns it, queues it and activates it. The chosen pool must not be empty.
    /// </summary>
    public virtual GameObject getRandomTrackA(int trackType)
    {
        int index = 0;
        GameObject gameObject = null;
        if (trackType == 1)
        {
            // With 5 pieces and Random.value 0.62, the product 3.1 floors to index 3.
            index = Mathf.FloorToInt(UnityEngine.Random.value * tracksA.length);
            object obj = tracksA[index];
            if (!(obj is GameObject))
            {
                obj = RuntimeServices.Coerce(obj, typeof(GameObject));
            }
            gameObject = (GameObject)obj;
            tracksA.RemoveAt(index);
        }
        else
        {
            if (trackType == 2)
            {
                index = Mathf.FloorToInt(UnityEngine.Random.value * tracksA.length);
                object obj2 = tracksA[index];
                if (!(obj2 is GameObject))
                {
                    obj2 = RuntimeServices.Coerce(obj2, typeof(GameObject));
                }
                gameObject = (GameObject)obj2;
                tracksA.RemoveAt(index);
            }
            else
            {
                if (trackType == 3)
                {
                    index = Mathf.FloorToInt(UnityEngine.Random.value * tracksB.length);
                    object obj3 = tracksB[index];
                    if (!(obj3 is GameObject))
                    {
                        obj3 = RuntimeServices.Coerce(obj3, typeof(GameObject));
                    }
                    gameObject = (GameObject)obj3;
                    tracksB.RemoveAt(index);
                }
                else
                {
                    if (trackType == 4)
                    {
                        index = Mathf.FloorToInt(UnityEngine.Random.value * tracksB.length);
                        object obj4 = tracksB[index];
                        if (!(obj4 is GameObject))
                        {
                            obj4 = RuntimeServices.Coerce(obj4, typeof(GameObject));
                        }
                        gameObject = (GameObject)obj4;
                        tracksB.RemoveAt(index);
                    }
                    else
                    {
                        if (trackType == 5)
                        {
                            index = Mathf.FloorToInt(UnityEngine.Random.value * tracksC.length);
                            object obj5 = tracksC[index];
                            if (!(obj5 is GameObject))
                            {
                                obj5 = RuntimeServices.Coerce(obj5, typeof(GameObject));
                            }
                            gameObject = (GameObject)obj5;
                            tracksC.RemoveAt(index);
                        }
                        else
                        {
                            if (trackType == 6)
                            {
                                index = Mathf.FloorToInt(UnityEngine.Random.value * tracksC.length);
                                object obj6 = tracksC[index];
                                if (!(obj6 is GameObject))
                                {
                                    obj6 = RuntimeServices.Coerce(obj6, typeof(GameObject));
                                }
                                gameObject = (GameObject)obj6;
                                tracksC.RemoveAt(index);
                            }
                            else
                            {
                                index = Mathf.FloorToInt(UnityEngine.Random.value * tracksC.length);
                                object obj7 = tracksC[index];
                                if (!(obj7 is GameObject))
                                {
                                    obj7 = RuntimeServices.Coerce(obj7, typeof(GameObject));
                                }
                                gameObject = (GameObject)obj7;
                                tracksC.RemoveAt(index);
                            }
                        }
                    }
                }
            }
        }
        currentTracks.Add(gameObject);
        gameObject.SetActiveRecursively(true);
        return gameObject;
    }

    /// <summary>
    /// Left-pads the text of number with zeros up to length; a longer text is left as is, so (7, 3)
    /// gives "007" and (1234, 3) gives "1234".
    /// </summary>
    public virtual string number_zeros(object number, int length)
    {
        // Concatenating with the empty string turns any object into its text; a null number
        // becomes "" and pads to "000".
        string text = String.Empty + number;
        while (text.Length < length)
        {
            text = "0" + text;
        }
        return text;
    }

    /// <summary>
    /// Returns the transform of the fourth queued piece, or of the last one when fewer than four
    /// are queued; with two queued it reads index 1. The queue must not be empty.
    /// </summary>
    public virtual Transform getPowerUpTrack()
    {
        int num = 3;
        if (num >= currentTracks.length)
        {
            num = currentTracks.length - 1;
        }
        object obj = currentTracks[num];
        if (!(obj is GameObject))
        {
            obj = RuntimeServices.Coerce(obj, typeof(GameObject));
        }
        GameObject gameObject = (GameObject)obj;
        return gameObject.transform;
    }
}
