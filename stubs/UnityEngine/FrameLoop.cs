// Stand-in for the Unity engine: the frame loop the host runs, simulated Time, and Application's level loading.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	/// The host's side: what the player does around the scripts.
	public static class FrameLoop
	{
		// Every scene object alive, in creation order (children included).
		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<Object> pendingDestroy = new List<Object>();
		internal static int frameCount;
		// Simulated seconds accumulated by Step.
		internal static double time;

		/// Called when Application.LoadLevelAsync completes a level (after the old scene's objects
		/// that are not DontDestroyOnLoad are destroyed), so the host adds that scene's objects.
		public static Action<string> LevelLoader;

		/// Called by Resources.Load for a prefab, so the host builds its objects (scripts,
		/// children, inspector values; no art): what it builds then is an asset, outside the
		/// scene, running no scripts. Null, or no loader, gives an empty placeholder.
		public static Func<string, GameObject> PrefabLoader;
		internal static int prefabDepth;

		/// Builds an asset: the objects made by build are outside the scene and run no scripts,
		/// as a prefab that an inspector field names.
		public static GameObject BuildAsset(Func<GameObject> build)
		{
			prefabDepth++;
			try
			{
				return build();
			}
			finally
			{
				prefabDepth--;
			}
		}

		/// The scene's root objects, in creation order.
		public static List<GameObject> SceneRoots()
		{
			List<GameObject> roots = new List<GameObject>();
			foreach (GameObject go in objects)
			{
				if (!go.destroyed && go.transform.parent == null)
					roots.Add(go);
			}
			return roots;
		}

		/// One frame: level loads asked for earlier, pending Start, FixedUpdate (once a frame),
		/// Update, animation events, coroutines, LateUpdate, WaitForEndOfFrame coroutines, then the Destroy calls
		/// of the frame. Time advances by deltaTime at the frame's start.
		public static void Step(float deltaTime)
		{
			frameCount++;
			time += deltaTime;
			Time.delta = deltaTime;
			Application.CompleteLoads();
			foreach (MonoBehaviour mb in Behaviours())
			{
				if (mb.running && !mb.started && !mb.destroyed)
				{
					mb.started = true;
					Messages.Call(mb, "Start");
				}
			}
			Send("FixedUpdate");
			Send("Update");
			Animation.StepAll();
			Coroutine.StepAll(false);
			Send("LateUpdate");
			Coroutine.StepAll(true);
			DestroyPending();
		}

		/// OnApplicationQuit on every behaviour, then the scene is destroyed, as when the player closes.
		public static void Quit()
		{
			foreach (MonoBehaviour mb in Behaviours())
			{
				if (!mb.destroyed)
					Messages.Call(mb, "OnApplicationQuit");
			}
			DestroyAll();
		}

		/// For tests: destroys every object, sets time back to 0, clears PlayerPrefs and drops
		/// pending level loads.
		public static void Reset()
		{
			DestroyAll();
			pendingDestroy.Clear();
			Coroutine.all.Clear();
			Animation.playing.Clear();
			Application.pendingLoads.Clear();
			Application.loadedLevel = "";
			PlayerPrefs.DeleteAll();
			Resources.cache.Clear();
			frameCount = 0;
			time = 0;
			Time.delta = 0f;
		}

		static void Send(string message)
		{
			foreach (MonoBehaviour mb in Behaviours())
			{
				if (mb.running && mb.started && !mb.destroyed)
					Messages.Call(mb, message);
			}
		}

		static List<MonoBehaviour> Behaviours()
		{
			List<MonoBehaviour> list = new List<MonoBehaviour>();
			foreach (GameObject go in objects)
			{
				foreach (Component c in go.components)
				{
					if (c is MonoBehaviour)
						list.Add((MonoBehaviour)c);
				}
			}
			return list;
		}

		static void DestroyPending()
		{
			while (pendingDestroy.Count > 0)
			{
				Object o = pendingDestroy[0];
				pendingDestroy.RemoveAt(0);
				if (o)
					o.DestroyNow();
			}
		}

		internal static void DestroyAll()
		{
			foreach (GameObject go in objects.ToArray())
			{
				if (go && go.transform.parent == null)
					go.DestroyNow();
			}
		}
	}

	/// Time is simulated: time and realtimeSinceStartup are both the seconds accumulated by
	/// FrameLoop.Step, deltaTime the last step's.
	public static class Time
	{
		internal static float delta;

		public static float deltaTime
		{
			get { return delta; }
		}

		public static float time
		{
			get { return (float)FrameLoop.time; }
		}

		public static float realtimeSinceStartup
		{
			get { return (float)FrameLoop.time; }
		}
	}

	public sealed class AsyncOperation : YieldInstruction
	{
		internal bool done;

		public bool isDone
		{
			get { return done; }
		}
	}

	public static class Application
	{
		internal static List<KeyValuePair<string, AsyncOperation>> pendingLoads = new List<KeyValuePair<string, AsyncOperation>>();

		internal static string loadedLevel = "";

		public static string loadedLevelName
		{
			get { return loadedLevel; }
		}

		/// There are no scenes: the level is recorded and loaded at the start of the next frame
		/// by FrameLoop.LevelLoader, which adds the level's objects.
		public static AsyncOperation LoadLevelAsync(string levelName)
		{
			AsyncOperation op = new AsyncOperation();
			pendingLoads.Add(new KeyValuePair<string, AsyncOperation>(levelName, op));
			return op;
		}

		internal static void CompleteLoads()
		{
			KeyValuePair<string, AsyncOperation>[] loads = pendingLoads.ToArray();
			pendingLoads.Clear();
			foreach (KeyValuePair<string, AsyncOperation> load in loads)
			{
				foreach (GameObject go in FrameLoop.objects.ToArray())
				{
					if (go && go.inScene && go.transform.parent == null && !go.dontDestroyOnLoad)
						go.DestroyNow();
				}
				loadedLevel = load.Key;
				if (FrameLoop.LevelLoader != null)
					FrameLoop.LevelLoader(load.Key);
				load.Value.done = true;
			}
		}

		/// Everything is on disk: every level is fully streamed.
		public static float GetStreamProgressForLevel(string levelName)
		{
			return 1f;
		}

		public static string streamingAssetsPath
		{
			get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "StreamingAssets"); }
		}
	}
}
