// Stand-in for the Unity engine: Object, the base of every engine object (name, Instantiate, Destroy, null semantics).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		private string m_Name = "";
		// Set when the object is destroyed; from then on it compares equal to null, as in Unity.
		internal bool destroyed;

		public string name
		{
			get { return GetName(); }
			set { SetName(value); }
		}

		internal virtual string GetName()
		{
			return m_Name;
		}

		internal virtual void SetName(string value)
		{
			m_Name = value;
		}

		public override string ToString()
		{
			return name + " (" + GetType().FullName + ")";
		}

		// ---- null semantics: a destroyed object equals null ----

		static bool IsAlive(Object o)
		{
			return !ReferenceEquals(o, null) && !o.destroyed;
		}

		public static implicit operator bool(Object exists)
		{
			return IsAlive(exists);
		}

		public static bool operator ==(Object x, Object y)
		{
			if (ReferenceEquals(x, null))
				return !IsAlive(y);
			if (ReferenceEquals(y, null))
				return !IsAlive(x);
			return ReferenceEquals(x, y);
		}

		public static bool operator !=(Object x, Object y)
		{
			return !(x == y);
		}

		public override bool Equals(object other)
		{
			if (other == null)
				return !IsAlive(this);
			return ReferenceEquals(this, other);
		}

		public override int GetHashCode()
		{
			return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this);
		}

		// ---- destruction ----

		/// Destroys the object at the end of the current frame (FrameLoop.Step), as Unity does.
		public static void Destroy(Object obj)
		{
			if (IsAlive(obj) && !FrameLoop.pendingDestroy.Contains(obj))
				FrameLoop.pendingDestroy.Add(obj);
		}

		public static void DestroyObject(Object obj)
		{
			Destroy(obj);
		}

		public static void DestroyImmediate(Object obj)
		{
			if (IsAlive(obj))
				obj.DestroyNow();
		}

		/// Keeps the object's whole hierarchy (from its root) alive when a level is loaded.
		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject;
			if (target is Component)
				go = ((Component)target).gameObject;
			if (go != null)
				go.transform.root.gameObject.dontDestroyOnLoad = true;
		}

		internal virtual void DestroyNow()
		{
			destroyed = true;
		}

		// ---- copies ----

		/// A copy. For a GameObject (or a component: then the copy's component comes back) the
		/// whole hierarchy is copied with its components, placed at the scene root with the
		/// original's local values; then Awake and OnEnable run on the active copies.
		public static Object Instantiate(Object original)
		{
			GameObject go = original as GameObject;
			Component comp = original as Component;
			if (go == null && comp == null)
			{
				// An asset (texture, clip, text): a plain copy of its fields.
				Object copy = (Object)original.MemberwiseClone();
				copy.name = original.name + "(Clone)";
				return copy;
			}
			GameObject source = go != null ? go : comp.gameObject;
			// Maps every object of the original hierarchy to its copy, so that references
			// pointing inside the hierarchy are pointed at the copies.
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			List<Component> sources = new List<Component>();
			GameObject root = CopyTree(source, null, map, sources);
			root.name = source.name + "(Clone)";
			foreach (Component c in sources)
				CopyFields(c, map[c], map);
			root.Refresh();
			return map[original];
		}

		public static T Instantiate<T>(T original) where T : Object
		{
			return (T)Instantiate((Object)original);
		}

		static GameObject CopyTree(GameObject source, Transform parent, Dictionary<Object, Object> map, List<Component> sources)
		{
			// Built inactive so that no script runs before the whole copy and its fields are set.
			GameObject copy = new GameObject(source.name, false);
			map[source] = copy;
			map[source.transform] = copy.transform;
			source.transform.CopyLocalTo(copy.transform);
			copy.transform.SetParentRaw(parent);
			foreach (Component c in source.components)
			{
				if (c is Transform)
					continue;
				Component n = (Component)Activator.CreateInstance(c.GetType(), true);
				copy.Attach(n);
				map[c] = n;
				sources.Add(c);
			}
			foreach (Transform child in source.transform.children)
				CopyTree(child.gameObject, copy.transform, map, sources);
			copy.activeSelfFlag = source.activeSelfFlag;
			return copy;
		}

		/// Copies the fields Unity serializes (public ones and [SerializeField] ones, of
		/// serializable types); the others keep the values the constructor gave them.
		static void CopyFields(object from, object to, Dictionary<Object, Object> map)
		{
			for (Type t = from.GetType(); t != null && t != typeof(Object); t = t.BaseType)
			{
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (f.IsNotSerialized || f.IsInitOnly || !IsSerializable(f.FieldType))
						continue;
					if (!f.IsPublic && !f.IsDefined(typeof(SerializeField), true))
						continue;
					f.SetValue(to, CopyValue(f.GetValue(from), map));
				}
			}
		}

		/// The serialized list and array fields left null by the script's constructor get an
		/// empty one, as a script added in the editor is given by the engine's serializer.
		internal static void InitSerializedLists(Component c)
		{
			for (Type t = c.GetType(); t != null && t != typeof(Object); t = t.BaseType)
			{
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (f.IsNotSerialized || f.IsInitOnly || !IsSerializable(f.FieldType) || f.GetValue(c) != null)
						continue;
					if (!f.IsPublic && !f.IsDefined(typeof(SerializeField), true))
						continue;
					if (f.FieldType.IsArray)
						f.SetValue(c, Array.CreateInstance(f.FieldType.GetElementType(), 0));
					else if (f.FieldType.IsGenericType)
						f.SetValue(c, Activator.CreateInstance(f.FieldType));
				}
			}
		}

		static bool IsSerializable(Type type)
		{
			if (type.IsArray)
				return type.GetArrayRank() == 1 && IsSerializableElement(type.GetElementType());
			if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
				return IsSerializableElement(type.GetGenericArguments()[0]);
			return IsSerializableElement(type);
		}

		static bool IsSerializableElement(Type type)
		{
			return type.IsValueType || type == typeof(string) || typeof(Object).IsAssignableFrom(type);
		}

		static object CopyValue(object value, Dictionary<Object, Object> map)
		{
			Object o = value as Object;
			if (!ReferenceEquals(o, null))
			{
				Object copy;
				if (map.TryGetValue(o, out copy))
					return copy;
				return o;
			}
			Array array = value as Array;
			if (array != null)
			{
				Array a = Array.CreateInstance(array.GetType().GetElementType(), array.Length);
				for (int i = 0; i < array.Length; i++)
					a.SetValue(CopyValue(array.GetValue(i), map), i);
				return a;
			}
			IList list = value as IList;
			if (list != null)
			{
				IList l = (IList)Activator.CreateInstance(value.GetType());
				foreach (object item in list)
					l.Add(CopyValue(item, map));
				return l;
			}
			return value;
		}
	}
}
