// Stand-in for Unity's built-in components. Rigidbody is all the physics there is: gravity and
// forces move a body that isn't kinematic; triggers and collisions are reported by the host.
// Sound, animation, particles and the camera only keep their state.
namespace UnityEngine
{
	public sealed class Rigidbody : Component
	{
		public Vector3 velocity;
		public Vector3 angularVelocity;
		public bool isKinematic;
		Vector3 force;

		public void AddForce(Vector3 f) { force += f; }
		public void AddRelativeTorque(Vector3 torque) { angularVelocity += transform.rotation * torque; }

		internal void Step(float dt)
		{
			if (!isKinematic)
			{
				velocity += (Physics.gravity + force) * dt;
				transform.position += velocity * dt;
			}
			force = Vector3.zero;
		}
	}

	public sealed class AudioClip : Object
	{
		public AudioClip(string name) { this.name = name; }
	}

	public sealed class AudioSource : Component
	{
		public AudioClip clip;
		public float volume = 1f;
		// What the last Play played, and how many times Play was called.
		public AudioClip played;
		public int playCount;

		public void Play()
		{
			played = clip;
			playCount++;
		}
	}

	public sealed class Animation : Component
	{
		public bool isPlaying;

		public void Play() { isPlaying = true; }
	}

	public sealed class ParticleSystem : Component
	{
		public int particleCount;

		public void Emit(int count) { particleCount += count; }
	}

	public sealed class Camera : Component
	{
		public float fieldOfView = 60f;
	}

	public sealed class Collider : Component
	{
	}

	public struct ContactPoint
	{
		public Vector3 point;
	}

	public sealed class Collision
	{
		public Vector3 relativeVelocity;
		public ContactPoint[] contacts;
		public GameObject gameObject;
	}
}
