// Stand-in for the Unity engine's built-in components that the scripts use: ParticleSystem (alive for
// its duration, nothing drawn), Renderer, Collider2D (a trigger circle), and audio that prints what
// plays instead of sounding.
using System;

namespace UnityEngine
{
	public class ParticleSystem : Component
	{
		public float duration = 1;
		public bool loop;

		bool playing;
		bool paused;
		double startTime;

		public Renderer renderer
		{
			get { return GetComponent<Renderer>(); }
		}

		internal override void OnAdded()
		{
			gameObject.AddComponent<Renderer>();
		}

		/// <summary>True while playing and not paused.</summary>
		public bool isPlaying
		{
			get { return playing && !paused; }
		}

		public void Play()
		{
			if (!paused)
			{
				startTime = Time.timeAsDouble;
			}
			playing = true;
			paused = false;
		}

		public void Pause()
		{
			paused = playing;
		}

		public void Stop()
		{
			playing = false;
			paused = false;
		}

		public void Clear()
		{
			startTime = Time.timeAsDouble;
		}

		/// <summary>True while playing and within its duration (or looping or paused), or a child system is.</summary>
		public bool IsAlive(bool withChildren = true)
		{
			if (playing && (loop || paused || Time.timeAsDouble - startTime < duration))
			{
				return true;
			}
			if (withChildren)
			{
				foreach (GameObject child in gameObject.children)
				{
					ParticleSystem system = child.GetComponent<ParticleSystem>();
					if (system != null && system.IsAlive(true))
					{
						return true;
					}
				}
			}
			return false;
		}
	}

	public class Renderer : Component
	{
		public string sortingLayerName = "Default";
		public int sortingOrder;
	}

	/// <summary>A trigger circle of radius world units around the object's position plus offset.</summary>
	public class Collider2D : Behaviour
	{
		public float radius = 0.5f;
		public Vector2 offset;

		Vector3 Center
		{
			get { return transform.position + new Vector3(offset.x, offset.y); }
		}

		internal bool Overlaps(Collider2D other)
		{
			Vector3 between = Center - other.Center;
			between.z = 0;
			return between.magnitude < radius + other.radius;
		}
	}

	public class AudioClip : Object
	{
		public AudioClip(string name)
		{
			this.name = name;
		}
	}

	/// <summary>Prints each clip it plays.</summary>
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;

		public void Play()
		{
			Console.WriteLine("music: " + clip.name + (loop ? " (looping)" : ""));
		}

		public void PlayOneShot(AudioClip oneShot)
		{
			Console.WriteLine("sound: " + oneShot.name);
		}
	}
}
