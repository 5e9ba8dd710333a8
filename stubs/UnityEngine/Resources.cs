// Stand-in for the Unity engine: Resources and the assets it gives (TextAsset, textures, clips, materials, asset bundles).
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	/// Text assets are read from <base directory>/Resources/<path>.txt; a missing one is null,
	/// as in Unity. The art (prefabs, textures, sounds) is missing, so those loads give a blank
	/// placeholder: a Texture2D when one is asked for (typeof(Texture2D), or an untyped load
	/// under CardImgSimple/), an AudioClip (typeof(AudioClip), or untyped under a ...Sound/
	/// folder), otherwise the prefab that the host builds (FrameLoop.PrefabLoader), or an
	/// empty GameObject with no components, outside the scene, named like the prefab. Each
	/// path gives the same object every time, as Unity does.
	public static class Resources
	{
		internal static Dictionary<string, Object> cache = new Dictionary<string, Object>();

		public static Object Load(string path)
		{
			return Load(path, null);
		}

		public static Object Load(string path, Type systemTypeInstance)
		{
			string key = path + "|" + systemTypeInstance;
			Object asset;
			if (cache.TryGetValue(key, out asset))
				return asset;
			asset = Create(path, systemTypeInstance);
			cache[key] = asset;
			return asset;
		}

		static Object Create(string path, Type type)
		{
			string name = path.Substring(path.LastIndexOf('/') + 1);
			string file = Path.Combine(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Resources"), path + ".txt");
			if (type == null && File.Exists(file) || type == typeof(TextAsset))
			{
				if (!File.Exists(file))
					return null;
				TextAsset text = new TextAsset(File.ReadAllText(file));
				text.name = name;
				return text;
			}
			Object blank;
			if (type == typeof(Texture2D) || type == null && path.StartsWith("CardImgSimple/"))
				blank = new Texture2D(2, 2);
			else if (type == typeof(AudioClip) || type == null && path.Contains("Sound/"))
				blank = new AudioClip();
			else
			{
				blank = FrameLoop.BuildAsset(delegate
				{
					GameObject prefab = FrameLoop.PrefabLoader != null ? FrameLoop.PrefabLoader(path) : null;
					return prefab != null ? prefab : new GameObject(name);
				});
			}
			blank.name = name;
			return blank;
		}

		/// Nothing is held that could be freed: an operation already done.
		public static AsyncOperation UnloadUnusedAssets()
		{
			AsyncOperation op = new AsyncOperation();
			op.done = true;
			return op;
		}
	}

	public class TextAsset : Object
	{
		private string m_Text;

		internal TextAsset(string text)
		{
			m_Text = text;
		}

		public string text
		{
			get { return m_Text; }
		}
	}

	public class Texture : Object
	{
		internal int m_Width;
		internal int m_Height;

		public int width
		{
			get { return m_Width; }
		}

		public int height
		{
			get { return m_Height; }
		}
	}

	public enum TextureFormat
	{
		RGB24 = 3,
	}

	/// No image is ever loaded or drawn, so every pixel of a texture is blank (clear).
	public class Texture2D : Texture
	{
		internal Texture2D(int width, int height)
		{
			m_Width = width;
			m_Height = height;
		}

		public Texture2D(int width, int height, TextureFormat format, bool mipmap) : this(width, height)
		{
		}

		/// Nothing is rendered, so there is no screen to read: the pixels stay blank.
		public void ReadPixels(Rect source, int destX, int destY)
		{
		}

		public void Apply()
		{
		}

		public Color GetPixel(int x, int y)
		{
			return Color.clear;
		}
	}

	/// A sound whose samples are missing: it lasts no time.
	public class AudioClip : Object
	{
	}

	public class Material : Object
	{
		public Texture mainTexture;
	}

	/// The bundles' art is missing: a bundle made from a file holds a blank Texture2D named after it.
	public class AssetBundle : Object
	{
		private Object m_MainAsset;

		public Object mainAsset
		{
			get { return m_MainAsset; }
		}

		public static AssetBundle CreateFromFile(string path)
		{
			AssetBundle bundle = new AssetBundle();
			bundle.name = Path.GetFileNameWithoutExtension(path);
			bundle.m_MainAsset = new Texture2D(2, 2);
			bundle.m_MainAsset.name = bundle.name;
			return bundle;
		}
	}
}
