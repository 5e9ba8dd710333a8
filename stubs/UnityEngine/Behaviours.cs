// Stand-in for the Unity engine: Component, Behaviour, MonoBehaviour, coroutines and the script messages called by reflection.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Component : Object
	{
		internal GameObject m_GameObject;

		public GameObject gameObject
		{
			get { return m_GameObject; }
		}

		public Transform transform
		{
			get { return m_GameObject.transform; }
		}

		internal override string GetName()
		{
			return m_GameObject.name;
		}

		internal override void SetName(string value)
		{
			m_GameObject.name = value;
		}

		public T GetComponent<T>() where T : Component
		{
			return m_GameObject.GetComponent<T>();
		}

		public T GetComponentInChildren<T>() where T : Component
		{
			return m_GameObject.GetComponentInChildren<T>();
		}

		public T[] GetComponentsInChildren<T>() where T : Component
		{
			return m_GameObject.GetComponentsInChildren<T>();
		}

		/// Runs the script callbacks due after a change of active or enabled state.
		internal virtual void Refresh()
		{
		}

		internal override void DestroyNow()
		{
			if (destroyed)
				return;
			m_GameObject.components.Remove(this);
			destroyed = true;
		}
	}

	public class Behaviour : Component
	{
		[SerializeField]
		private bool m_Enabled = true;

		public bool enabled
		{
			get { return m_Enabled; }
			set
			{
				if (m_Enabled == value)
					return;
				m_Enabled = value;
				Refresh();
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken;
		internal bool started;
		// OnEnable has been called and OnDisable not since.
		internal bool running;

		internal override void Refresh()
		{
			if (destroyed)
				return;
			if (!awoken && IsLive())
			{
				awoken = true;
				Messages.Call(this, "Awake");
				if (destroyed)
					return;
			}
			bool on = IsLive() && enabled;
			if (on && !running)
			{
				running = true;
				Messages.Call(this, "OnEnable");
			}
			else if (!on && running)
			{
				running = false;
				Messages.Call(this, "OnDisable");
			}
			// Deactivating the object stops its coroutines; disabling the script does not.
			if (!IsLive())
				Coroutine.StopAll(this, null);
		}

		bool IsLive()
		{
			return gameObject.inScene && gameObject.activeInHierarchy;
		}

		internal override void DestroyNow()
		{
			if (destroyed)
				return;
			if (running)
			{
				running = false;
				Messages.Call(this, "OnDisable");
			}
			if (awoken)
				Messages.Call(this, "OnDestroy");
			Coroutine.StopAll(this, null);
			base.DestroyNow();
		}

		/// Runs the routine to its first yield now, then steps it each frame (FrameLoop.Step).
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			return Coroutine.Start(this, routine, null);
		}

		/// Starts the script's method of that name (private ones too); StopCoroutine(name) stops it.
		public Coroutine StartCoroutine(string methodName)
		{
			MethodInfo m = Messages.Find(GetType(), methodName, 0);
			if (m == null)
			{
				Debug.LogError("Coroutine '" + methodName + "' couldn't be started!");
				return null;
			}
			return Coroutine.Start(this, (IEnumerator)m.Invoke(this, null), methodName);
		}

		/// Stops the coroutines of this script started by that name (not those started from an IEnumerator).
		public void StopCoroutine(string methodName)
		{
			Coroutine.StopAll(this, methodName);
		}

		public void StopAllCoroutines()
		{
			Coroutine.StopAll(this, null);
		}
	}

	public class YieldInstruction
	{
	}

	/// Waits simulated seconds: the time accumulated by FrameLoop.Step.
	public sealed class WaitForSeconds : YieldInstruction
	{
		internal float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	public sealed class WaitForEndOfFrame : YieldInstruction
	{
	}

	public sealed class Coroutine : YieldInstruction
	{
		// Every running coroutine, in start order.
		internal static List<Coroutine> all = new List<Coroutine>();

		MonoBehaviour owner;
		IEnumerator routine;
		string methodName;
		object wait;
		int waitFrame;
		double resumeAt;
		internal bool finished;

		internal static Coroutine Start(MonoBehaviour owner, IEnumerator routine, string methodName)
		{
			if (!owner.gameObject.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
				return null;
			}
			Coroutine c = new Coroutine();
			c.owner = owner;
			c.routine = routine;
			c.methodName = methodName;
			all.Add(c);
			c.Resume();
			return c;
		}

		internal static void StopAll(MonoBehaviour owner, string methodName)
		{
			foreach (Coroutine c in all.ToArray())
			{
				if (c.owner == owner && (methodName == null || c.methodName == methodName))
					c.Finish();
			}
		}

		void Resume()
		{
			bool more;
			try
			{
				more = routine.MoveNext();
			}
			catch (Exception e)
			{
				Debug.LogException(e);
				more = false;
			}
			if (finished)
				return;
			if (!more)
			{
				Finish();
				return;
			}
			wait = routine.Current;
			waitFrame = FrameLoop.frameCount;
			if (wait is WaitForSeconds)
				resumeAt = FrameLoop.time + ((WaitForSeconds)wait).seconds;
		}

		void Finish()
		{
			if (finished)
				return;
			finished = true;
			all.Remove(this);
			// Those waiting for this one go on at once, as in Unity.
			foreach (Coroutine c in all.ToArray())
			{
				if (c.wait == this && !c.finished)
					c.Resume();
			}
		}

		bool Ready()
		{
			if (wait is WaitForEndOfFrame || FrameLoop.frameCount <= waitFrame)
				return false;
			if (wait is WaitForSeconds)
				return FrameLoop.time >= resumeAt;
			if (wait is WWW)
				return ((WWW)wait).isDone;
			if (wait is AsyncOperation)
				return ((AsyncOperation)wait).isDone;
			if (wait is Coroutine)
				return ((Coroutine)wait).finished;
			return true;
		}

		/// One pass of the frame: resumes the coroutines whose wait is over.
		internal static void StepAll(bool endOfFrame)
		{
			foreach (Coroutine c in all.ToArray())
			{
				if (c.finished)
					continue;
				if (endOfFrame ? c.wait is WaitForEndOfFrame : c.Ready())
					c.Resume();
			}
		}
	}

	/// Finds and calls the scripts' message methods by name, private ones included, as Unity does.
	internal static class Messages
	{
		static Dictionary<Type, Dictionary<string, MethodInfo>> s_Cache = new Dictionary<Type, Dictionary<string, MethodInfo>>();

		/// The script's method of that name taking that many parameters (0 or 1), or null.
		internal static MethodInfo Find(Type type, string name, int parameters)
		{
			Dictionary<string, MethodInfo> methods;
			if (!s_Cache.TryGetValue(type, out methods))
			{
				methods = new Dictionary<string, MethodInfo>();
				s_Cache[type] = methods;
			}
			string key = name + "/" + parameters;
			MethodInfo found;
			if (methods.TryGetValue(key, out found))
				return found;
			for (Type t = type; found == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
			{
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (m.Name == name && m.GetParameters().Length == parameters)
					{
						found = m;
						break;
					}
				}
			}
			methods[key] = found;
			return found;
		}

		/// Calls a parameterless message; an exception is logged, as Unity does. A returned
		/// IEnumerator (an IEnumerator Start) is started as a coroutine.
		internal static void Call(MonoBehaviour mb, string name)
		{
			MethodInfo m = Find(mb.GetType(), name, 0);
			if (m == null)
				return;
			object result = Invoke(mb, m, null);
			if (result is IEnumerator)
				mb.StartCoroutine((IEnumerator)result);
		}

		/// SendMessage: the method taking the value if there is one, else the one taking none.
		internal static bool Send(MonoBehaviour mb, string name, object value)
		{
			MethodInfo m = Find(mb.GetType(), name, 1);
			if (m != null && (value == null || m.GetParameters()[0].ParameterType.IsInstanceOfType(value)))
			{
				Invoke(mb, m, new object[] { value });
				return true;
			}
			m = Find(mb.GetType(), name, 0);
			if (m == null)
				return false;
			Invoke(mb, m, null);
			return true;
		}

		static object Invoke(MonoBehaviour mb, MethodInfo m, object[] args)
		{
			try
			{
				return m.Invoke(mb, args);
			}
			catch (TargetInvocationException e)
			{
				Debug.LogException(e.InnerException);
				return null;
			}
		}
	}
}
