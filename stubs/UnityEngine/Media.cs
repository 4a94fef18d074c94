// Stand-in for the Unity engine, which cannot be had here: animation, particles, renderer and UI state, with
// nothing drawn.
namespace UnityEngine
{
	public class Animation : Behaviour
	{
		string lastPlayed;

		public void Play(string clip)
		{
			lastPlayed = clip;
		}

		public bool IsPlaying(string clip)
		{
			return lastPlayed == clip;
		}
	}

	// Plays for its duration from when it is added.
	public class ParticleSystem : Component
	{
		public float duration = 1;
		float startTime = Time.time;

		public bool isPlaying { get { return Time.time < startTime + duration; } }
	}

	public class MeshRenderer : Component
	{
		public Material material = new Material();
	}

	public class Material : Object
	{
		public Texture mainTexture;
		public Vector2 mainTextureOffset;
	}

	public class Texture : Object
	{
	}

	public class Texture2D : Texture
	{
	}

	public class Sprite : Object
	{
	}
}

namespace UnityEngine.UI
{
	public class Graphic : Behaviour
	{
		public Transform rectTransform { get { return transform; } }
	}

	public class Text : Graphic
	{
		public string text = "";
		public int fontSize;
	}

	public class Image : Graphic
	{
		public Sprite sprite;
		public Color color = new Color(1, 1, 1);
	}
}
