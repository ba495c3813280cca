// Stand-in for Unity's drawing and UI components. Nothing is drawn: they hold the values the game
// sets (sprites, texts, colours, sorting) so that the game and its tests can read them back.
using System;

namespace UnityEngine
{
	/// <summary>A named blank image; the game's art is not part of this project.</summary>
	public class Sprite : Object
	{
		public Sprite(string name)
		{
			this.name = name;
		}
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public int sortingOrder;
		public string sortingLayerName = "Default";
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
		public Color color = Color.white;
	}

	public class MeshRenderer : Renderer
	{
	}

	public class TextMesh : Component
	{
		public string text = string.Empty;
		public Color color = Color.white;
		public float characterSize = 1;
	}

	public class GUIText : Behaviour
	{
		public string text = string.Empty;
		public Color color = Color.white;
	}

	public class ParticleSystem : Component
	{
		public void Play()
		{
		}
	}

	public class Camera : Behaviour
	{
		public float orthographicSize = 5;

		/// <summary>The camera of the active object named "Main Camera".</summary>
		public static Camera main
		{
			get
			{
				GameObject go = GameObject.Find("Main Camera");
				return go != null ? go.GetComponent<Camera>() : null;
			}
		}

		private float PikseleitaYksikolle { get { return Screen.height / (2f * orthographicSize); } }

		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			Vector3 k = transform.position;
			return new Vector3(k.x + (p.x - Screen.width / 2f) / PikseleitaYksikolle,
				k.y + (p.y - Screen.height / 2f) / PikseleitaYksikolle, k.z + p.z);
		}

		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			Vector3 k = transform.position;
			return new Vector3((p.x - k.x) * PikseleitaYksikolle + Screen.width / 2f,
				(p.y - k.y) * PikseleitaYksikolle + Screen.height / 2f, p.z - k.z);
		}
	}

	public class Collider2D : Behaviour
	{
	}

	public class BoxCollider2D : Collider2D
	{
		public Vector2 size = new Vector2(1, 1);
	}
}

namespace UnityEngine.UI
{
	public class Graphic : Behaviour
	{
		public bool raycastTarget = true;
	}

	public class Text : Graphic
	{
		public string text = string.Empty;
	}

	public class Image : Graphic
	{
	}
}

namespace UnityEngine.EventSystems
{
	/// <summary>The UI event system; the host delivers clicks itself.</summary>
	public class EventSystem : Behaviour
	{
	}
}

namespace UnityEngine.SocialPlatforms
{
	/// <summary>Unity's social API, which the Google Play stand-in takes the place of.</summary>
	public interface ISocialPlatform
	{
	}
}

namespace UnityEngine.Serialization
{
	[AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
	public sealed class FormerlySerializedAsAttribute : Attribute
	{
	}
}
