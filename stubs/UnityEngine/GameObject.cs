// Stand-in for the Unity engine: GameObject, its components, activation and messages.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum SendMessageOptions
	{
		RequireReceiver = 0,
		DontRequireReceiver = 1,
	}

	public sealed class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		internal bool activeSelfFlag = true;
		internal bool dontDestroyOnLoad;
		// False for assets (Resources placeholders): they are not in the scene and run no scripts.
		internal bool inScene = true;
		private Transform m_Transform;

		public GameObject() : this("New Game Object")
		{
		}

		public GameObject(string name) : this(name, true)
		{
		}

		internal GameObject(string name, bool active)
		{
			this.name = name;
			activeSelfFlag = active;
			m_Transform = new Transform();
			Attach(m_Transform);
			// While the host builds a prefab (FrameLoop.PrefabLoader) its objects are assets.
			inScene = FrameLoop.prefabDepth == 0;
			if (inScene)
				FrameLoop.objects.Add(this);
		}

		public Transform transform
		{
			get { return m_Transform; }
		}

		public GameObject gameObject
		{
			get { return this; }
		}

		internal void Attach(Component c)
		{
			c.m_GameObject = this;
			components.Add(c);
		}

		// ---- components ----

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		/// Awake and OnEnable run at once when the object is active, as in Unity. The script's
		/// serialized lists and arrays start empty, as the engine's serializer gives them.
		public Component AddComponent(Type componentType)
		{
			Component c = (Component)Activator.CreateInstance(componentType, true);
			Object.InitSerializedLists(c);
			Attach(c);
			c.Refresh();
			return c;
		}

		public Component GetComponent(Type type)
		{
			foreach (Component c in components)
			{
				if (type.IsInstanceOfType(c))
					return c;
			}
			return null;
		}

		public T GetComponent<T>() where T : Component
		{
			return GetComponent(typeof(T)) as T;
		}

		public T[] GetComponents<T>() where T : Component
		{
			List<T> found = new List<T>();
			foreach (Component c in components)
			{
				if (c is T)
					found.Add((T)c);
			}
			return found.ToArray();
		}

		/// Depth first over this object and its children, active objects only (as Unity 4).
		public T GetComponentInChildren<T>() where T : Component
		{
			if (!activeInHierarchy)
				return null;
			T found = GetComponent<T>();
			if (found != null)
				return found;
			foreach (Transform child in transform.children)
			{
				found = child.gameObject.GetComponentInChildren<T>();
				if (found != null)
					return found;
			}
			return null;
		}

		public T[] GetComponentsInChildren<T>() where T : Component
		{
			List<T> found = new List<T>();
			CollectInChildren(found);
			return found.ToArray();
		}

		void CollectInChildren<T>(List<T> found) where T : Component
		{
			if (!activeInHierarchy)
				return;
			found.AddRange(GetComponents<T>());
			foreach (Transform child in transform.children)
				child.gameObject.CollectInChildren(found);
		}

		// ---- activation ----

		public bool activeSelf
		{
			get { return activeSelfFlag; }
		}

		public bool activeInHierarchy
		{
			get
			{
				if (!activeSelfFlag)
					return false;
				Transform parent = transform.parent;
				return parent == null || parent.gameObject.activeInHierarchy;
			}
		}

		/// The old API: in Unity 4 its getter answers whether the object is active in the scene.
		public bool active
		{
			get { return activeInHierarchy; }
			set { SetActive(value); }
		}

		public void SetActive(bool value)
		{
			if (activeSelfFlag == value)
				return;
			activeSelfFlag = value;
			Refresh();
		}

		/// Brings every behaviour of this hierarchy in line with its active and enabled state:
		/// Awake, OnEnable, OnDisable, and coroutines stopped on deactivation.
		internal void Refresh()
		{
			if (destroyed)
				return;
			foreach (Component c in components.ToArray())
				c.Refresh();
			foreach (Transform child in transform.children.ToArray())
				child.gameObject.Refresh();
		}

		// ---- finding ----

		/// Finds an active scene object by name, or by a path "a/b" from a root object.
		public static GameObject Find(string name)
		{
			string[] parts = name.Split('/');
			bool fromRoot = name.StartsWith("/");
			foreach (GameObject go in FrameLoop.objects.ToArray())
			{
				if (!go.inScene || go.destroyed)
					continue;
				Transform t = go.transform;
				if (parts.Length > 1 || fromRoot)
				{
					if (t.parent != null || t.name != parts[fromRoot ? 1 : 0])
						continue;
					string rest = string.Join("/", parts, fromRoot ? 2 : 1, parts.Length - (fromRoot ? 2 : 1));
					if (rest.Length > 0)
						t = t.Find(rest);
				}
				else if (t.name != name)
				{
					continue;
				}
				if (t != null && t.gameObject.activeInHierarchy)
					return t.gameObject;
			}
			return null;
		}

		// ---- messages ----

		public void SendMessage(string methodName)
		{
			SendMessage(methodName, null, SendMessageOptions.RequireReceiver);
		}

		public void SendMessage(string methodName, object value)
		{
			SendMessage(methodName, value, SendMessageOptions.RequireReceiver);
		}

		/// Calls the named method (private ones too) on every script of this object; inactive
		/// objects receive nothing, as in Unity.
		public void SendMessage(string methodName, object value, SendMessageOptions options)
		{
			if (!Deliver(methodName, value) && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}

		public void BroadcastMessage(string methodName)
		{
			BroadcastMessage(methodName, null, SendMessageOptions.RequireReceiver);
		}

		public void BroadcastMessage(string methodName, object value)
		{
			BroadcastMessage(methodName, value, SendMessageOptions.RequireReceiver);
		}

		public void BroadcastMessage(string methodName, object value, SendMessageOptions options)
		{
			if (!Broadcast(methodName, value) && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("BroadcastMessage " + methodName + " has no receiver!");
		}

		bool Broadcast(string methodName, object value)
		{
			bool received = Deliver(methodName, value);
			foreach (Transform child in transform.children.ToArray())
			{
				if (child.gameObject.Broadcast(methodName, value))
					received = true;
			}
			return received;
		}

		bool Deliver(string methodName, object value)
		{
			if (!activeInHierarchy)
				return false;
			bool received = false;
			foreach (Component c in components.ToArray())
			{
				MonoBehaviour mb = c as MonoBehaviour;
				if (mb == null || mb.destroyed)
					continue;
				if (Messages.Send(mb, methodName, value))
					received = true;
			}
			return received;
		}

		// ---- destruction ----

		internal override void DestroyNow()
		{
			if (destroyed)
				return;
			foreach (Component c in components.ToArray())
			{
				if (!(c is Transform))
					c.DestroyNow();
			}
			foreach (Transform child in transform.children.ToArray())
				child.gameObject.DestroyNow();
			transform.SetParentRaw(null);
			transform.destroyed = true;
			destroyed = true;
			FrameLoop.objects.Remove(this);
		}
	}
}
