// Stand-in for Unity's scene objects: Object, GameObject, Component, Transform and the engine components the game asks for
// (Renderer, Collider, Animator, AudioSource, ParticleSystem, NavMeshAgent, Camera). No renderer, no physics, no sound device:
// components only hold their state. GameObjects form a tree; a path that no object holds yet gets blank objects on its first Find.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.StandIn;

namespace UnityEngine
{
	public class Object
	{
		public virtual string name { get; set; }

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			// Only a GameObject can be cloned here, since any other Object fails the cast, whereas
			// Unity's Instantiate also clones a component together with its object.
			var go = ((GameObject)original).Clone(null);
			go.name = original.name + "(Clone)";
			go.transform.position = position;
			go.transform.rotation = rotation;
			return go;
		}

		/// <summary>
		/// The delay t is ignored, so the object is queued and leaves at the frame's end, whereas
		/// Unity waits t seconds before destroying it.
		/// </summary>
		public static void Destroy(Object obj, float t) => Engine.destroyQueue.Add(obj);
	}

	public class GameObject : Object
	{
		readonly List<Component> components = new List<Component>();
		public Transform transform { get; }
		public GameObject gameObject => this;

		public GameObject(string name) : this(name, Engine.roots) { }

		internal GameObject(string name, List<GameObject> roots)
		{
			this.name = name;
			// Every object gets a RectTransform, whereas Unity gives a plain new GameObject an
			// ordinary Transform.
			transform = new RectTransform();
			transform.Attach(this);
			components.Add(transform);
			roots?.Add(this);
		}

		public Renderer renderer => GetComponent<Renderer>();
		public Collider collider => GetComponent<Collider>();

		// Engine components that a scene object lacks are added blank on first ask.
		static readonly Type[] OnAsk = { typeof(UI.Text), typeof(UI.Image), typeof(Renderer), typeof(Collider), typeof(Animator),
			typeof(AudioSource), typeof(ParticleSystem), typeof(NavMeshAgent), typeof(Camera) };

		public Component GetComponent(Type type)
		{
			var c = components.FirstOrDefault(type.IsInstanceOfType);
			// For these engine types Unity's GetComponent returns null when the component is
			// missing, instead of adding one.
			if (c == null && OnAsk.Contains(type)) c = AddComponent(type);
			return c;
		}

		public T GetComponent<T>() where T : Component => (T)GetComponent(typeof(T));

		public Component GetComponent(string type)
		{
			var c = components.FirstOrDefault(x => x.GetType().Name == type);
			var engineType = OnAsk.FirstOrDefault(t => t.Name == type);
			return c ?? (engineType != null ? GetComponent(engineType) : null);
		}

		public IEnumerable<Component> Components => components;

		public Component AddComponent(Type type)
		{
			var c = (Component)Activator.CreateInstance(type);
			c.Attach(this);
			components.Add(c);
			return c;
		}

		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

		internal void RemoveComponent(Component c) => components.Remove(c);

		public void SendMessage(string methodName, object value)
		{
			foreach (var c in components.OfType<MonoBehaviour>().ToList())
			{
				var m = c.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				// Components without a method of that name are passed over silently, whereas
				// Unity's default SendMessage reports an error when nothing receives the message.
				if (m != null) m.Invoke(c, m.GetParameters().Length == 1 ? new[] { value } : null);
			}
		}

		// Walks names from a root; a bare name finds any object of that name, roots first.
		public static GameObject Find(string name)
		{
			// This Find never returns null, unlike Unity's GameObject.Find, which returns null for
			// a name that no object holds.
			if (!name.Contains('/'))
				return Engine.AllObjects().FirstOrDefault(o => o.name == name) ?? new GameObject(name);
			var parts = name.Split('/');
			var go = Engine.roots.FirstOrDefault(o => o.name == parts[0]) ?? new GameObject(parts[0]);
			foreach (var part in parts.Skip(1))
				go = go.transform.children.FirstOrDefault(t => t.name == part)?.gameObject ?? go.MakeChild(part);
			return go;
		}

		internal GameObject MakeChild(string childName)
		{
			var child = new GameObject(childName, null);
			child.transform.SetParentLocal(transform);
			return child;
		}

		internal GameObject Clone(Transform parent)
		{
			var copy = new GameObject(name, parent == null ? Engine.roots : null);
			if (parent != null) copy.transform.SetParentLocal(parent);
			copy.transform.CopyLocal(transform);
			foreach (var c in components.Where(c => !(c is Transform)))
			{
				var cc = c.CloneComponent();
				cc.Attach(copy);
				copy.components.Add(cc);
			}
			foreach (var child in transform.children.ToList())
				child.gameObject.Clone(copy.transform);
			return copy;
		}

		public string Path => transform.parent == null ? name : transform.parent.gameObject.Path + "/" + name;
	}

	public class Component : Object
	{
		GameObject owner;
		internal void Attach(GameObject go) => owner = go;
		internal virtual Component CloneComponent() => (Component)MemberwiseClone();

		public GameObject gameObject => owner;
		public Transform transform => owner.transform;
		public override string name { get => owner.name; set => owner.name = value; }
		public Renderer renderer => owner.renderer;
		public Collider collider => owner.collider;
		public Component GetComponent(Type type) => owner.GetComponent(type);
		public T GetComponent<T>() where T : Component => owner.GetComponent<T>();
		public void SendMessage(string methodName, object value) => owner.SendMessage(methodName, value);
	}

	public class Behaviour : Component
	{
		public bool enabled { get; set; } = true;
	}

	public class MonoBehaviour : Behaviour
	{
		public static void print(object message) => Debug.Log(message);
	}

	public class Transform : Component, System.Collections.IEnumerable
	{
		public System.Collections.IEnumerator GetEnumerator() => children.GetEnumerator();
		internal readonly List<Transform> children = new List<Transform>();
		Transform parentT;
		Vector3 localPos;
		Quaternion localRot = Quaternion.identity;
		public Vector3 localScale { get; set; } = Vector3.one;

		public Transform parent
		{
			get => parentT;
			set
			{
				Vector3 p = position; Quaternion r = rotation;
				SetParentLocal(value);
				position = p; rotation = r;
			}
		}

		internal void SetParentLocal(Transform p)
		{
			if (parentT != null) parentT.children.Remove(this); else Engine.roots.Remove(gameObject);
			parentT = p;
			if (p != null) p.children.Add(this); else Engine.roots.Add(gameObject);
		}

		internal void CopyLocal(Transform t) { localPos = t.localPos; localRot = t.localRot; localScale = t.localScale; }

		Vector3 lossyScale => parentT == null ? localScale : Vector3.Scale(parentT.lossyScale, localScale);

		public Vector3 localPosition { get => localPos; set => localPos = value; }
		public Quaternion localRotation { get => localRot; set => localRot = value; }

		public Vector3 position
		{
			get => parentT == null ? localPos : parentT.position + parentT.rotation * Vector3.Scale(parentT.lossyScale, localPos);
			set
			{
				if (parentT == null) { localPos = value; return; }
				Vector3 d = Quaternion.Inverse(parentT.rotation) * (value - parentT.position), s = parentT.lossyScale;
				localPos = new Vector3(s.x != 0 ? d.x / s.x : 0, s.y != 0 ? d.y / s.y : 0, s.z != 0 ? d.z / s.z : 0);
			}
		}

		public Quaternion rotation
		{
			get => parentT == null ? localRot : parentT.rotation * localRot;
			set => localRot = parentT == null ? value : Quaternion.Inverse(parentT.rotation) * value;
		}

		public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }
		public Vector3 forward => rotation * Vector3.forward;

		public Vector3 TransformDirection(Vector3 direction) => rotation * direction;
		public void Translate(Vector3 translation) => position += rotation * translation;
		public void Rotate(float xAngle, float yAngle, float zAngle) => localRot = localRot * Quaternion.Euler(xAngle, yAngle, zAngle);

		public void RotateAround(Vector3 point, Vector3 axis, float angle)
		{
			Quaternion q = Quaternion.AngleAxis(angle, axis);
			position = point + q * (position - point);
			rotation = q * rotation;
		}

		public void LookAt(Vector3 worldPosition)
		{
			Vector3 d = worldPosition - position;
			if (d.magnitude > 1e-5f) rotation = Quaternion.LookRotation(d, Vector3.up);
		}
	}

	public class RectTransform : Transform { }

	public class Renderer : Component { public bool enabled { get; set; } = true; }
	public class Collider : Component { public bool enabled { get; set; } = true; }

	public class Animator : Behaviour
	{
		public readonly Dictionary<string, int> Integers = new Dictionary<string, int>();
		public float speed { get; set; } = 1f;
		public void SetInteger(string name, int value) => Integers[name] = value;
		internal override Component CloneComponent() { var a = new Animator { speed = speed }; return a; }
	}

	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		float vol = 1f;
		public AudioClip clip { get; set; }
		public bool loop { get; set; }
		public bool isPlaying { get; private set; }
		public float volume { get => vol; set => vol = Mathf.Clamp01(value); }

		public void Play() { isPlaying = true; Engine.Log($"♪ {gameObject.Path} plays {clip?.name ?? "nothing"}{(loop ? " (loop)" : "")}"); }
		public void PlayOneShot(AudioClip oneShot) => Engine.Log($"♪ {gameObject.Path} plays {oneShot?.name ?? "nothing"}");
		public void Stop() => isPlaying = false;
	}

	public class ParticleSystem : Component
	{
		public bool isPlaying { get; private set; }
		public void Play() => isPlaying = true;
		public void Stop() => isPlaying = false;
		public void Clear() { }
	}

	// No navigation mesh: the agent's object walks straight toward its destination each frame.
	public class NavMeshAgent : Behaviour
	{
		public float speed { get; set; } = 3.5f;
		public Vector3 destination { get; private set; }

		public bool SetDestination(Vector3 target)
		{
			destination = target;
			Engine.agents.Add(this);
			return true;
		}

		internal void Step()
		{
			Vector3 d = destination - transform.position;
			float step = speed * Time.deltaTime;
			transform.position = d.magnitude <= step ? destination : transform.position + d.normalized * step;
		}
	}

	public class Camera : Behaviour
	{
		/// <summary>
		/// This takes the first camera in the scene's breadth-first walk, whereas Unity's
		/// Camera.main takes the first enabled camera tagged MainCamera.
		/// </summary>
		public static Camera main => Engine.AllObjects().Select(o => o.Components.OfType<Camera>().FirstOrDefault()).FirstOrDefault(c => c != null);
		/// <summary>
		/// The screen position is ignored, so the ray always starts at the camera and runs along
		/// its forward axis, whereas Unity casts it through the given screen point.
		/// </summary>
		public Ray ScreenPointToRay(Vector3 position) => new Ray(transform.position, transform.forward);
	}

	public class Sprite : Object { }
	public class Font : Object { }

	public class TextAsset : Object
	{
		public TextAsset(string text) { this.text = text; }
		public string text { get; }
	}

	public class Collision
	{
		public Collision(GameObject other) { gameObject = other; }
		public GameObject gameObject { get; }
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class HideInInspector : Attribute { }
}
