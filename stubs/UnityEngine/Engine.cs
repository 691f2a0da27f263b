// Stand-in for the Unity engine's player loop: holds one scene at a time, loads the scenes that the
// host registers, and runs frames (Start, Update, coroutines, triggers, tweens, then destruction).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		/// <summary>
		/// In this stub every frame advances time by exactly this much, unlike Unity, where the
		/// frame time varies with how long each frame takes.
		/// </summary>
		public const float FrameTime = 1f / 60f;

		static readonly List<GameObject> objects = new List<GameObject>();
		static readonly Dictionary<string, Action> levels = new Dictionary<string, Action>();
		static readonly List<GameObject> doomed = new List<GameObject>();
		static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();
		static string pendingLevel;
		static bool loading;

		public static string LoadedLevel { get; private set; }

		public static GameObject[] Objects
		{
			get { return objects.ToArray(); }
		}

		internal static List<GameObject> SceneObjects
		{
			get { return objects; }
		}

		/// <summary>Registers the code that builds a scene, as a scene file would be in Unity.</summary>
		public static void AddLevel(string levelName, Action build)
		{
			levels[levelName] = build;
		}

		/// <summary>Ends the scene that runs, builds the named one, then wakes its active objects.</summary>
		public static void LoadLevel(string levelName)
		{
			// Called directly, this swaps scenes at once, unlike Unity, where a newly loaded scene
			// takes over only at the next frame; RequestLevel defers the load to the end of Step
			// instead.
			foreach (GameObject gameObject in objects.ToArray())
			{
				foreach (MonoBehaviour behaviour in BehavioursOf(gameObject))
				{
					behaviour.SetEnabledState(false);
					if (behaviour.awoken)
					{
						behaviour.Call("OnDestroy");
					}
				}
				gameObject.destroyed = true;
			}
			objects.Clear();
			doomed.Clear();
			touching.Clear();
			DG.Tweening.DOTween.KillAll();
			pendingLevel = null;

			loading = true;
			levels[levelName]();
			loading = false;
			LoadedLevel = levelName;
			foreach (GameObject gameObject in objects.ToArray())
			{
				if (gameObject.activeInHierarchy)
				{
					Wake(gameObject);
				}
			}
		}

		internal static void RequestLevel(string levelName)
		{
			if (!levels.ContainsKey(levelName))
			{
				Debug.Log("No level named '" + levelName + "' in this build; nothing loaded");
				return;
			}
			pendingLevel = levelName;
		}

		/// <summary>Takes an object and its children out of the scene: a prefab's components never run.</summary>
		public static GameObject Prefab(GameObject gameObject)
		{
			objects.Remove(gameObject);
			gameObject.inScene = false;
			foreach (GameObject child in gameObject.children)
			{
				Prefab(child);
			}
			return gameObject;
		}

		/// <summary>Runs one frame of 1/60 s of unscaled time.</summary>
		public static void Step()
		{
			Time.Advance(FrameTime);

			bool startedAny = true;
			while (startedAny)
			{
				startedAny = false;
				foreach (MonoBehaviour behaviour in Behaviours())
				{
					if (behaviour.enableCalled && !behaviour.started)
					{
						behaviour.started = true;
						startedAny = true;
						behaviour.Call("Start");
					}
				}
			}

			foreach (MonoBehaviour behaviour in Behaviours())
			{
				if (behaviour.enableCalled && behaviour.started)
				{
					behaviour.Call("Update");
				}
			}

			foreach (MonoBehaviour behaviour in Behaviours())
			{
				foreach (Coroutine coroutine in behaviour.coroutines.ToArray())
				{
					if (behaviour.coroutines.Contains(coroutine) && coroutine.Ready)
					{
						coroutine.Step();
					}
				}
				behaviour.coroutines.RemoveAll(coroutine => coroutine.done);
			}

			// In this stub trigger messages come after Update and coroutines, unlike Unity, which
			// sends them in its physics step before Update; any two enabled circles can trigger
			// here, with no Rigidbody2D needed as Unity requires.
			CheckTriggers();
			DG.Tweening.DOTween.Step(Time.deltaTime);

			foreach (GameObject gameObject in doomed.ToArray())
			{
				Kill(gameObject);
			}
			doomed.Clear();

			if (pendingLevel != null)
			{
				LoadLevel(pendingLevel);
			}
		}

		internal static void Register(GameObject gameObject)
		{
			gameObject.inScene = true;
			objects.Add(gameObject);
		}

		internal static void ComponentAdded(Component component)
		{
			if (!loading && component is MonoBehaviour behaviour && component.gameObject.inScene && component.gameObject.activeInHierarchy)
			{
				WakeBehaviour(behaviour);
			}
		}

		internal static void ActiveChanged(GameObject gameObject, bool active)
		{
			if (loading || !gameObject.inScene)
			{
				return;
			}
			if (active)
			{
				Activate(gameObject);
			}
			else
			{
				Deactivate(gameObject);
			}
		}

		internal static void MarkDestroyed(Object obj)
		{
			GameObject gameObject = (GameObject)obj;
			if (!doomed.Contains(gameObject))
			{
				doomed.Add(gameObject);
			}
		}

		internal static GameObject Clone(GameObject original)
		{
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			bool wasLoading = loading;
			loading = true;
			GameObject copy = CloneTree(original, null, map);
			loading = wasLoading;
			copy.name = original.name + "(Clone)";
			foreach (Object cloned in map.Values)
			{
				if (cloned is Component component && !(component is Transform))
				{
					Repoint(component, map);
				}
			}
			if (!loading && copy.activeInHierarchy)
			{
				Activate(copy);
			}
			return copy;
		}

		static GameObject CloneTree(GameObject source, GameObject parent, Dictionary<Object, Object> map)
		{
			GameObject copy = new GameObject(source.name);
			copy.tag = source.tag;
			copy.SetActive(source.activeSelf);
			if (parent != null)
			{
				copy.parentObject = parent;
				parent.children.Add(copy);
			}
			copy.transform.localPosition = source.transform.localPosition;
			copy.transform.localRotation = source.transform.localRotation;
			copy.transform.localScale = source.transform.localScale;
			map[source] = copy;
			map[source.transform] = copy.transform;
			foreach (Component component in source.components)
			{
				if (!(component is Transform))
				{
					Component clone = component.CloneFor(copy);
					copy.components.Add(clone);
					map[component] = clone;
				}
			}
			foreach (GameObject child in source.children)
			{
				CloneTree(child, copy, map);
			}
			return copy;
		}

		/// <summary>Points a clone's references to parts of the original at the clone's own parts.</summary>
		static void Repoint(Component component, Dictionary<Object, Object> map)
		{
			for (Type type = component.GetType(); type != typeof(Component); type = type.BaseType)
			{
				foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					object value = field.GetValue(component);
					if (value is Object reference && map.TryGetValue(reference, out Object mapped))
					{
						field.SetValue(component, mapped);
					}
					else if (value is Object[] array)
					{
						Array copy = (Array)array.Clone();
						for (int i = 0; i < array.Length; i++)
						{
							if (array[i] != null && map.TryGetValue(array[i], out Object element))
							{
								copy.SetValue(element, i);
							}
						}
						field.SetValue(component, copy);
					}
				}
			}
		}

		static void Wake(GameObject gameObject)
		{
			foreach (MonoBehaviour behaviour in BehavioursOf(gameObject))
			{
				WakeBehaviour(behaviour);
			}
		}

		static void WakeBehaviour(MonoBehaviour behaviour)
		{
			if (!behaviour.awoken)
			{
				behaviour.awoken = true;
				behaviour.Call("Awake");
			}
			if (behaviour.enabled && behaviour.gameObject.activeInHierarchy)
			{
				behaviour.SetEnabledState(true);
			}
		}

		static void Activate(GameObject gameObject)
		{
			Wake(gameObject);
			foreach (GameObject child in gameObject.children.ToArray())
			{
				if (child.activeSelf)
				{
					Activate(child);
				}
			}
		}

		static void Deactivate(GameObject gameObject)
		{
			foreach (MonoBehaviour behaviour in BehavioursOf(gameObject))
			{
				behaviour.SetEnabledState(false);
				behaviour.StopAllCoroutines();
			}
			foreach (GameObject child in gameObject.children.ToArray())
			{
				if (child.activeSelf)
				{
					Deactivate(child);
				}
			}
		}

		static void Kill(GameObject gameObject)
		{
			if (gameObject.destroyed)
			{
				return;
			}
			foreach (GameObject child in gameObject.children.ToArray())
			{
				Kill(child);
			}
			foreach (MonoBehaviour behaviour in BehavioursOf(gameObject))
			{
				behaviour.SetEnabledState(false);
				if (behaviour.awoken)
				{
					behaviour.Call("OnDestroy");
				}
				behaviour.destroyed = true;
			}
			gameObject.destroyed = true;
			objects.Remove(gameObject);
			if (gameObject.parentObject != null)
			{
				gameObject.parentObject.children.Remove(gameObject);
			}
		}

		/// <summary>Sends OnTriggerEnter2D and OnTriggerExit2D when two active circles start or stop overlapping.</summary>
		static void CheckTriggers()
		{
			List<Collider2D> colliders = new List<Collider2D>();
			foreach (GameObject gameObject in objects)
			{
				// Only the first Collider2D on each object counts in this stub, unlike Unity,
				// where every collider on an object takes part.
				Collider2D collider = gameObject.GetComponent<Collider2D>();
				if (collider != null && collider.enabled && gameObject.activeInHierarchy && !doomed.Contains(gameObject))
				{
					colliders.Add(collider);
				}
			}
			HashSet<(Collider2D, Collider2D)> now = new HashSet<(Collider2D, Collider2D)>();
			for (int i = 0; i < colliders.Count; i++)
			{
				for (int j = i + 1; j < colliders.Count; j++)
				{
					if (colliders[i].Overlaps(colliders[j]))
					{
						now.Add((colliders[i], colliders[j]));
					}
				}
			}
			foreach ((Collider2D a, Collider2D b) in now)
			{
				if (!touching.Contains((a, b)))
				{
					SendTrigger("OnTriggerEnter2D", a, b);
				}
			}
			foreach ((Collider2D a, Collider2D b) in touching)
			{
				if (!now.Contains((a, b)))
				{
					SendTrigger("OnTriggerExit2D", a, b);
				}
			}
			touching = now;
		}

		static void SendTrigger(string message, Collider2D a, Collider2D b)
		{
			if (!a.gameObject.activeInHierarchy || !b.gameObject.activeInHierarchy)
			{
				return;
			}
			foreach (MonoBehaviour behaviour in BehavioursOf(a.gameObject))
			{
				behaviour.Call(message, b);
			}
			foreach (MonoBehaviour behaviour in BehavioursOf(b.gameObject))
			{
				behaviour.Call(message, a);
			}
		}

		internal static List<MonoBehaviour> BehavioursOf(GameObject gameObject)
		{
			List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
			foreach (Component component in gameObject.components)
			{
				if (component is MonoBehaviour behaviour)
				{
					behaviours.Add(behaviour);
				}
			}
			return behaviours;
		}

		/// <summary>The behaviours of the objects that are active when the phase begins.</summary>
		static List<MonoBehaviour> Behaviours()
		{
			List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
			foreach (GameObject gameObject in objects)
			{
				if (gameObject.activeInHierarchy)
				{
					behaviours.AddRange(BehavioursOf(gameObject));
				}
			}
			return behaviours;
		}
	}

	/// <summary>A running coroutine: waits a frame on null, or scaled seconds on WaitForSeconds.</summary>
	public class Coroutine
	{
		readonly IEnumerator routine;
		int resumeFrame;
		double resumeTime;
		internal bool done;

		internal Coroutine(IEnumerator routine)
		{
			this.routine = routine;
		}

		internal bool Ready
		{
			get { return !done && Time.frameCount >= resumeFrame && Time.timeAsDouble >= resumeTime; }
		}

		internal void Step()
		{
			if (!routine.MoveNext())
			{
				done = true;
				return;
			}
			// In this stub any yielded value other than WaitForSeconds, such as a Coroutine, waits
			// just one frame, unlike Unity, which waits for a yielded Coroutine to finish.
			WaitForSeconds wait = routine.Current as WaitForSeconds;
			resumeFrame = Time.frameCount + 1;
			resumeTime = wait == null ? 0 : Time.timeAsDouble + wait.seconds;
		}
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}
}
