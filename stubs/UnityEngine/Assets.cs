// Stand-in for the Unity engine (not Unity itself): assets loaded by name, downloads from the content server
// (a local folder that Device.contentFolder names), the asset cache, movies and vibration.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public sealed class Resources
	{
		static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();

		internal static void Add(string name, Object asset) { asset.name = name; assets[name] = asset; }
		internal static void Clear() { assets.Clear(); }

		// A prefab the host registered; art (a font, a texture, a material) is a blank placeholder; else nothing.
		public static Object Load(string path) { return Load(path, typeof(Object)); }
		public static Object Load(string path, Type type)
		{
			Object found;
			if (assets.TryGetValue(path, out found)) return type.IsInstanceOfType(found) ? found : null;
			// A font, texture or material path nobody registered gives a new blank asset named
			// after the path, where Unity returns null for a path with no asset.
			if (type == typeof(Font) || type == typeof(Texture) || type == typeof(Texture2D) || type == typeof(Material))
			{
				Object art = (Object)Activator.CreateInstance(type);
				art.name = path;
				return art;
			}
			return null;
		}

		/// <summary>
		/// Unloads nothing and comes back already done; Unity frees unreferenced assets over the
		/// next frames.
		/// </summary>
		public static AsyncOperation UnloadUnusedAssets() { return new AsyncOperation { done = true }; }
	}

	public sealed class AssetBundle : Object
	{
		internal string file;
		public void Unload(bool unloadAllLoadedObjects) { }
	}

	public sealed class WWW : YieldInstruction
	{
		readonly string url;
		readonly int version;
		int framesLeft = 3;
		string errorValue;
		AssetBundle bundle;

		WWW(string url, int version) { this.url = url; this.version = version; }

		public static WWW LoadFromCacheOrDownload(string url, int version)
		{
			WWW www = new WWW(url, version);
			if (Caching.IsVersionCached(url, version)) www.framesLeft = 0;
			return www;
		}

		// The download takes a few reads of isDone; it then has the file from the content folder, or an error.
		public bool isDone
		{
			get
			{
				if (framesLeft > 0 && --framesLeft == 0) Finish();
				return framesLeft == 0;
			}
		}

		public float progress { get { return framesLeft == 0 ? 1f : (3 - framesLeft) / 3f; } }
		public string error { get { return isDone ? errorValue : null; } }
		public AssetBundle assetBundle { get { return isDone && errorValue == null ? bundle : null; } }

		void Finish()
		{
			string file = Device.contentFolder == null ? null : Path.Combine(Device.contentFolder, Path.GetFileName(new Uri(url).AbsolutePath));
			if (Caching.IsVersionCached(url, version) || (file != null && File.Exists(file)))
			{
				Caching.Add(url, version);
				bundle = new AssetBundle { name = Path.GetFileName(url), file = file };
			}
			else errorValue = file == null ? "Couldn't resolve host: no content server" : "404 Not Found: " + url;
		}
	}

	public sealed class Caching
	{
		static readonly HashSet<string> cached = new HashSet<string>();
		internal static void Add(string url, int version) { cached.Add(version + " " + url); }
		internal static void Clear() { cached.Clear(); }
		public static bool IsVersionCached(string url, int version) { return cached.Contains(version + " " + url); }
		public static bool CleanCache() { cached.Clear(); return true; }
	}

	public enum iPhoneMovieControlMode { Full, Minimal, CancelOnInput, Hidden }
	public enum iPhoneMovieScalingMode { None, AspectFit, AspectFill, Fill }

	public sealed class iPhoneUtils
	{
		/// <summary>
		/// Plays nothing: the path is only added to Device.moviesPlayed.
		/// </summary>
		public static void PlayMovie(string path, Color bgColor, iPhoneMovieControlMode controlMode, iPhoneMovieScalingMode scalingMode) { Device.moviesPlayed.Add(path); }
		public static void Vibrate() { Device.vibrations++; }
	}

	public class ScriptableObject : Object
	{
		public static ScriptableObject CreateInstance(Type type) { return (ScriptableObject)Activator.CreateInstance(type, true); }
	}

	[AttributeUsage(AttributeTargets.Class)]
	public sealed class ExecuteInEditMode : Attribute { }
}

namespace UnityEngine.SocialPlatforms
{
	public interface IScore
	{
		string userID { get; }
		long value { get; set; }
	}
}
