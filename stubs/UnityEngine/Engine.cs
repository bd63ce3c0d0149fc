// Stand-in for the Unity engine (not the engine itself). There is no editor, scene file, renderer
// or physics engine here: the host (the example or a test) builds what a scene would hold, sets
// the input, sends the physics messages, and calls Engine.Frame once per frame. The frame runs
// the scripts as the engine would: Start, FixedUpdate, a physics step, Update, coroutines,
// LateUpdate, OnGUI, then the destroys and the level load asked for during the frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<Component> components = new List<Component>();
		internal static List<Coroutine> coroutines = new List<Coroutine>();
		static List<Object> toDestroy = new List<Object>();
		internal static Dictionary<Object, float> destroyAt = new Dictionary<Object, float>();
		static Dictionary<string, MethodInfo> messages = new Dictionary<string, MethodInfo>();
		internal static int frame;

		/// <summary>Runs one frame of deltaTime seconds.</summary>
		public static void Frame(float deltaTime)
		{
			frame++;
			Time.deltaTime = deltaTime;
			Time.time += deltaTime;
			bool started = true;
			while (started)
			{
				started = false;
				foreach (Component c in components.ToArray())
					if (c is MonoBehaviour && !c.started && Runs((Behaviour)c))
					{
						c.started = started = true;
						Call(c, "Start", null);
					}
			}
			// FixedUpdate runs exactly once per frame here, whatever deltaTime is, whereas Unity
			// runs it on its fixed timestep, so a Unity frame may have none or several.
			Each("FixedUpdate");
			// The physics step here only moves each live Rigidbody by velocity times deltaTime,
			// with no gravity, drag or collisions. In Unity, a Rigidbody also falls under gravity
			// by default.
			foreach (Component c in components.ToArray())
			{
				Rigidbody body = c as Rigidbody;
				if (body != null && !body.destroyed && body.gameObject.activeInHierarchy && !body.gameObject.asset)
					body.transform.position += body.velocity * deltaTime;
			}
			Each("Update");
			foreach (Coroutine coroutine in coroutines.ToArray())
				if (coroutine.owner.destroyed) coroutines.Remove(coroutine);
				else if (coroutine.startFrame < frame && Time.time >= coroutine.resumeAt && coroutine.owner.gameObject.activeInHierarchy
					&& !Step(coroutine)) coroutines.Remove(coroutine);
			Each("LateUpdate");
			GUILayout.labels.Clear();
			// OnGUI runs once per frame in this stub, whereas Unity calls it at least twice per
			// frame (layout and repaint) and again for each input event.
			Each("OnGUI");
			GUILayout.clicked = null;
			foreach (Object obj in new List<Object>(destroyAt.Keys))
				if (Time.time >= destroyAt[obj] && destroyAt.Remove(obj)) QueueDestroy(obj);
			FlushDestroys();
			if (Application.levelToLoad != null)
			{
				Application.loadedLevelName = Application.levelToLoad;
				Application.levelToLoad = null;
				foreach (GameObject go in objects.ToArray())
					if (go.transform.parent == null && !go.kept) QueueDestroy(go);
				FlushDestroys();
			}
			Input.EndFrame();
		}

		/// <summary>Drops every object but those kept, every level, input and record, for the next test.</summary>
		public static void Reset(params GameObject[] keep)
		{
			List<GameObject> kept = new List<GameObject>();
			foreach (GameObject go in keep) if (go != null) Hierarchy(go, kept);
			foreach (GameObject go in objects)
				if (!kept.Contains(go))
				{
					go.destroyed = true;
					foreach (Component c in go.components) c.destroyed = true;
				}
			objects.RemoveAll(go => !kept.Contains(go));
			components.RemoveAll(c => !kept.Contains(c.gameObject));
			coroutines.RemoveAll(c => !kept.Contains(c.owner.gameObject));
			toDestroy.Clear();
			destroyAt.Clear();
			Time.time = Time.deltaTime = 0;
			Input.Reset();
			Application.Reset();
			Resources.assets.Clear();
			Physics.ignored.Clear();
			Debug.messages.Clear();
			GUILayout.clicked = null;
			GUILayout.labels.Clear();
		}

		static bool Runs(Behaviour b)
		{
			return !b.destroyed && b.enabled && b.gameObject.activeInHierarchy && !b.gameObject.asset;
		}

		static void Each(string message)
		{
			foreach (Component c in components.ToArray())
				if (c is MonoBehaviour && c.started && Runs((Behaviour)c)) Call(c, message, null);
		}

		/// <summary>The most derived method of that name, private or not, taking no argument or one.</summary>
		internal static MethodInfo FindMessage(Type type, string name, int arguments)
		{
			string key = type.FullName + ":" + name + ":" + arguments;
			MethodInfo found;
			if (messages.TryGetValue(key, out found)) return found;
			for (Type t = type; found == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (m.Name == name && m.GetParameters().Length <= arguments && (found == null || m.GetParameters().Length > found.GetParameters().Length))
						found = m;
			return messages[key] = found;
		}

		/// <summary>An exception thrown by a script is logged and the frame goes on, as in the engine.</summary>
		internal static void Call(Component c, string name, object argument)
		{
			MethodInfo method = FindMessage(c.GetType(), name, argument == null ? 0 : 1);
			if (method == null) return;
			try
			{
				method.Invoke(c, method.GetParameters().Length == 0 ? null : new object[] { argument });
			}
			catch (TargetInvocationException e)
			{
				Debug.LogError(e.InnerException.GetType().Name + ": " + e.InnerException.Message + " (" + c.GetType().Name + "." + name + ")");
			}
		}

		/// <summary>Runs a coroutine to its next yield; false once it has ended.</summary>
		internal static bool Step(Coroutine coroutine)
		{
			bool more;
			try
			{
				more = coroutine.routine.MoveNext();
			}
			catch (Exception e)
			{
				Debug.LogError(e.GetType().Name + ": " + e.Message);
				return false;
			}
			WaitForSeconds wait = more ? coroutine.routine.Current as WaitForSeconds : null;
			coroutine.resumeAt = wait == null ? 0 : Time.time + wait.seconds;
			coroutine.startFrame = frame;
			return more;
		}

		/// <summary>Awake for every component of the active hierarchy that has not had it.</summary>
		internal static void Wake(GameObject go)
		{
			if (go.asset || !go.activeInHierarchy) return;
			foreach (Component c in go.components.ToArray())
				if (!c.awoken && !c.destroyed)
				{
					c.awoken = true;
					if (c is MonoBehaviour) Call(c, "Awake", null);
				}
			foreach (Transform child in go.transform.children.ToArray()) Wake(child.gameObject);
		}

		static void Hierarchy(GameObject go, List<GameObject> into)
		{
			into.Add(go);
			foreach (Transform child in go.transform.children) Hierarchy(child.gameObject, into);
		}

		internal static GameObject RootOf(Object target)
		{
			GameObject go = target as GameObject ?? ((Component)target).gameObject;
			while (go.transform.parent != null) go = go.transform.parent.gameObject;
			return go;
		}

		internal static Object[] FindAll(Type type)
		{
			List<Object> found = new List<Object>();
			foreach (Component c in components)
				if (type.IsInstanceOfType(c) && !c.destroyed && c.gameObject.activeInHierarchy && !c.gameObject.asset) found.Add(c);
			Object[] result = (Object[])Array.CreateInstance(type, found.Count);
			found.ToArray().CopyTo(result, 0);
			return result;
		}

		internal static void QueueDestroy(Object obj)
		{
			if (!ReferenceEquals(obj, null) && !toDestroy.Contains(obj)) toDestroy.Add(obj);
		}

		/// <summary>OnDestroy for every woken component first, then the objects are gone.</summary>
		static void FlushDestroys()
		{
			while (toDestroy.Count > 0)
			{
				Object obj = toDestroy[0];
				toDestroy.RemoveAt(0);
				if (obj.destroyed) continue;
				List<GameObject> gone = new List<GameObject>();
				if (obj is GameObject) Hierarchy((GameObject)obj, gone);
				List<Component> dying = new List<Component>();
				if (obj is Component) dying.Add((Component)obj);
				foreach (GameObject go in gone) dying.AddRange(go.components);
				foreach (Component c in dying)
					if (c.awoken && c is MonoBehaviour) Call(c, "OnDestroy", null);
				foreach (Component c in dying)
				{
					c.destroyed = true;
					c.gameObject.components.Remove(c);
					components.Remove(c);
				}
				foreach (GameObject go in gone)
				{
					go.destroyed = true;
					objects.Remove(go);
				}
				if (obj is GameObject && ((GameObject)obj).transform.parent != null)
					((GameObject)obj).transform.parent.children.Remove(((GameObject)obj).transform);
			}
		}

		/// <summary>Fields the engine's serializer writes: public ones and [SerializeField] ones.</summary>
		static IEnumerable<FieldInfo> SerializedFields(Type type)
		{
			for (Type t = type; t != null && t != typeof(Component); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if ((f.IsPublic || f.IsDefined(typeof(SerializeField), false)) && !f.IsDefined(typeof(NonSerializedAttribute), false)) yield return f;
		}

		/// <summary>What the serializer gives a new component: "" for strings, empty lists and arrays.</summary>
		internal static void SerializedDefaults(Component component)
		{
			foreach (FieldInfo f in SerializedFields(component.GetType()))
			{
				if (f.GetValue(component) != null) continue;
				if (f.FieldType == typeof(string)) f.SetValue(component, "");
				else if (f.FieldType.IsArray && f.FieldType.GetArrayRank() == 1) f.SetValue(component, Array.CreateInstance(f.FieldType.GetElementType(), 0));
				else if (f.FieldType.IsGenericType && f.FieldType.GetGenericTypeDefinition() == typeof(List<>)) f.SetValue(component, Activator.CreateInstance(f.FieldType));
			}
		}

		/// <summary>
		/// Instantiate: the object, its children and components are copied; lists are copied, and
		/// references into the copied hierarchy point at the copy's parts.
		/// </summary>
		internal static Object Clone(Object original, Vector3? position, Quaternion? rotation)
		{
			if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
			// Anything but a GameObject or Component comes back as the same instance, whereas
			// Unity's Instantiate makes a new copy of other objects such as a Material.
			if (!(original is GameObject) && !(original is Component)) return original;
			GameObject root = original as GameObject ?? ((Component)original).gameObject;
			List<GameObject> originals = new List<GameObject>();
			Hierarchy(root, originals);
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			foreach (GameObject go in originals)
			{
				GameObject copy = new GameObject(go == root ? go.name + "(Clone)" : go.name);
				copy.SetActiveQuietly(go.activeSelf);
				copy.layer = go.layer;
				copy.tag = go.tag;
				copy.hideFlags = go.hideFlags;
				map[go] = copy;
				map[go.transform] = copy.transform;
				foreach (Component c in go.components)
					if (!(c is Transform))
					{
						Component cc = (Component)Activator.CreateInstance(c.GetType(), true);
						copy.Attach(cc);
						map[c] = cc;
					}
			}
			foreach (GameObject go in originals)
			{
				Transform t = go.transform, tc = ((GameObject)map[go]).transform;
				if (go != root) tc.parent = (Transform)map[t.parent];
				tc.localPosition = t.localPosition;
				tc.localRotation = t.localRotation;
				tc.localScale = t.localScale;
				foreach (Component c in go.components)
					if (!(c is Transform))
						foreach (FieldInfo f in SerializedFields(c.GetType())) f.SetValue(map[c], CopyValue(f.GetValue(c), map));
			}
			GameObject rootCopy = (GameObject)map[root];
			if (position.HasValue) rootCopy.transform.position = position.Value;
			if (rotation.HasValue) rootCopy.transform.rotation = rotation.Value;
			Wake(rootCopy);
			return map[original];
		}

		static object CopyValue(object value, Dictionary<Object, Object> map)
		{
			Object obj = value as Object;
			if (!ReferenceEquals(obj, null)) return map.ContainsKey(obj) ? map[obj] : obj;
			IList list = value as IList;
			if (list == null) return value;
			IList copy = value is Array ? (IList)((Array)value).Clone() : (IList)Activator.CreateInstance(value.GetType());
			for (int i = 0; i < list.Count; i++)
				if (value is Array) copy[i] = CopyValue(list[i], map);
				else copy.Add(CopyValue(list[i], map));
			return copy;
		}
	}
}
