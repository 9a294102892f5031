// Stand-in for the Unity engine's built-in components and assets (not Unity): sound, cameras, lights,
// renderers, animation, navigation and particles, keeping the state the game sets and reads. Nothing is
// drawn or heard; art is a named placeholder.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Texture : Object
	{
		public Texture(string name)
		{
			this.name = name;
		}
	}

	public class Material : Object
	{
		public Material(string name)
		{
			this.name = name;
		}
	}

	public class AudioClip : Object
	{
		public float length;

		public AudioClip(string name, float length)
		{
			this.name = name;
			this.length = length;
		}
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1;

		public bool isPlaying { get; private set; }

		public void Play()
		{
			isPlaying = true;
		}

		public void Stop()
		{
			isPlaying = false;
		}
	}

	public class AudioListener : Behaviour { }

	public class Camera : Behaviour
	{
		public Rect rect = new Rect(0, 0, 1, 1);
		public float depth, farClipPlane = 1000;
	}

	public class Light : Behaviour
	{
		public float intensity = 1;
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material material;
	}

	public class SkinnedMeshRenderer : Renderer { }

	public class ParticleEmitter : Behaviour
	{
		public bool emit = true;
	}

	public class Animator : Behaviour
	{
		public bool applyRootMotion;
		public readonly Dictionary<string, object> parameters = new Dictionary<string, object>();

		public void SetBool(string name, bool value)
		{
			parameters[name] = value;
		}

		public void SetFloat(string name, float value)
		{
			parameters[name] = value;
		}
	}

	public class AnimationState
	{
		public string name;
		public float time, length, speed = 1;
	}

	/// <summary>Plays one clip from its state's time at its speed until it passes either end.</summary>
	public class Animation : Behaviour
	{
		readonly List<AnimationState> states = new List<AnimationState>();
		AnimationState playing;

		/// <summary>For the host's scenes: a clip of this length.</summary>
		public void AddClip(string name, float length)
		{
			states.Add(new AnimationState { name = name, length = length });
		}

		public AnimationState this[string name]
		{
			get { return states.FirstOrDefault(s => s.name == name); }
		}

		public bool isPlaying
		{
			get { return playing != null; }
		}

		public bool IsPlaying(string name)
		{
			return playing != null && playing.name == name;
		}

		public void Play()
		{
			playing = states.FirstOrDefault();
		}

		public void Play(string name)
		{
			playing = this[name];
		}

		public void CrossFade(string name)
		{
			Play(name);
		}

		void Update()
		{
			if (playing == null)
				return;
			playing.time += Time.deltaTime * playing.speed;
			if (playing.time > playing.length || playing.time < 0)
			{
				playing.time = 0;
				playing = null;
			}
		}
	}

	/// <summary>Goes straight to its destination at its speed, stopping within stoppingDistance.</summary>
	public class NavMeshAgent : Behaviour
	{
		public float speed = 3.5f, stoppingDistance;
		public Vector3 destination;
		public bool pathPending;
		bool hasPath;
		Vector3 moving;

		public void SetDestination(Vector3 target)
		{
			destination = target;
			pathPending = true;
		}

		public float remainingDistance
		{
			get { return hasPath ? Vector3.Distance(transform.position, destination) : 0; }
		}

		public Vector3 velocity
		{
			get { return enabled ? moving : Vector3.zero; }
		}

		void Update()
		{
			// The path is worked out on the agent's next frame; until then there is none to measure.
			hasPath |= pathPending;
			pathPending = false;
			float left = remainingDistance - stoppingDistance, step = speed * Time.deltaTime;
			moving = Vector3.zero;
			if (left <= 0)
				return;
			Vector3 way = destination - transform.position;
			moving = way * (speed / way.magnitude);
			transform.position = step >= remainingDistance ? destination : transform.position + moving * Time.deltaTime;
		}
	}
}
