// Stand-in for the Unity engine: assets loaded from Resources/, textures, movies, sound and
// renderers (nothing is drawn).
using System;
using System.Buffers.Binary;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Resources
	{
		/// <summary>
		/// The file Resources/path with the extension of its kind, beside the program, or null.
		/// </summary>
		public static Object Load(string path)
		{
			string file = Path.Combine(AppContext.BaseDirectory, "Resources", path);
			string name = Path.GetFileName(path);

			if(File.Exists(file + ".png"))
			{
				// The width and height stand at bytes 16 and 20 of a PNG's header.
				byte[] header = File.ReadAllBytes(file + ".png");
				return new Texture2D(name, BinaryPrimitives.ReadInt32BigEndian(header.AsSpan(16)), BinaryPrimitives.ReadInt32BigEndian(header.AsSpan(20)));
			}
			if(File.Exists(file + ".prefab"))
			{
				// A prefab's text names the types of its components, one a line.
				GameObject prefab = new GameObject(name, false);
				foreach(string typeName in File.ReadAllLines(file + ".prefab").Where(line => line.Trim() != string.Empty))
				{
					prefab.AddComponent(AppDomain.CurrentDomain.GetAssemblies().Select(assembly => assembly.GetType(typeName.Trim())).First(type => type != null));
				}
				return prefab;
			}
			if(File.Exists(file + ".wav"))
			{
				return new AudioClip(name);
			}
			if(File.Exists(file + ".physicMaterial"))
			{
				return new PhysicMaterial { name = name };
			}
			return null;
		}
	}

	public class Texture : Object
	{
		public int width { get; protected set; }

		public int height { get; protected set; }
	}

	public sealed class Texture2D : Texture
	{
		internal Texture2D(string name, int width, int height)
		{
			this.name = name;
			this.width = width;
			this.height = height;
		}
	}

	/// <summary>
	/// A placeholder movie: it plays for its duration of frame time, with no pictures.
	/// </summary>
	public sealed class MovieTexture : Texture
	{
		private readonly float _duration;
		private float _playedAt = float.NegativeInfinity;

		public MovieTexture(string name, float duration, AudioClip audioClip)
		{
			this.name = name;
			_duration = duration;
			this.audioClip = audioClip;
		}

		public AudioClip audioClip { get; private set; }

		public bool isPlaying { get { return Time.time < _playedAt + _duration; } }

		public void Play()
		{
			_playedAt = Time.time;
		}
	}

	public sealed class AudioClip : Object
	{
		public AudioClip(string name)
		{
			this.name = name;
		}
	}

	/// <summary>
	/// Playing prints the clip's name.
	/// </summary>
	public sealed class AudioSource : Component
	{
		public AudioClip clip { get; set; }

		public void Play()
		{
			Console.WriteLine("audio " + clip.name);
		}
	}

	public class Renderer : Component
	{
		public bool enabled { get; set; } = true;

		public Material material { get; } = new Material();
	}

	public sealed class Material : Object
	{
		public Texture mainTexture { get; set; }
	}
}
