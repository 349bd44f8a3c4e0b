// Stand-in for Unity's object model: Object, GameObject, Component, Transform, Behaviour and
// MonoBehaviour, with activation, messages, Invoke and coroutines run by the Engine stand-in.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		string objectName = "";
		internal bool destroyed;

		public virtual string name { get => objectName; set => objectName = value; }

		public static implicit operator bool(Object o) => !IsGone(o);
		static bool IsGone(Object o) => ReferenceEquals(o, null) || o.destroyed;
		public static bool operator ==(Object a, Object b) => IsGone(a) || IsGone(b) ? IsGone(a) && IsGone(b) : ReferenceEquals(a, b);
		public static bool operator !=(Object a, Object b) => !(a == b);
		public override bool Equals(object o) => o is Object other ? this == other : o == null && IsGone(this);
		public override int GetHashCode() => base.GetHashCode();
		public override string ToString() => name + " (" + GetType().FullName + ")";

		public static void Destroy(Object o, float t = 0f)
		{
			if (!o) return;
			// A zero or omitted delay destroys at once here. Unity defers even that to the end of
			// the current frame, so in Unity code after the call still finds the object and its
			// parent.
			if (t > 0f) Engine.After(t, () => Destroy(o));
			else if (o is GameObject go) go.DestroyNow();
			else if (o is Component c) c.gameObject.RemoveComponent(c);
			else o.destroyed = true;
		}

		public static void DontDestroyOnLoad(Object o)
		{
			var go = o as GameObject ?? (o as Component)?.gameObject;
			// Unity keeps only root objects and warns when given a child. Here a child marks its
			// whole root as kept.
			if (go) go.transform.root.gameObject.kept = true;
		}

		public static T FindObjectOfType<T>() where T : Object => (T)FindObjectOfType(typeof(T));
		public static Object FindObjectOfType(Type type) =>
			Engine.Objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components).FirstOrDefault(c => type.IsInstanceOfType(c));
	}

	public sealed class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		internal bool self = true, kept, live;
		public string tag { get; set; } = "Untagged";
		public Transform transform { get; }
		public GameObject gameObject => this;

		public GameObject(string name = "New Game Object")
		{
			this.name = name;
			transform = new Transform();
			Attach(transform);
			Engine.Register(this);
		}

		public bool activeSelf => self;
		public bool activeInHierarchy => self && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public void SetActive(bool value)
		{
			if (self == value || destroyed) return;
			var before = Tree().Where(g => g.activeInHierarchy).ToList();
			self = value;
			if (!live) return;
			if (value) Engine.Activate(this);
			else foreach (var g in before) foreach (var b in g.Behaviours()) b.Disabled();
		}

		internal IEnumerable<GameObject> Tree() => new[] { this }.Concat(transform.Children().SelectMany(c => c.gameObject.Tree()));
		internal IEnumerable<MonoBehaviour> Behaviours() => components.OfType<MonoBehaviour>().ToList();

		void Attach(Component c) { c.gameObject = this; c.name = name; components.Add(c); }

		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
		public Component AddComponent(Type type)
		{
			if (type.GetCustomAttributes(typeof(DisallowMultipleComponent), true).Length > 0 && GetComponent(type))
				return GetComponent(type);
			foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
				if (!GetComponent(r.m_Type0)) AddComponent(r.m_Type0);
			var c = (Component)Activator.CreateInstance(type, true);
			Engine.Serialize(c);
			Attach(c);
			if (live && activeInHierarchy && c is MonoBehaviour mb) mb.Awaken();
			return c;
		}

		internal void RemoveComponent(Component c)
		{
			if (c is MonoBehaviour mb && activeInHierarchy) mb.Disabled();
			components.Remove(c);
			c.destroyed = true;
		}

		internal void DestroyNow()
		{
			if (destroyed) return;
			if (activeInHierarchy) foreach (var g in Tree().ToList()) foreach (var b in g.Behaviours()) b.Disabled();
			// Unity also sends OnDestroy to each script on the destroyed objects. This stub sends
			// only OnDisable, and only to scripts that were active.
			foreach (var g in Tree().ToList()) { g.destroyed = true; foreach (var c in g.components) c.destroyed = true; }
			transform.parent = null;
		}

		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
		public Component GetComponent(Type type) => components.FirstOrDefault(type.IsInstanceOfType);
		public T[] GetComponents<T>() => components.OfType<T>().ToArray();
		public T GetComponentInChildren<T>() => GetComponentsInChildren<T>().FirstOrDefault();
		public T[] GetComponentsInChildren<T>(bool includeInactive = false) =>
			Tree().Where(g => includeInactive || g.activeInHierarchy).SelectMany(g => g.components.OfType<T>()).ToArray();

		public void SendMessage(string methodName, object value = null)
		{
			bool received = false;
			if (activeInHierarchy)
				foreach (var b in Behaviours())
					received |= b.Call(methodName, value);
			if (!received) Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}

		public static GameObject Find(string name)
		{
			if (!name.Contains('/')) return Engine.Objects.FirstOrDefault(g => g.name == name && g.activeInHierarchy);
			var path = name.TrimStart('/');
			int cut = path.IndexOf('/');
			foreach (var root in Engine.Objects.Where(g => g.transform.parent == null && g.name == path.Substring(0, cut)))
			{
				var t = root.transform.Find(path.Substring(cut + 1));
				if (t && t.gameObject.activeInHierarchy) return t.gameObject;
			}
			return null;
		}
		/// <summary>
		/// A tag nobody uses gives null, or an empty array below, in this stub. Unity instead
		/// throws for a tag that is not defined in the Tag Manager.
		/// </summary>
		public static GameObject FindWithTag(string tag) => FindGameObjectsWithTag(tag).FirstOrDefault();
		public static GameObject FindGameObjectWithTag(string tag) => FindWithTag(tag);
		public static GameObject[] FindGameObjectsWithTag(string tag) => Engine.Objects.Where(g => g.tag == tag && g.activeInHierarchy).ToArray();
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public override string name { get => gameObject?.name ?? base.name; set { if (gameObject != null) gameObject.name = value; else base.name = value; } }
		public string tag { get => gameObject.tag; set => gameObject.tag = value; }
		public T GetComponent<T>() => gameObject.GetComponent<T>();
		public T GetComponentInChildren<T>() => gameObject.GetComponentInChildren<T>();
		public T[] GetComponentsInChildren<T>(bool includeInactive = false) => gameObject.GetComponentsInChildren<T>(includeInactive);
		public void SendMessage(string methodName, object value = null) => gameObject.SendMessage(methodName, value);
	}

	public class Transform : Component, IEnumerable
	{
		Transform parentTransform;
		readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition = Vector3.zero;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		internal IEnumerable<Transform> Children() => children.ToList();
		public IEnumerator GetEnumerator() => Children().GetEnumerator();
		public Transform GetChild(int index) => children[index];
		public Transform root => parentTransform == null ? this : parentTransform.root;

		public Transform parent
		{
			get => parentTransform;
			set
			{
				// Unity's parent setter also keeps the world scale. Here localScale is left as it
				// was, so under a scaled parent the object's world size changes.
				Vector3 p = position; Quaternion r = rotation;
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
				position = p; rotation = r;
			}
		}
		public void SetParent(Transform p, bool worldPositionStays = true)
		{
			if (worldPositionStays) { parent = p; return; }
			parentTransform?.children.Remove(this);
			parentTransform = p;
			p?.children.Add(this);
		}

		public Transform Find(string path)
		{
			Transform t = this;
			foreach (var part in path.Split('/'))
				if ((t = t.children.FirstOrDefault(c => c.name == part)) == null) return null;
			return t;
		}
		public Transform FindChild(string path) => Find(path);

		public Vector3 position
		{
			get => parentTransform == null ? localPosition : parentTransform.TransformPoint(localPosition);
			set => localPosition = parentTransform == null ? value : parentTransform.InverseTransformPoint(value);
		}
		public Quaternion rotation
		{
			get => parentTransform == null ? localRotation : parentTransform.rotation * localRotation;
			set => localRotation = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value;
		}
		public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }
		public Vector3 localEulerAngles { get => localRotation.eulerAngles; set => localRotation = Quaternion.Euler(value); }
		public Vector3 lossyScale => parentTransform == null ? localScale : Vector3.Scale(parentTransform.lossyScale, localScale);
		public Vector3 up => rotation * Vector3.up;

		public Vector3 TransformPoint(Vector3 p)
		{
			var local = localPosition + localRotation * Vector3.Scale(localScale, p);
			return parentTransform == null ? local : parentTransform.TransformPoint(local);
		}
		public Vector3 InverseTransformPoint(Vector3 p)
		{
			if (parentTransform != null) p = parentTransform.InverseTransformPoint(p);
			var v = Quaternion.Inverse(localRotation) * (p - localPosition);
			return new Vector3(v.x / localScale.x, v.y / localScale.y, v.z / localScale.z);
		}

		public void LookAt(Transform target) => LookAt(target.position);
		public void LookAt(Vector3 point)
		{
			var dir = point - position;
			if (dir.magnitude > 1e-5f) rotation = Quaternion.LookRotation(dir, Vector3.up);
		}
		public void Rotate(Vector3 eulers) => localRotation = localRotation * Quaternion.Euler(eulers);
		public void RotateAround(Vector3 point, Vector3 axis, float angle)
		{
			var q = Quaternion.AngleAxis(angle, axis);
			position = point + q * (position - point);
			rotation = q * rotation;
		}
	}

	public class Behaviour : Component
	{
		bool isEnabled = true;
		public bool enabled
		{
			get => isEnabled;
			set
			{
				if (isEnabled == value) return;
				isEnabled = value;
				if (this is MonoBehaviour mb && mb.awoken && gameObject.activeInHierarchy)
				{
					if (value) mb.Call("OnEnable");
					else mb.Call("OnDisable");
				}
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		internal void Awaken()
		{
			if (!awoken) { awoken = true; Call("Awake"); }
			if (enabled && gameObject.activeInHierarchy && !destroyed) Call("OnEnable");
		}
		internal void Disabled()
		{
			Engine.StopCoroutines(this);
			if (awoken && enabled) Call("OnDisable");
		}

		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		internal static MethodInfo Method(Type type, string name)
		{
			if (methods.TryGetValue((type, name), out var m)) return m;
			for (var t = type; t != null && m == null; t = t.BaseType)
				m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly).FirstOrDefault(x => x.Name == name);
			return methods[(type, name)] = m;
		}

		internal bool Call(string name, object arg = null)
		{
			var m = Method(GetType(), name);
			if (m == null || destroyed) return false;
			var ps = m.GetParameters();
			object[] args = ps.Length == 0 ? null : new[] { arg != null && !ps[0].ParameterType.IsInstanceOfType(arg) ? Convert.ChangeType(arg, ps[0].ParameterType) : arg };
			try { if (m.Invoke(this, args) is IEnumerator e) StartCoroutine(e); }
			catch (TargetInvocationException e) { Engine.Exception(e.InnerException); }
			return true;
		}

		public void Invoke(string methodName, float time) => Engine.After(time, () => Call(methodName), this, methodName);
		public void CancelInvoke(string methodName) => Engine.CancelInvoke(this, methodName);
		public void CancelInvoke() => Engine.CancelInvoke(this, null);
		public Coroutine StartCoroutine(IEnumerator routine) => Engine.StartCoroutine(this, routine);
		public static void print(object message) => Debug.Log(message);
	}

	[AttributeUsage(AttributeTargets.Field)] public class SerializeField : Attribute { }
	[AttributeUsage(AttributeTargets.Field)] public class HideInInspector : Attribute { }
	[AttributeUsage(AttributeTargets.Class)] public class DisallowMultipleComponent : Attribute { }
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute
	{
		public Type m_Type0;
		public RequireComponent(Type requiredComponent) { m_Type0 = requiredComponent; }
	}
}
