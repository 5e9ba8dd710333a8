// Stand-in for the Unity engine: the built-in components (Camera, Renderer, Animation, AudioSource, Collider); nothing is drawn, played or simulated.
using System;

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

	/// The animation clips are art and missing, so there is none to play.
	public sealed class Animation : Behaviour
	{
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
