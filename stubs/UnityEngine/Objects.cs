// Stand-in for the Unity engine: objects, components, scripts and transforms.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		public virtual string name { get; set; }

		// As in the engine, a destroyed object compares equal to null.
		public static bool operator ==(Object a, Object b)
		{
			bool aNull = a is null || a.destroyed, bNull = b is null || b.destroyed;
			return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object o) { return ReferenceEquals(this, o); }
		public override int GetHashCode() { return base.GetHashCode(); }
		public override string ToString() { return name; }

		public static Object Instantiate(Object original) { return Instantiate(original, null); }

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			return Instantiate(original, t => { t.position = position; t.rotation = rotation; });
		}

		// Builds a fresh copy of the prefab, placed before it wakes.
		static Object Instantiate(Object original, Action<Transform> place)
		{
			GameObject root = null;
			Engine.Build(() =>
			{
				// Only a prefab registered with the engine can be copied here: a scene object has
				// no build and a Component fails the cast, where Unity clones either.
				root = ((GameObject)original).prefabBuild();
				root.name += "(Clone)";
				if (place != null) place(root.transform);
			});
			return root;
		}

		public static void DontDestroyOnLoad(Object target)
		{
			var go = target as GameObject ?? ((Component)target).gameObject;
			go.transform.root.gameObject.keep = true;
		}
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal Func<GameObject> prefabBuild;
		internal bool keep;
		bool activeSelf_ = true;
		public Transform transform;

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform();
			transform.gameObject = this;
			components.Add(transform);
			Engine.Created(this);
		}

		// A prefab: kept out of the scene, built afresh by each Instantiate.
		internal GameObject(string name, Func<GameObject> build) { this.name = name; prefabBuild = build; }

		public bool activeSelf { get { return activeSelf_; } }
		public bool activeInHierarchy { get { return activeSelf_ && (transform.parent is null || transform.parent.gameObject.activeInHierarchy); } }
		public bool active { get { return activeInHierarchy; } set { SetActive(value); } }
		public GameObject gameObject { get { return this; } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }

		public void SetActive(bool value)
		{
			if (activeSelf_ == value) return;
			var before = Tree().Where(g => g.activeInHierarchy).ToList();
			if (!value && Engine.building == null) foreach (var g in before) Engine.Sleep(g);
			activeSelf_ = value;
			if (value && Engine.building == null)
				foreach (var g in Tree().ToList()) if (g.activeInHierarchy && !before.Contains(g)) Engine.Wake(g);
		}

		internal IEnumerable<GameObject> Tree()
		{
			yield return this;
			foreach (var c in transform.children.ToArray())
				foreach (var g in c.gameObject.Tree()) yield return g;
		}

		internal IEnumerable<MonoBehaviour> Scripts() { return components.OfType<MonoBehaviour>().ToArray(); }

		public static GameObject Find(string name)
		{
			// Matches the name exactly, where Unity reads a name containing a slash as a path
			// through the hierarchy.
			return Engine.objects.FirstOrDefault(g => g.name == name && g.activeInHierarchy);
		}

		public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }
		public Component GetComponent(Type type) { return components.FirstOrDefault(c => type.IsInstanceOfType(c)); }
		public Component[] GetComponents() { return components.ToArray(); }

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(Type type)
		{
			foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
				if (GetComponent(r.type) == null) AddComponent(r.type);
			var c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			components.Add(c);
			Engine.Added(c);
			return c;
		}

		/// <summary>Calls the method on each script of this object, public or private.</summary>
		public void SendMessage(string methodName, object value = null)
		{
			// Calls scripts even on an inactive object and says nothing when no script has the
			// method, where Unity sends no messages to inactive objects and by default logs an
			// error for a message with no receiver.
			foreach (var s in Scripts()) Engine.Call(s, methodName, value);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
	}

	public class Behaviour : Component
	{
		bool enabled_ = true;
		public bool enabled
		{
			get { return enabled_; }
			set
			{
				if (enabled_ == value) return;
				enabled_ = value;
				var s = this as MonoBehaviour;
				if (s != null && s.awake && gameObject.activeInHierarchy) Engine.Call(s, value ? "OnEnable" : "OnDisable");
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awake, started;
		/// <summary>
		/// Starts even on an inactive object, where Unity logs an error and does not start the
		/// coroutine; here it runs to its first yield and is dropped at the next Step.
		/// </summary>
		public Coroutine StartCoroutine(IEnumerator routine) { return Engine.StartCoroutine(this, routine); }
		public static void print(object message) { Debug.Log(message); }
	}

	public enum Space { World, Self }

	public class Transform : Component
	{
		Transform parent_;
		internal readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition { get; set; }
		public Quaternion localRotation { get; set; } = Quaternion.identity;
		public Vector3 localScale { get; set; } = Vector3.one;

		public Vector3 lossyScale { get { return parent_ is null ? localScale : Vector3.Scale(parent_.lossyScale, localScale); } }
		public Vector3 position
		{
			get { return parent_ is null ? localPosition : parent_.TransformPoint(localPosition); }
			set { localPosition = parent_ is null ? value : parent_.InverseTransformPoint(value); }
		}
		public Quaternion rotation
		{
			get { return parent_ is null ? localRotation : parent_.rotation * localRotation; }
			set { localRotation = parent_ is null ? value : Quaternion.Inverse(parent_.rotation) * value; }
		}
		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
		public Vector3 up { get { return rotation * Vector3.up; } }
		public Vector3 forward { get { return rotation * Vector3.forward; } }
		public Transform root { get { return parent_ is null ? this : parent_.root; } }

		/// <summary>Setting the parent keeps the world pose.</summary>
		public Transform parent
		{
			get { return parent_; }
			set
			{
				Vector3 p = position, s = lossyScale;
				Quaternion r = rotation;
				if (!(parent_ is null)) parent_.children.Remove(this);
				parent_ = value;
				if (!(value is null)) value.children.Add(this);
				position = p;
				rotation = r;
				localScale = value is null ? s : Vector3.Divide(s, value.lossyScale);
			}
		}

		public Vector3 TransformPoint(Vector3 point) { return position + rotation * Vector3.Scale(lossyScale, point); }
		public Vector3 InverseTransformPoint(Vector3 point) { return Vector3.Divide(Quaternion.Inverse(rotation) * (point - position), lossyScale); }
		public void Translate(float x, float y, float z, Space relativeTo = Space.Self)
		{
			var move = new Vector3(x, y, z);
			position += relativeTo == Space.Self ? rotation * move : move;
		}
		public void LookAt(Transform target) { rotation = Quaternion.LookRotation(target.position - position); }
	}

	[AttributeUsage(AttributeTargets.Class)]
	public class AddComponentMenu : Attribute { public AddComponentMenu(string menuName) { } }
	[AttributeUsage(AttributeTargets.Field)]
	public class HideInInspector : Attribute { }
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute { public Type type; public RequireComponent(Type type) { this.type = type; } }
}
