// Stand-in for the Unity engine (not Unity itself): the live scene, the player loop, coroutines, destruction and level loading.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	internal static class Scene
	{
		static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly List<KeyValuePair<Object, float>> toDestroy = new List<KeyValuePair<Object, float>>();
		static readonly List<Renderer> seen = new List<Renderer>();
		internal static object levelToLoad;
		internal static AsyncOperation levelOperation;
		static bool levelLoaded;
		static int frame;
		static float fixedTime;

		internal static void Clear()
		{
			foreach (GameObject go in objects.ToArray())
				if (!go.destroyed && go.transform.parent == null) DestroyNow(go);
			objects.Clear();
			coroutines.Clear();
			toDestroy.Clear();
			seen.Clear();
			levelToLoad = null;
			levelOperation = null;
			levelLoaded = false;
			frame = 0;
			fixedTime = 0;
			Physics.Clear();
		}

		internal static void Register(GameObject go) { objects.Add(go); }

		internal static List<GameObject> Objects()
		{
			List<GameObject> live = new List<GameObject>();
			foreach (GameObject go in objects) if (!go.destroyed && !go.isAsset) live.Add(go);
			return live;
		}

		static List<T> Live<T>() where T : Component
		{
			List<T> found = new List<T>();
			foreach (GameObject go in objects)
			{
				if (go.destroyed || go.isAsset || !go.activeInHierarchy) continue;
				foreach (Component c in go.components.ToArray())
					if (c is T && !c.destroyed) found.Add((T)c);
			}
			return found;
		}

		internal static void ComponentAdded(Component c)
		{
			if (c is Behaviour) Refresh((Behaviour)c);
		}

		// Brings each script of the object and of its children to the state its activity asks for.
		internal static void Refresh(GameObject go)
		{
			foreach (Component c in go.components.ToArray())
				if (c is Behaviour) Refresh((Behaviour)c);
			foreach (Transform child in go.transform.children.ToArray()) Refresh(child.gameObject);
		}

		internal static void Refresh(Behaviour b)
		{
			MonoBehaviour mb = b as MonoBehaviour;
			if (mb == null || mb.destroyed) return;
			GameObject go = mb.gameObject;
			bool live = !go.isAsset && go.activeInHierarchy;
			if (live && !mb.awoken)
			{
				mb.awoken = true;
				Messages.Send(mb, "Awake");
				Messages.Send(mb, "Main");
			}
			bool enable = live && mb.enabled && !mb.destroyed;
			if (enable && !mb.enabledCalled)
			{
				mb.enabledCalled = true;
				Messages.Send(mb, "OnEnable");
			}
			else if (!enable && mb.enabledCalled)
			{
				mb.enabledCalled = false;
				Messages.Send(mb, "OnDisable");
			}
			if (!go.activeInHierarchy) StopCoroutines(mb, null);
		}

		// ---- the player loop ----

		internal static void Frame(float dt)
		{
			frame++;
			Time.Advance(dt);
			// The level asked for is in now, its objects placed and awake: they hear of it before their Start.
			if (levelLoaded)
			{
				levelLoaded = false;
				foreach (MonoBehaviour mb in Live<MonoBehaviour>()) Messages.Send(mb, "OnLevelWasLoaded", Application.loadedLevel);
			}
			RunStarts();

			fixedTime += Time.deltaTime;
			while (Time.fixedDeltaTime > 0 && fixedTime >= Time.fixedDeltaTime)
			{
				fixedTime -= Time.fixedDeltaTime;
				foreach (MonoBehaviour mb in Running()) Messages.Send(mb, "FixedUpdate");
				// Coroutines waiting on WaitForFixedUpdate resume here, before the physics step
				// and its trigger and collision messages, whereas Unity resumes them after those.
				Resume(typeof(WaitForFixedUpdate));
				Physics.Step(Time.fixedDeltaTime);
			}

			foreach (MonoBehaviour mb in Running()) Messages.Send(mb, "Update");
			Resume(null);
			foreach (MonoBehaviour mb in Running()) Messages.Send(mb, "LateUpdate");
			See();

			// Animations advance here after LateUpdate, whereas Unity evaluates them before
			// LateUpdate, so a LateUpdate in this stub sees the pose from the previous frame's
			// advance.
			foreach (Animation a in Live<Animation>()) a.Advance(Time.deltaTime);
			foreach (AudioSource a in Live<AudioSource>()) a.Advance(dt);
			Resume(typeof(WaitForEndOfFrame));
			EndFrame();
		}

		static void RunStarts()
		{
			bool any = true;
			while (any)
			{
				any = false;
				foreach (MonoBehaviour mb in Live<MonoBehaviour>())
				{
					if (mb.started || !mb.enabled || mb.destroyed || !mb.gameObject.activeInHierarchy) continue;
					mb.started = true;
					any = true;
					Messages.Send(mb, "Start");
				}
			}
		}

		// What the cameras see, in place of rendering: a renderer's scripts hear when it comes into the view of a camera
		// (its position inside the viewport and clip range of an enabled camera whose mask holds its layer) or leaves it.
		static void See()
		{
			List<Camera> cameras = Live<Camera>();
			List<Renderer> now = Live<Renderer>();
			now.RemoveAll(r => !r.enabled || !cameras.Exists(c => c.enabled && (c.cullingMask & (1 << r.gameObject.layer)) != 0 && c.Sees(r.transform.position)));
			foreach (Renderer r in seen.ToArray())
				if (!now.Contains(r))
				{
					seen.Remove(r);
					if (Object.Alive(r) && r.gameObject.activeInHierarchy) Tell(r.gameObject, "OnBecameInvisible");
				}
			foreach (Renderer r in now)
				if (!seen.Contains(r))
				{
					seen.Add(r);
					Tell(r.gameObject, "OnBecameVisible");
				}
		}

		static void Tell(GameObject go, string message)
		{
			foreach (Component c in go.components.ToArray()) if (c is MonoBehaviour) Messages.Send(c, message);
		}

		static List<MonoBehaviour> Running()
		{
			List<MonoBehaviour> list = Live<MonoBehaviour>();
			list.RemoveAll(mb => !mb.started || !mb.enabled);
			return list;
		}

		static void EndFrame()
		{
			foreach (KeyValuePair<Object, float> d in toDestroy.ToArray())
				if (d.Value <= Time.time)
				{
					toDestroy.Remove(d);
					DestroyNow(d.Key);
				}
			if (levelToLoad != null)
			{
				object level = levelToLoad;
				levelToLoad = null;
				foreach (GameObject go in Objects())
					if (go.transform.parent == null && !go.keepOnLoad) DestroyNow(go);
				Application.SetLoadedLevel(level);
				Time.LevelLoaded();
				if (levelOperation != null) levelOperation.done = true;
				levelOperation = null;
				levelLoaded = true;
			}
			Input.EndFrame();
		}

		// ---- coroutines ----

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
		{
			if (!owner.gameObject.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
				return null;
			}
			Coroutine co = new Coroutine(owner, routine, methodName);
			coroutines.Add(co);
			Step(co);
			return co;
		}

		internal static void StopCoroutines(MonoBehaviour owner, string methodName)
		{
			foreach (Coroutine co in coroutines.ToArray())
				if (co.owner == (object)owner && (methodName == null || co.methodName == methodName))
				{
					co.finished = true;
					coroutines.Remove(co);
				}
		}

		static void Step(Coroutine co)
		{
			co.waitingOn = null;
			while (!co.finished)
			{
				if (co.stack.Count == 0) { Finish(co); return; }
				IEnumerator top = co.stack.Peek();
				bool more;
				try { more = top.MoveNext(); }
				catch (Exception e)
				{
					Debug.LogException(e, co.owner);
					Finish(co);
					return;
				}
				if (co.finished) return;
				if (!more) { co.stack.Pop(); continue; }
				object y = top.Current;
				if (y is IEnumerator) { co.stack.Push((IEnumerator)y); continue; }
				co.waitingOn = y;
				co.resumeAt = y is WaitForSeconds ? Time.time + ((WaitForSeconds)y).seconds : 0f;
				co.steppedFrame = frame;
				return;
			}
		}

		static void Finish(Coroutine co)
		{
			co.finished = true;
			coroutines.Remove(co);
		}

		// Resumes the coroutines whose wait of this kind is over (null: the waits checked after Update).
		static void Resume(Type kind)
		{
			foreach (Coroutine co in coroutines.ToArray())
			{
				if (co.finished || co.owner.destroyed || !co.owner.gameObject.activeInHierarchy) continue;
				object w = co.waitingOn;
				bool ready;
				if (kind != null) ready = w != null && w.GetType() == kind;
				else if (w is WaitForEndOfFrame || w is WaitForFixedUpdate) ready = false;
				else if (co.steppedFrame == frame) ready = false;
				else if (w is WaitForSeconds) ready = Time.time >= co.resumeAt;
				else if (w is Coroutine) ready = ((Coroutine)w).finished;
				else if (w is AsyncOperation) ready = ((AsyncOperation)w).isDone;
				else if (w is WWW) ready = ((WWW)w).isDone;
				else ready = true;
				if (ready) Step(co);
			}
		}

		// ---- destroying ----

		internal static void Destroy(Object obj, float delay)
		{
			if (!Object.Alive(obj)) return;
			toDestroy.Add(new KeyValuePair<Object, float>(obj, Time.time + delay));
		}

		internal static void DestroyNow(Object obj)
		{
			if (!Object.Alive(obj)) return;
			GameObject go = obj as GameObject;
			if (go != null)
			{
				foreach (Transform child in go.transform.children.ToArray()) DestroyNow(child.gameObject);
				foreach (Component c in go.components.ToArray()) DestroyComponent(c);
				go.destroyed = true;
				Transform parent = go.transform.parent;
				if (parent != null) parent.children.Remove(go.transform);
				objects.Remove(go);
				return;
			}
			Component comp = obj as Component;
			if (comp != null)
			{
				if (comp is Transform) { DestroyNow(comp.gameObject); return; }
				DestroyComponent(comp);
				comp.gameObject.components.Remove(comp);
				return;
			}
			obj.destroyed = true;
		}

		static void DestroyComponent(Component c)
		{
			MonoBehaviour mb = c as MonoBehaviour;
			if (mb != null)
			{
				if (mb.enabledCalled) { mb.enabledCalled = false; Messages.Send(mb, "OnDisable"); }
				if (mb.awoken) Messages.Send(mb, "OnDestroy");
				StopCoroutines(mb, null);
			}
			c.destroyed = true;
		}

		// ---- Instantiate ----

		internal static Object Clone(Object original, Vector3? position, Quaternion? rotation)
		{
			GameObject source = original as GameObject ?? (original is Component ? ((Component)original).gameObject : null);
			if (source == null)
			{
				Object copy = original.ShallowCopy();
				copy.name = original.name + "(Clone)";
				return copy;
			}
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			List<GameObject> made = new List<GameObject>();
			GameObject root = CopyTree(source, map, made);
			root.name = source.name + "(Clone)";
			root.transform.localPosition = position ?? source.transform.position;
			root.transform.localRotation = rotation ?? source.transform.rotation;
			root.transform.localScale = source.transform.lossyScale;
			foreach (GameObject go in made)
				foreach (Component c in go.components)
					if (!(c is Transform)) Remap(c, map);
			objects.AddRange(made);
			Refresh(root);
			return map[original];
		}

		static GameObject CopyTree(GameObject src, Dictionary<Object, Object> map, List<GameObject> made)
		{
			GameObject go = new GameObject(src.name, false);
			go.tag = src.tag;
			go.layer = src.layer;
			go.activeSelfValue = src.activeSelfValue;
			go.transform.localPosition = src.transform.localPosition;
			go.transform.localRotation = src.transform.localRotation;
			go.transform.localScale = src.transform.localScale;
			map[src] = go;
			map[src.transform] = go.transform;
			made.Add(go);
			foreach (Component c in src.components)
			{
				if (c is Transform || c.destroyed) continue;
				Component copy = (Component)c.ShallowCopy();
				copy.Attach(go);
				MonoBehaviour mb = copy as MonoBehaviour;
				if (mb != null) { mb.awoken = false; mb.started = false; mb.enabledCalled = false; }
				go.components.Add(copy);
				map[c] = copy;
			}
			foreach (Transform child in src.transform.children)
			{
				GameObject childCopy = CopyTree(child.gameObject, map, made);
				childCopy.transform.SetParentRaw(go.transform);
			}
			return go;
		}

		// Points the copied fields that referred inside the original at the copies, as Unity does.
		static void Remap(Component c, Dictionary<Object, Object> map)
		{
			for (Type t = c.GetType(); t != null && t != typeof(Component); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					object v = f.GetValue(c);
					Object o = v as Object;
					Object mapped;
					if (o != null && map.TryGetValue(o, out mapped)) f.SetValue(c, mapped);
					else if (v is Object[])
					{
						Array arr = (Array)((Array)v).Clone();
						for (int i = 0; i < arr.Length; i++)
						{
							Object e = arr.GetValue(i) as Object;
							if (e != null && map.TryGetValue(e, out mapped)) arr.SetValue(mapped, i);
						}
						f.SetValue(c, arr);
					}
				}
			c.AfterClone();
		}
	}
}
