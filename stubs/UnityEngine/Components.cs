// Stand-in for the Unity engine: the built-in components that the game's scripts use. Animators have
// no controller asset, agents walk straight lines, sounds are printed and nothing is drawn.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Animator : Behaviour
	{
		Dictionary<string, bool> bools = new Dictionary<string, bool>();
		HashSet<string> triggers = new HashSet<string>();
		string state = "";

		public bool GetBool(string name) { return bools.TryGetValue(name, out bool v) && v; }
		public void SetBool(string name, bool value) { bools[name] = value; }
		public void SetTrigger(string name) { triggers.Add(name); }

		// With no controller the state changes only here.
		public void Play(string stateName) { state = stateName; }

		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
		{
			return new AnimatorStateInfo { nameHash = StringToHash("Base Layer." + state) };
		}

		public static int StringToHash(string name) { return name.GetHashCode(); }

		internal override void Copied()
		{
			bools = new Dictionary<string, bool>(bools);
			triggers = new HashSet<string>(triggers);
		}

		public override string ToString()
		{
			return "Animator state " + state + ", " + string.Join(" ", bools.Select(b => b.Key + "=" + b.Value)) + ", triggers " + string.Join(" ", triggers);
		}
	}

	public struct AnimatorStateInfo
	{
		public int nameHash;
	}

	public class Animation : Behaviour
	{
		public string playing;

		public void Play(string animation) { playing = animation; }
	}

	// Walks its object in a straight line toward the destination, at speed, until within stoppingDistance.
	// A new destination's path is found by the end of the next frame; until then the old path is read.
	public class NavMeshAgent : Behaviour
	{
		public float speed = 3.5f;
		public float stoppingDistance;
		public bool autoBraking = true;
		public bool autoRepath = true;
		public bool stopped;
		Vector3 target, asked;
		bool hasPath;
		int askedIn = -1;

		public bool pathPending { get { return askedIn >= 0; } }

		public Vector3 destination
		{
			get { return hasPath ? target : transform.position; }
			set { asked = value; if (askedIn < 0) askedIn = Time.frameCount; }
		}

		// An agent that has walked up to its stopping distance has arrived, float residue aside.
		public float remainingDistance
		{
			get
			{
				float left = hasPath ? Vector3.Distance(transform.position, target) : 0;
				return left - stoppingDistance < 0.001f ? Math.Min(left, stoppingDistance) : left;
			}
		}

		public void Stop(bool stopUpdates) { stopped = true; }
		public void Resume() { stopped = false; }

		internal override void Tick()
		{
			if (pathPending && Time.frameCount > askedIn + 1) { target = asked; hasPath = true; askedIn = -1; }
			Vector3 way = target - transform.position;
			float left = remainingDistance - stoppingDistance;
			if (stopped || left <= 0) return;
			if (way.x != 0 || way.z != 0) transform.rotation = Quaternion.LookRotation(new Vector3(way.x, 0, way.z));
			transform.position += way.normalized * Math.Min(speed * Time.deltaTime, left);
		}

		public override string ToString()
		{
			return "NavMeshAgent destination " + destination + ", speed " + speed + ", remaining " + remainingDistance + (stopped ? ", stopped" : "");
		}
	}

	// Playing prints "sound: CLIP".
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1;

		public void Play() { Sound(clip, volume); }
		public void PlayOneShot(AudioClip clip) { Sound(clip, volume); }
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position) { Sound(clip, 1); }

		static void Sound(AudioClip clip, float volume)
		{
			if (clip && volume > 0 && AudioListener.volume > 0 && !AudioListener.pause) Console.WriteLine("sound: " + clip.name);
		}
	}

	public class AudioClip : Object
	{
		public AudioClip(string name) { this.name = name; }
	}

	public static class AudioListener
	{
		public static bool pause;
		public static float volume = 1;
	}

	public class Material : Object
	{
	}

	public class RenderTexture : Object
	{
		// The frame it holds, and the material it was last drawn through.
		public int frame;
		public Material material;
	}

	public static class Graphics
	{
		public static void Blit(RenderTexture source, RenderTexture dest, Material mat)
		{
			dest.frame = source.frame;
			dest.material = mat;
		}
	}

	public class Collider : Component
	{
	}

	public class SphereCollider : Collider
	{
		public Vector3 center;
		public float radius = 0.5f;
	}

	public struct RaycastHit
	{
		public Vector3 point;
		public float distance;
		public Collider collider;
		public Transform transform { get { return collider ? collider.transform : null; } }
	}

	public static class Physics
	{
		// The nearest sphere collider along the ray; a collider round the origin is not hit.
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = new RaycastHit();
			Vector3 d = direction.normalized;
			foreach (GameObject o in EngineLoop.objects)
			{
				SphereCollider s = o.GetComponent<SphereCollider>();
				if (!s || !o.activeInHierarchy) continue;
				Vector3 oc = origin - (s.transform.position + s.center);
				float b = Vector3.Dot(oc, d), c = Vector3.Dot(oc, oc) - s.radius * s.radius;
				if (c <= 0 || b * b < c) continue;
				float t = -b - (float)Math.Sqrt(b * b - c);
				if (t < 0 || t > maxDistance || hitInfo.collider && t >= hitInfo.distance) continue;
				hitInfo = new RaycastHit { point = origin + d * t, distance = t, collider = s };
			}
			return hitInfo.collider;
		}
	}

	public enum ForceMode { Impulse }

	public class Rigidbody : Component
	{
		public float mass = 1;
		public Vector3 velocity;

		public void AddForce(Vector3 force, ForceMode mode) { velocity += force / mass; }
	}
}
