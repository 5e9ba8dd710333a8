// Stand-in for the Unity engine: the built-in components (Camera, Renderer, Animation, AudioSource, Collider); nothing is drawn, played or simulated.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public bool orthographic;
		public float orthographicSize = 5f;
		public float fieldOfView = 60f;

		/// The first enabled camera on an active scene object.
		public static Camera main
		{
			get
			{
				foreach (GameObject go in FrameLoop.objects.ToArray())
				{
					Camera c = go.GetComponent<Camera>();
					if (c != null && c.enabled && go.activeInHierarchy)
						return c;
				}
				return null;
			}
		}

		public static Camera mainCamera
		{
			get { return main; }
		}

		/// The camera fills the screen.
		public Vector3 ScreenToViewportPoint(Vector3 position)
		{
			return new Vector3(position.x / Screen.width, position.y / Screen.height, position.z);
		}

		/// z is the distance in front of the camera.
		public Vector3 ViewportToWorldPoint(Vector3 position)
		{
			float halfHeight = orthographic ? orthographicSize : position.z * (float)Math.Tan(fieldOfView * Mathf.Deg2Rad / 2f);
			float halfWidth = halfHeight * Screen.width / Screen.height;
			Vector3 local = new Vector3((position.x * 2f - 1f) * halfWidth, (position.y * 2f - 1f) * halfHeight, position.z);
			return transform.position + transform.rotation * local;
		}
	}

	public class Renderer : Component
	{
		private Material m_Material;

		/// The renderer's own material, made on first use.
		public Material material
		{
			get
			{
				if (m_Material == null)
					m_Material = new Material();
				return m_Material;
			}
			set { m_Material = value; }
		}
	}

	public class SkinnedMeshRenderer : Renderer
	{
	}

	public sealed class AnimationState
	{
	}

	/// A clip's art is missing; it keeps its length and its events, each a script method that the
	/// clip calls on its object when it gets to the event's time.
	public sealed class AnimationClip : Object
	{
		public float length;
		internal List<AnimationEvent> events = new List<AnimationEvent>();

		public void AddEvent(AnimationEvent evt)
		{
			events.Add(evt);
		}
	}

	public sealed class AnimationEvent
	{
		public float time;
		public string functionName;
	}

	/// The animation clips are art and missing, so there is none to play by name. The default
	/// clip plays when the object becomes active (playAutomatically), only to call its events.
	public sealed class Animation : Behaviour
	{
		internal static List<Animation> playing = new List<Animation>();
		public AnimationClip clip;
		public bool playAutomatically = true;
		float m_Start;
		int m_Called;		// the events called so far, in time order

		internal override void Refresh()
		{
			bool live = !destroyed && gameObject.inScene && gameObject.activeInHierarchy && enabled;
			if (live && playAutomatically && clip != null && !playing.Contains(this))
			{
				m_Start = Time.time;
				m_Called = 0;
				playing.Add(this);
			}
			else if (!live)
				playing.Remove(this);
		}

		/// Each frame: calls the events whose time has come (by SendMessage, as the engine does); a
		/// clip at its end stops.
		internal static void StepAll()
		{
			foreach (Animation a in playing.ToArray())
			{
				if (a.destroyed)
				{
					playing.Remove(a);
					continue;
				}
				float now = Time.time - a.m_Start;
				while (a.m_Called < a.clip.events.Count && a.clip.events[a.m_Called].time <= now && playing.Contains(a))
					a.gameObject.SendMessage(a.clip.events[a.m_Called++].functionName);
				if (now >= a.clip.length)
					playing.Remove(a);
			}
		}

		public bool Play(string animation)
		{
			return false;
		}

		public AnimationState PlayQueued(string animation)
		{
			return null;
		}

		public void Stop()
		{
		}
	}

	/// No sound is played: the clips have no samples and last no time, so nothing is ever playing.
	public sealed class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f;
		public float pitch = 1f;

		public bool isPlaying
		{
			get { return false; }
		}

		public void PlayOneShot(AudioClip clip, float volumeScale)
		{
		}

		public void Stop()
		{
		}
	}

	public class Collider : Component
	{
		public bool enabled = true;
	}

	public class BoxCollider : Collider
	{
	}
}
