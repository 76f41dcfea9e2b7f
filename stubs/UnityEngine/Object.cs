// A stand-in for Unity (not Unity itself): objects, components, transforms and scripts, in the
// plainest code that lets the project's scripts run. See Host.cs for the frame loop.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		private string objectName = string.Empty;

		public virtual string name
		{
			get { return this.objectName; }
			set { this.objectName = value; }
		}

		public static bool operator ==(Object a, Object b)
		{
			bool aNull = a is null || a.destroyed;
			bool bNull = b is null || b.destroyed;
			if (aNull || bNull)
			{
				return aNull && bNull;
			}
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}

		public static implicit operator bool(Object o)
		{
			return !(o is null) && !o.destroyed;
		}

		public override bool Equals(object other)
		{
			return ReferenceEquals(this, other);
		}

		public override int GetHashCode()
		{
			return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this);
		}

		/// <summary>
		/// Destruction takes effect at once in this stub: the object reads as null and GetComponent
		/// skips it immediately, whereas Unity destroys it at the end of the current frame.
		/// </summary>
		public static void Destroy(Object o)
		{
			if (o)
			{
				o.DestroyNow();
			}
		}

		internal virtual void DestroyNow()
		{
			this.destroyed = true;
		}

		public static Object Instantiate(Object original)
		{
			return Host.Instantiate(original, null, null);
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			return Host.Instantiate(original, position, rotation);
		}

		public static T[] FindObjectsOfType<T>() where T : Object
		{
			List<T> found = new List<T>();
			foreach (GameObject go in Host.objects.ToArray())
			{
				if (!go || !go.activeInHierarchy)
				{
					continue;
				}
				if (go is T t)
				{
					found.Add(t);
				}
				foreach (Component c in go.components.ToArray())
				{
					if (c is T tc)
					{
						found.Add(tc);
					}
				}
			}
			return found.ToArray();
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		private bool active = true;

		public GameObject(string name)
		{
			this.name = name;
			this.tag = "Untagged";
			this.transform = new Transform();
			this.transform.gameObject = this;
			this.components.Add(this.transform);
			Host.Created(this);
		}

		public Transform transform { get; private set; }
		public string tag { get; set; }
		public int layer { get; set; }
		public bool activeSelf
		{
			get { return this.active; }
		}

		public bool activeInHierarchy
		{
			get { return this.active && (this.transform.parent == null || this.transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value)
		{
			this.active = value;
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)this.AddComponent(typeof(T));
		}

		public Component AddComponent(Type type)
		{
			foreach (RequireComponent required in type.GetCustomAttributes(typeof(RequireComponent), true))
			{
				if (this.GetComponent(required.m_Type0) == null)
				{
					this.AddComponent(required.m_Type0);
				}
			}
			Component c = (Component)Activator.CreateInstance(type, true);
			c.gameObject = this;
			this.components.Add(c);
			Serializer.SetDefaults(c);
			Host.Added(c);
			Host.Awaken(new List<Component> { c });
			return c;
		}

		public Component GetComponent(Type type)
		{
			foreach (Component c in this.components)
			{
				if (type.IsInstanceOfType(c) && !c.destroyed)
				{
					return c;
				}
			}
			return null;
		}

		public T GetComponent<T>()
		{
			foreach (Component c in this.components)
			{
				if (c is T t && !c.destroyed)
				{
					return t;
				}
			}
			return default(T);
		}

		/// <summary>Itself first, then its active children depth-first.</summary>
		public T[] GetComponentsInChildren<T>()
		{
			List<T> found = new List<T>();
			this.Collect(found);
			return found.ToArray();
		}

		private void Collect<T>(List<T> found)
		{
			foreach (Component c in this.components)
			{
				if (c is T t && !c.destroyed)
				{
					found.Add(t);
				}
			}
			foreach (Transform child in this.transform.children.ToArray())
			{
				if (child.gameObject.activeSelf)
				{
					child.gameObject.Collect(found);
				}
			}
		}

		/// <summary>Calls the method on each script of this object, with the value when it takes one.</summary>
		public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			bool received = false;
			foreach (Component c in this.components.ToArray())
			{
				if (c is MonoBehaviour && !c.destroyed && Host.Call(c, methodName, value))
				{
					received = true;
				}
			}
			if (!received && options == SendMessageOptions.RequireReceiver)
			{
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
			}
		}

		/// <summary>
		/// Only whole names are compared, so a slash-separated path, which Unity resolves through
		/// the hierarchy, finds nothing here.
		/// </summary>
		public static GameObject Find(string name)
		{
			foreach (GameObject go in Host.objects)
			{
				if (go && go.name == name && go.activeInHierarchy)
				{
					return go;
				}
			}
			return null;
		}

		/// <summary>
		/// A tag that is not defined gives null in this stub, unlike Unity, which throws.
		/// </summary>
		public static GameObject FindWithTag(string tag)
		{
			foreach (GameObject go in Host.objects)
			{
				if (go && go.tag == tag && go.activeInHierarchy)
				{
					return go;
				}
			}
			return null;
		}

		public static GameObject FindGameObjectWithTag(string tag)
		{
			return FindWithTag(tag);
		}

		internal override void DestroyNow()
		{
			foreach (Transform child in this.transform.children.ToArray())
			{
				child.gameObject.DestroyNow();
			}
			foreach (Component c in this.components)
			{
				c.destroyed = true;
			}
			if (this.transform.parent != null)
			{
				this.transform.parent.children.Remove(this.transform);
			}
			this.destroyed = true;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform
		{
			get { return this.gameObject.transform; }
		}

		public string tag
		{
			get { return this.gameObject.tag; }
			set { this.gameObject.tag = value; }
		}

		public override string name
		{
			get { return this.gameObject.name; }
			set { this.gameObject.name = value; }
		}

		public T GetComponent<T>()
		{
			return this.gameObject.GetComponent<T>();
		}

		public T[] GetComponentsInChildren<T>()
		{
			return this.gameObject.GetComponentsInChildren<T>();
		}

		public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			this.gameObject.SendMessage(methodName, value, options);
		}

		internal override void DestroyNow()
		{
			this.destroyed = true;
			this.gameObject.components.Remove(this);
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		/// <summary>Runs the routine at once up to its first yield.</summary>
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			return Host.StartRoutine(this, routine);
		}

		public Coroutine StartCoroutine(string methodName)
		{
			System.Reflection.MethodInfo method = Host.Method(this.GetType(), methodName);
			if (method == null)
			{
				Debug.LogError("Coroutine '" + methodName + "' couldn't be started!");
				return null;
			}
			return this.StartCoroutine((IEnumerator)method.Invoke(this, null));
		}

		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			Host.invokes.Add(new Host.Invocation { owner = this, method = methodName, next = Time.time + time, rate = repeatRate });
		}

		public void CancelInvoke()
		{
			Host.invokes.RemoveAll(i => i.owner == this);
		}

		public void CancelInvoke(string methodName)
		{
			Host.invokes.RemoveAll(i => i.owner == this && i.method == methodName);
		}
	}

	public class Transform : Component, IEnumerable
	{
		internal readonly List<Transform> children = new List<Transform>();
		private Transform parentTransform;

		public Vector3 localPosition { get; set; }
		public Quaternion localRotation { get; set; } = Quaternion.identity;
		public Vector3 localScale { get; set; } = Vector3.one;

		/// <summary>Setting the parent keeps the world pose.</summary>
		public Transform parent
		{
			get { return this.parentTransform; }
			set
			{
				Vector3 p = this.position;
				Quaternion r = this.rotation;
				this.SetParentLocal(value);
				this.position = p;
				this.rotation = r;
			}
		}

		internal void SetParentLocal(Transform value)
		{
			if (this.parentTransform != null)
			{
				this.parentTransform.children.Remove(this);
			}
			this.parentTransform = value;
			if (value != null)
			{
				value.children.Add(this);
			}
		}

		public Vector3 position
		{
			// Parent scale is left out: a parent with localScale 2 does not stretch the child's
			// offset here, as it would in Unity.
			get { return this.parentTransform == null ? this.localPosition : this.parentTransform.position + this.parentTransform.rotation * this.localPosition; }
			set { this.localPosition = this.parentTransform == null ? value : Quaternion.Inverse(this.parentTransform.rotation) * (value - this.parentTransform.position); }
		}

		public Quaternion rotation
		{
			get { return this.parentTransform == null ? this.localRotation : this.parentTransform.rotation * this.localRotation; }
			set { this.localRotation = this.parentTransform == null ? value : Quaternion.Inverse(this.parentTransform.rotation) * value; }
		}

		public Vector3 eulerAngles
		{
			get { return this.rotation.eulerAngles; }
			set { this.rotation = Quaternion.Euler(value); }
		}

		public Vector3 forward
		{
			get { return this.rotation * Vector3.forward; }
		}

		public Vector3 right
		{
			get { return this.rotation * Vector3.right; }
		}

		public Vector3 up
		{
			get { return this.rotation * Vector3.up; }
		}

		public int childCount
		{
			get { return this.children.Count; }
		}

		public Transform GetChild(int index)
		{
			return this.children[index];
		}

		/// <summary>A direct child by name, or null.</summary>
		public Transform Find(string name)
		{
			// Only the names of direct children are matched; Unity also takes a slash-separated
			// path down through deeper levels.
			foreach (Transform child in this.children)
			{
				if (child.name == name)
				{
					return child;
				}
			}
			return null;
		}

		/// <summary>Moves along the transform's own axes.</summary>
		public void Translate(Vector3 translation)
		{
			this.position += this.rotation * translation;
		}

		/// <summary>Turns around an axis of the transform's own.</summary>
		public void Rotate(Vector3 axis, float angle)
		{
			this.localRotation = this.localRotation * Quaternion.AngleAxis(angle, axis);
		}

		public IEnumerator GetEnumerator()
		{
			return this.children.ToArray().GetEnumerator();
		}
	}

	public enum SendMessageOptions
	{
		RequireReceiver,
		DontRequireReceiver
	}

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class SerializeField : Attribute
	{
	}

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class HideInInspector : Attribute
	{
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = true)]
	public sealed class RequireComponent : Attribute
	{
		public Type m_Type0;

		public RequireComponent(Type requiredComponent)
		{
			this.m_Type0 = requiredComponent;
		}
	}

	public class YieldInstruction
	{
	}

	public sealed class Coroutine : YieldInstruction
	{
	}

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}
}
