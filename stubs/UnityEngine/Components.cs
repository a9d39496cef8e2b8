// Stand-in for Unity's built-in components the scripts touch that only hold data here: Camera (Camera.main is
// the object tagged MainCamera), AudioSource (plays nothing), ParticleSystem, LineRenderer, TrailRenderer,
// BoxCollider2D, Canvas, CanvasGroup, and RectTransformUtility (world units are screen pixels).
using System.Linq;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		// The scene's main camera; a scene without one gets one (every scene of the game has it).
		public static Camera main
		{
			get
			{
				var go = Engine.AllObjects().FirstOrDefault(g => g.activeInHierarchy && g.tag == "MainCamera");
				if (go == null) go = new GameObject("Main Camera") { tag = "MainCamera" };
				return go.GetComponent<Camera>();
			}
		}
		public Vector3 ScreenToWorldPoint(Vector3 position) => position;
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1;
		public void Play() { }
		public void PlayOneShot(AudioClip clip) { }
		public void Stop() { }
	}

	public class ParticleSystem : Component
	{
		public void Play() { }
	}

	public class Renderer : Component
	{
		[SerializeField] bool m_Enabled = true;
		public bool enabled { get => m_Enabled; set => m_Enabled = value; }
		public int sortingLayerID { get; set; }
	}

	public class LineRenderer : Renderer
	{
		Vector3[] points = new Vector3[0];
		public int positionCount { get => points.Length; set => System.Array.Resize(ref points, value); }
		public void SetPosition(int index, Vector3 position) => points[index] = position;
	}

	public class TrailRenderer : Renderer { }

	public class BoxCollider2D : Behaviour
	{
		public Vector2 size = Vector2.one;
	}

	public class CanvasGroup : Component
	{
		public float alpha = 1;
		public bool interactable = true;
	}

	[System.Serializable]
	public class RectOffset
	{
		public int left;
	}

	public static class RectTransformUtility
	{
		public static bool ScreenPointToLocalPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector2 localPoint)
		{
			localPoint = rect.InverseTransformPoint(screenPoint);
			return true;
		}
	}
}
