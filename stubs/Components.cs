// Stand-in for Unity's built-in components (UnityEngine): audio, renderers, colliders, physics, camera,
// navigation, animation and the Android bridge, with only the members that the game's scripts call.
// There is no sound device, level geometry, renderer, state machine or Java here.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		public float volume = 1;

		public void Play() { }

		public void PlayOneShot(AudioClip clip) { }
	}

	public class MeshRenderer : Behaviour { }

	public class SkinnedMeshRenderer : Behaviour { }

	public class BoxCollider : Behaviour { }

	public class Collision { }

	public struct LayerMask
	{
		public int value;
	}

	public static class Physics
	{
		/// <summary>No level geometry here: nothing blocks the line.</summary>
		public static bool Linecast(Vector3 start, Vector3 end, LayerMask layerMask)
		{
			return false;
		}
	}

	/// <summary>Moves its object by its velocity each frame.</summary>
	public class Rigidbody : Component
	{
		public Vector3 velocity;

		internal override void Tick()
		{
			transform.position += velocity * Time.deltaTime;
		}
	}

	public static class Screen
	{
		public static int width { get { return 800; } }
		public static int height { get { return 480; } }
	}

	public class Camera : Behaviour
	{
		public float fieldOfView = 60;

		/// <summary>A plain perspective projection: pixels from the bottom left, z the depth.</summary>
		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 p = transform.InverseTransformPoint(position);
			float f = Screen.height / 2f / (float)Math.Tan(fieldOfView / 2 / Mathf.Rad2Deg);
			return new Vector3(Screen.width / 2f + p.x / p.z * f, Screen.height / 2f + p.y / p.z * f, p.z);
		}
	}

	/// <summary>Walks its object in a straight line toward the destination until it is within the
	/// stopping distance.</summary>
	public class NavMeshAgent : Behaviour
	{
		public float speed = 3.5f;
		public float stoppingDistance;
		bool hasPath;
		bool stopped;
		Vector3 destination;

		public bool SetDestination(Vector3 target)
		{
			destination = target;
			hasPath = true;
			stopped = false;
			return true;
		}

		public float remainingDistance { get { return hasPath ? Vector3.Distance(transform.position, destination) : 0; } }

		public Vector3 desiredVelocity
		{
			get
			{
				float left = remainingDistance;
				return hasPath && !stopped && left > stoppingDistance ? (destination - transform.position) * (speed / left) : Vector3.zero;
			}
		}

		public void Stop()
		{
			stopped = true;
		}

		public void ResetPath()
		{
			hasPath = false;
		}

		internal override void Tick()
		{
			Vector3 velocity = desiredVelocity;
			if (!enabled || velocity.magnitude == 0) return;
			float step = Math.Min(speed * Time.deltaTime, remainingDistance - stoppingDistance);
			transform.position += velocity * (step / speed);
		}
	}

	public struct AnimatorStateInfo
	{
		internal string name;
		public float normalizedTime;

		public int nameHash { get { return Animator.StringToHash(name ?? ""); } }

		/// <summary>Takes the full name ("Base Layer.run") or the short one ("run").</summary>
		public bool IsName(string stateName)
		{
			return name == stateName || name == "Base Layer." + stateName;
		}
	}

	/// <summary>Keeps its parameters and the state last played; there is no state machine, so the
	/// host plays the states and sends the animation events. normalizedTime counts seconds in the
	/// state.</summary>
	public class Animator : Behaviour
	{
		static Dictionary<int, string> names = new Dictionary<int, string>();
		internal Dictionary<string, object> parameters = new Dictionary<string, object>();
		internal AnimatorStateInfo state;

		public static int StringToHash(string name)
		{
			int hash = name.GetHashCode();
			names[hash] = name;
			return hash;
		}

		public void SetBool(string name, bool value)
		{
			parameters[name] = value;
		}

		public void SetFloat(string name, float value)
		{
			parameters[name] = value;
		}

		public void Play(string stateName)
		{
			state.name = stateName.StartsWith("Base Layer.") ? stateName : "Base Layer." + stateName;
			state.normalizedTime = 0;
		}

		public void Play(int stateNameHash)
		{
			string name;
			if (names.TryGetValue(stateNameHash, out name)) Play(name);
		}

		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
		{
			return state;
		}

		public AnimatorStateInfo GetNextAnimatorStateInfo(int layerIndex)
		{
			return state;
		}

		internal override void Tick()
		{
			state.normalizedTime += Time.deltaTime;
		}

		internal override Component Clone(GameObject owner)
		{
			Animator copy = (Animator)base.Clone(owner);
			copy.parameters = new Dictionary<string, object>(parameters);
			return copy;
		}
	}

	/// <summary>No Java here: calls give nothing back, and throw nothing.</summary>
	public class AndroidJavaObject
	{
		public AndroidJavaObject(string className) { }

		public T GetStatic<T>(string fieldName)
		{
			return typeof(T) == typeof(AndroidJavaObject) ? (T)(object)new AndroidJavaObject(fieldName) : default(T);
		}

		public T Call<T>(string methodName, params object[] args)
		{
			return default(T);
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) { }
	}
}
