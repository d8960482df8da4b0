// Stand-in for the Unity engine (UnityEngine): 2D bodies, box colliders, line casts and layers.
namespace UnityEngine
{
	/// <summary>
	/// Engine moves each body on an active object by velocity * deltaTime after the FixedUpdates.
	/// </summary>
	public class Rigidbody2D : Component
	{
		public Vector2 velocity;
	}

	public class BoxCollider2D : Behaviour
	{
		public Vector2 size = new Vector2(1, 1);
	}

	public struct RaycastHit2D
	{
		public Transform transform;
	}

	public static class Physics2D
	{
		/// <summary>
		/// The box nearest to start that the line crosses, among active objects whose layer is in
		/// layerMask; transform is null when nothing is hit.
		/// </summary>
		public static RaycastHit2D Linecast(Vector2 start, Vector2 end, int layerMask)
		{
			RaycastHit2D hit = new RaycastHit2D();
			float nearest = float.MaxValue;
			foreach (BoxCollider2D box in Engine.Components<BoxCollider2D>(false))
			{
				if (!box.enabled || (layerMask & (1 << box.gameObject.layer)) == 0)
				{
					continue;
				}
				Vector3 scale = box.transform.lossyScale;
				Vector2 center = box.transform.position;
				float enter = Enter(start.x, end.x, center.x, box.size.x * Math.Abs(scale.x) / 2, 0, 1);
				enter = Enter(start.y, end.y, center.y, box.size.y * Math.Abs(scale.y) / 2, enter, 1);
				if (enter < nearest)
				{
					nearest = enter;
					hit.transform = box.transform;
				}
			}
			return hit;
		}

		// Where along the line (0 to 1) it enters the slab center +- half on one axis, given the
		// part already inside on the other; MaxValue when it misses.
		static float Enter(float from, float to, float center, float half, float enter, float exit)
		{
			float d = to - from;
			if (d == 0)
			{
				return Math.Abs(from - center) <= half ? enter : float.MaxValue;
			}
			float a = (center - half - from) / d;
			float b = (center + half - from) / d;
			enter = Math.Max(enter, Math.Min(a, b));
			exit = Math.Min(exit, Math.Max(a, b));
			return enter <= exit ? enter : float.MaxValue;
		}
	}

	public static class LayerMask
	{
		// "simpleBlock" is the first user layer; other names are unknown.
		public static int NameToLayer(string layerName)
		{
			return layerName == "simpleBlock" ? 8 : -1;
		}
	}
}
