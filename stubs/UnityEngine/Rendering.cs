// Stand-in for the Unity engine's camera, screen and sprites; nothing is drawn. Sprites are blank
// placeholders that only have a size.
using System.Linq;

namespace UnityEngine {
	public static class Screen {
		public static int width = 1080, height = 1920;
	}

	/// <summary>
	/// An orthographic camera: it sees orthographicSize world units from its centre to the top of the
	/// screen.
	/// </summary>
	public class Camera : Component {
		public float orthographicSize = 5;

		public static Camera main {
			get { return Engine.Components<Camera>().FirstOrDefault(); }
		}

		private float UnitsPerPixel {
			get { return orthographicSize * 2 / Screen.height; }
		}

		public Vector3 WorldToScreenPoint(Vector3 point) {
			Vector3 offset = point - transform.position;
			return new Vector3(offset.x / UnitsPerPixel + Screen.width / 2f, offset.y / UnitsPerPixel + Screen.height / 2f, offset.z);
		}

		public Vector3 ScreenToWorldPoint(Vector3 point) {
			Vector3 offset = new Vector3((point.x - Screen.width / 2f) * UnitsPerPixel, (point.y - Screen.height / 2f) * UnitsPerPixel, point.z);
			return transform.position + offset;
		}

		public Ray ScreenPointToRay(Vector3 point) {
			return new Ray(ScreenToWorldPoint(new Vector3(point.x, point.y, 0)), new Vector3(0, 0, 1));
		}
	}

	public class Sprite {
		public Bounds bounds;

		public Sprite(float width, float height) {
			bounds = new Bounds(new Vector3(width, height, 0));
		}
	}

	public abstract class Renderer : Component {
		public abstract Bounds bounds { get; }
	}

	public class SpriteRenderer : Renderer {
		public Sprite sprite;

		public override Bounds bounds {
			get {
				Vector3 scale = transform.localScale;
				return new Bounds(new Vector3(sprite.bounds.size.x * scale.x, sprite.bounds.size.y * scale.y, 0));
			}
		}
	}
}
