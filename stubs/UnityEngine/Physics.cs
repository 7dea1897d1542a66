// Stand-in of the Unity engine (UnityEngine): physics settings, colliders, character controller, rigidbody and particles, for building and running the mod outside Unity. Not Unity's code; it simulates nothing.
namespace UnityEngine
{
	public static class Physics
	{
		public static Vector3 gravity { get; set; } = new Vector3(0f, -9.81f, 0f);

		public static void IgnoreCollision(Collider collider1, Collider collider2)
		{
		}
	}

	public enum CollisionFlags
	{
		None = 0
	}

	public class Collider : Component
	{
		public bool enabled { get; set; } = true;
	}

	public class CharacterController : Collider
	{
		public CollisionFlags Move(Vector3 motion)
		{
			transform.position += motion;
			return CollisionFlags.None;
		}
	}

	public sealed class Rigidbody : Component
	{
		public bool isKinematic { get; set; }
		public bool useGravity { get; set; } = true;
	}

	public sealed class ParticleSystem : Component
	{
		public bool enableEmission { get; set; } = true;
	}
}
