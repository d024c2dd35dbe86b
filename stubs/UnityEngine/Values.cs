// Stand-in for Unity's value types and maths: Mathf, Random, Vector3, Color, Color32, and
// Physics with colliders that are horizontal planes at their transform's height.
namespace UnityEngine
{
	public static class Mathf
	{
		public const float NegativeInfinity = float.NegativeInfinity;
		public static int RoundToInt(float f) => (int)System.Math.Round(f);
		public static float Clamp01(float value) => value < 0f ? 0f : value > 1f ? 1f : value;
		public static float Sign(float f) => f >= 0f ? 1f : -1f;
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random();

		/// <summary>Both ends are included.</summary>
		public static float Range(float min, float max) => min + (max - min) * (float)(random.Next(int.MaxValue) / (double)(int.MaxValue - 1));

		/// <summary>The larger end is excluded; equal ends give min.</summary>
		public static int Range(int min, int max) => min < max ? random.Next(min, max) : min > max ? random.Next(max + 1, min + 1) : min;

		public static int RandomRange(int min, int max) => Range(min, max);
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 down => new Vector3(0f, -1f, 0f);
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color(float r, float g, float b, float a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static Color white => new Color(1f, 1f, 1f, 1f);
		public static Color black => new Color(0f, 0f, 0f, 1f);
	}

	public struct Color32
	{
		public byte r, g, b, a;

		public Color32(byte r, byte g, byte b, byte a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		static byte Byte(float f) => (byte)Mathf.RoundToInt(Mathf.Clamp01(f) * 255f);
		public static implicit operator Color32(Color c) => new Color32(Byte(c.r), Byte(c.g), Byte(c.b), Byte(c.a));

		public static Color32 Lerp(Color32 a, Color32 b, float t)
		{
			t = Mathf.Clamp01(t);
			return new Color32((byte)(a.r + (b.r - a.r) * t), (byte)(a.g + (b.g - a.g) * t), (byte)(a.b + (b.b - a.b) * t), (byte)(a.a + (b.a - a.a) * t));
		}
	}

	/// <summary>
	/// Empty in this stub, unlike Unity's Collider, which has members such as bounds, enabled and
	/// isTrigger; Raycast below reads only each collider's transform height.
	/// </summary>
	public class Collider : Component
	{
	}

	public struct RaycastHit
	{
		public Vector3 point;
	}

	public static class Physics
	{
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit)
		{
			hit = default;
			float nearest = float.PositiveInfinity;
			foreach (Collider c in Object.FindObjectsOfType(typeof(Collider)))
			{
				float height = c.transform.position.y;
				float t = (height - origin.y) / direction.y;
				if (t >= 0f && t < nearest)
				{
					nearest = t;
					// Only point is filled, unlike Unity, which also sets the hit's distance,
					// normal and collider.
					hit.point = new Vector3(origin.x + direction.x * t, height, origin.z + direction.z * t);
				}
			}
			return nearest < float.PositiveInfinity;
		}
	}
}
