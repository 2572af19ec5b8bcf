// Stand-in for the Unity engine's frame loop and object lifecycle: not the real Unity engine.
// The host drives it with Engine.Frame / Engine.Run; tests clear it with Engine.Reset.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		private const BindingFlags AnyMember = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
		private static readonly List<GameObject> scene = new List<GameObject>();
		private static readonly List<Coroutine> coroutines = new List<Coroutine>();
		private static readonly List<KeyValuePair<Object, float>> pendingDestroys = new List<KeyValuePair<Object, float>>();
		private static readonly Dictionary<Type, Dictionary<string, MethodInfo>> methods = new Dictionary<Type, Dictionary<string, MethodInfo>>();
		private static bool inEndOfFrame;

		public const float FrameTime = 0.02f;

		/// <summary>
		/// One frame: time, pending Starts, Updates, coroutines, end-of-frame coroutines, due
		/// destroys, then a pending level load.
		/// </summary>
		public static void Frame(float deltaTime)
		{
			Time.deltaTime = deltaTime;
			// Time.time grows by the full deltaTime: this stub has no Time.timeScale, unlike
			// Unity, where a time scale changes both time and deltaTime.
			Time.time += deltaTime;
			Time.frameCount++;
			RunStarts();
			// Only Start, Update and coroutines run in a frame; unlike Unity, this stub never
			// calls FixedUpdate, LateUpdate or OnGUI.
			foreach (Behaviour b in LiveBehaviours().Where(b => b.started))
			{
				if (b && b.isActiveAndEnabled)
				{
					Call(b, "Update");
				}
			}
			StepCoroutines(false);
			inEndOfFrame = true;
			StepCoroutines(true);
			inEndOfFrame = false;
			foreach (var pending in pendingDestroys.Where(p => p.Value <= Time.time).ToList())
			{
				pendingDestroys.Remove(pending);
				DestroyNow(pending.Key);
			}
			Application.LoadPendingLevel();
		}

		/// <summary>
		/// Runs frames of FrameTime for the given seconds.
		/// </summary>
		public static void Run(float seconds)
		{
			for (float t = 0f; t < seconds - 0.0001f; t += FrameTime)
			{
				Frame(FrameTime);
			}
		}

		/// <summary>
		/// Destroys everything, the scene first and then the kept objects, and sets the clock
		/// back to 0.
		/// </summary>
		public static void Reset()
		{
			UnloadScene();
			foreach (GameObject go in scene.ToList())
			{
				if (go.transform.parent == null)
				{
					DestroyNow(go);
				}
			}
			scene.Clear();
			coroutines.Clear();
			pendingDestroys.Clear();
			Time.time = 0f;
			Time.deltaTime = 0f;
			Time.frameCount = 0;
			Application.Reset();
		}

		internal static void Register(GameObject go)
		{
			scene.Add(go);
		}

		internal static T Find<T>() where T : Object
		{
			foreach (GameObject go in scene)
			{
				if (go.activeInHierarchy)
				{
					if (go is T)
					{
						return go as T;
					}
					T component = go.GetComponent<T>();
					if (component != null && (!(component is Behaviour) || (component as Behaviour).enabled))
					{
						return component;
					}
				}
			}
			return null;
		}

		internal static GameObject FindByName(string name)
		{
			return scene.FirstOrDefault(go => go.name == name && go.activeInHierarchy);
		}

		internal static IEnumerable<T> FindAll<T>() where T : Component
		{
			return scene.Where(go => go.activeInHierarchy).SelectMany(go => go.components.OfType<T>()).Where(c => !c.destroyed).ToList();
		}

		internal static void UnloadScene()
		{
			foreach (GameObject go in scene.ToList())
			{
				if (go.transform.parent == null && !go.keepOnLoad)
				{
					DestroyNow(go);
				}
			}
		}

		private static List<Behaviour> LiveBehaviours()
		{
			return scene.SelectMany(go => go.components).OfType<Behaviour>().ToList();
		}

		private static void RunStarts()
		{
			List<Behaviour> toStart;
			while ((toStart = LiveBehaviours().Where(b => b.awoken && !b.started && b.isActiveAndEnabled).ToList()).Count > 0)
			{
				foreach (Behaviour b in toStart)
				{
					if (!b.started && b && b.isActiveAndEnabled)
					{
						b.started = true;
						var routine = Call(b, "Start") as IEnumerator;
						if (routine != null)
						{
							StartCoroutine((MonoBehaviour)b, routine, null);
						}
					}
				}
			}
		}

		internal static MethodInfo FindMethod(Type type, string name)
		{
			Dictionary<string, MethodInfo> byName;
			if (!methods.TryGetValue(type, out byName))
			{
				methods[type] = byName = new Dictionary<string, MethodInfo>();
			}
			MethodInfo found;
			if (!byName.TryGetValue(name, out found))
			{
				// The most derived declaration wins, as a private Awake hides the base one in Unity.
				for (Type t = type; t != null && found == null; t = t.BaseType)
				{
					found = t.GetMethods(AnyMember).FirstOrDefault(m => m.Name == name && m.GetParameters().Length <= 1);
				}
				byName[name] = found;
			}
			return found;
		}

		private static object Call(Component component, string message)
		{
			MethodInfo method = FindMethod(component.GetType(), message);
			if (method == null || method.GetParameters().Length > 0)
			{
				return null;
			}
			try
			{
				return method.Invoke(component, null);
			}
			catch (TargetInvocationException e)
			{
				System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
				throw;
			}
		}

		/// <summary>
		/// Awake when the component first becomes active, then OnEnable when it is enabled.
		/// </summary>
		internal static void Awaken(Component component)
		{
			var b = component as Behaviour;
			if (b == null)
			{
				return;
			}
			if (!b.awoken)
			{
				b.awoken = true;
				Call(b, "Awake");
			}
			if (b && b.enabled && !b.enabledCalled && b.gameObject.activeInHierarchy)
			{
				b.enabledCalled = true;
				Call(b, "OnEnable");
			}
		}

		private static void Disable(Behaviour b)
		{
			if (b.enabledCalled)
			{
				b.enabledCalled = false;
				Call(b, "OnDisable");
			}
		}

		internal static void EnabledChanged(Behaviour b)
		{
			if (b.gameObject.isAsset || !b.gameObject.activeInHierarchy)
			{
				return;
			}
			if (b.enabled)
			{
				Awaken(b);
			}
			else
			{
				Disable(b);
			}
		}

		internal static void ActiveChanged(GameObject go, bool active)
		{
			foreach (GameObject member in Hierarchy(go))
			{
				if (active && !member.activeInHierarchy)
				{
					continue;
				}
				foreach (Behaviour b in member.components.OfType<Behaviour>().ToList())
				{
					if (active)
					{
						Awaken(b);
					}
					else
					{
						Disable(b);
						StopCoroutines(b, null);
					}
				}
			}
		}

		private static List<GameObject> Hierarchy(GameObject root)
		{
			var all = new List<GameObject> { root };
			for (int i = 0; i < all.Count; i++)
			{
				all.AddRange(all[i].transform.children.Select(c => c.gameObject));
			}
			return all;
		}

		internal static void DestroyLater(Object obj, float t)
		{
			if (!ReferenceEquals(obj, null))
			{
				pendingDestroys.Add(new KeyValuePair<Object, float>(obj, Time.time + t));
			}
		}

		internal static void DestroyNow(Object obj)
		{
			if (ReferenceEquals(obj, null) || obj.destroyed)
			{
				return;
			}
			// Because of this cast, only a GameObject can be destroyed here: a Component passed to
			// Destroy or DestroyImmediate throws InvalidCastException, while Unity removes just
			// that component.
			var go = (GameObject)obj;
			List<GameObject> all = Hierarchy(go);
			if (go.transform.parent != null)
			{
				go.transform.parent.children.Remove(go.transform);
			}
			foreach (GameObject member in all)
			{
				foreach (Component c in member.components.ToList())
				{
					DestroyComponent(c);
				}
				member.destroyed = true;
				scene.Remove(member);
			}
		}

		private static void DestroyComponent(Component component)
		{
			var b = component as Behaviour;
			if (b != null && !component.gameObject.isAsset)
			{
				Disable(b);
				StopCoroutines(b, null);
				if (b.awoken)
				{
					Call(b, "OnDestroy");
				}
			}
			component.destroyed = true;
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
		{
			var coroutine = new Coroutine { owner = owner, routine = routine, methodName = methodName };
			coroutines.Add(coroutine);
			Step(coroutine);
			return coroutine;
		}

		internal static void StopCoroutines(Behaviour owner, string methodName)
		{
			foreach (Coroutine c in coroutines)
			{
				if (c.owner == owner && (methodName == null || c.methodName == methodName))
				{
					c.stopped = true;
				}
			}
		}

		private static void StepCoroutines(bool endOfFrame)
		{
			foreach (Coroutine c in coroutines.ToList())
			{
				if (c.finished || c.stopped || !c.owner)
				{
					coroutines.Remove(c);
					c.finished = true;
					continue;
				}
				object wait = c.routine.Current;
				bool ready;
				if (wait is WaitForEndOfFrame)
				{
					ready = endOfFrame && (Time.frameCount > c.yieldFrame || !c.yieldedAtEnd);
				}
				else if (endOfFrame)
				{
					ready = false;
				}
				else if (wait is WaitForSeconds)
				{
					ready = Time.time >= c.resumeAt && Time.frameCount > c.yieldFrame;
				}
				else if (wait is Coroutine)
				{
					ready = ((Coroutine)wait).finished;
				}
				else
				{
					ready = Time.frameCount > c.yieldFrame;
				}
				if (ready)
				{
					Step(c);
				}
			}
		}

		private static void Step(Coroutine c)
		{
			if (!c.routine.MoveNext())
			{
				c.finished = true;
				coroutines.Remove(c);
				return;
			}
			object wait = c.routine.Current;
			c.yieldFrame = Time.frameCount;
			c.yieldedAtEnd = inEndOfFrame;
			var seconds = wait as WaitForSeconds;
			if (seconds != null)
			{
				c.resumeAt = Time.time + seconds.seconds;
			}
		}

		/// <summary>
		/// Copies a GameObject with its children, each component as a new instance with the fields
		/// that Unity serialises; references into the copied hierarchy point at the copies.
		/// </summary>
		internal static Object Clone(Object original, Vector3? position)
		{
			// In the same way, only a GameObject can be cloned here; Unity's Instantiate also
			// accepts a Component and copies its GameObject, but this stub throws on one.
			var originalGo = (GameObject)original;
			var map = new Dictionary<Object, Object>();
			List<GameObject> sources = Hierarchy(originalGo);
			foreach (GameObject source in sources)
			{
				var go = new GameObject(source.name + (source == originalGo ? "(Clone)" : ""), true);
				go.SetActive(source.activeSelf);
				map[source] = go;
				map[source.transform] = go.transform;
				foreach (Component c in source.components.Skip(1))
				{
					var copy = (Component)Activator.CreateInstance(c.GetType(), true);
					copy.gameObject = go;
					go.components.Add(copy);
					map[c] = copy;
				}
			}
			foreach (GameObject source in sources)
			{
				var go = (GameObject)map[source];
				if (source != originalGo)
				{
					go.transform.parent = (Transform)map[source.transform.parent];
				}
				foreach (Component c in source.components)
				{
					CopyFields(c, map[c], map);
				}
			}
			var root = (GameObject)map[originalGo];
			if (position.HasValue)
			{
				root.transform.position = position.Value;
			}
			var clones = sources.Select(s => (GameObject)map[s]).ToList();
			foreach (GameObject go in clones)
			{
				go.isAsset = false;
				Register(go);
			}
			foreach (GameObject go in clones)
			{
				if (go.activeInHierarchy)
				{
					foreach (Component c in go.components.ToList())
					{
						Awaken(c);
					}
				}
			}
			return root;
		}

		private static IEnumerable<FieldInfo> SerializedFields(Type type)
		{
			for (Type t = type; t != null && t != typeof(object); t = t.BaseType)
			{
				foreach (FieldInfo f in t.GetFields(AnyMember))
				{
					if (!f.IsStatic && !f.IsInitOnly && !f.IsLiteral && !f.IsNotSerialized && !typeof(Delegate).IsAssignableFrom(f.FieldType)
						&& (f.IsPublic || f.IsDefined(typeof(SerializeField), false)))
					{
						yield return f;
					}
				}
			}
		}

		private static void CopyFields(object source, object target, Dictionary<Object, Object> map)
		{
			foreach (FieldInfo f in SerializedFields(source.GetType()))
			{
				if (IsSerializable(f.FieldType))
				{
					f.SetValue(target, CopyValue(f.GetValue(source), map));
				}
			}
		}

		private static bool IsSerializable(Type type)
		{
			return type.IsPrimitive || type.IsEnum || type == typeof(string) || typeof(Object).IsAssignableFrom(type)
				|| type.IsArray || IsList(type) || IsUserSerializable(type);
		}

		private static bool IsList(Type type)
		{
			return type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>);
		}

		private static bool IsUserSerializable(Type type)
		{
			return type.IsSerializable && !type.IsGenericType && (type.Namespace == null || !type.Namespace.StartsWith("System"));
		}

		private static object CopyValue(object value, Dictionary<Object, Object> map)
		{
			if (value == null || value is string || value.GetType().IsPrimitive || value.GetType().IsEnum)
			{
				return value;
			}
			var obj = value as Object;
			if (!ReferenceEquals(obj, null))
			{
				Object mapped;
				return map.TryGetValue(obj, out mapped) ? mapped : obj;
			}
			var array = value as Array;
			if (array != null)
			{
				Array copy = Array.CreateInstance(array.GetType().GetElementType(), array.Length);
				for (int i = 0; i < array.Length; i++)
				{
					copy.SetValue(CopyValue(array.GetValue(i), map), i);
				}
				return copy;
			}
			if (IsList(value.GetType()))
			{
				var list = (IList)Activator.CreateInstance(value.GetType());
				foreach (object item in (IList)value)
				{
					list.Add(CopyValue(item, map));
				}
				return list;
			}
			object result = value.GetType().IsValueType ? value : Activator.CreateInstance(value.GetType(), true);
			CopyFields(value, result, map);
			return result;
		}

		/// <summary>
		/// Unity's serialiser leaves no List, array or [Serializable] field null.
		/// </summary>
		internal static void FillEmptyFields(object target)
		{
			foreach (FieldInfo f in SerializedFields(target.GetType()))
			{
				if (f.GetValue(target) != null || f.FieldType.IsValueType)
				{
					continue;
				}
				if (f.FieldType.IsArray)
				{
					f.SetValue(target, Array.CreateInstance(f.FieldType.GetElementType(), 0));
				}
				else if (IsList(f.FieldType) || IsUserSerializable(f.FieldType))
				{
					f.SetValue(target, Activator.CreateInstance(f.FieldType, true));
				}
			}
		}
	}
}
