// A stand-in for the Unity engine, which is not available here: objects, components, behaviours
// and the transform hierarchy, with only the members the scripts in src/ call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;

		public static implicit operator bool(Object obj)
		{
			return obj != null && !obj.destroyed;
		}

		/// <summary>
		/// Destruction takes effect at once and sends no OnDestroy, unlike Unity, which delays it
		/// until after the current Update loop; a Transform passed here is ignored.
		/// </summary>
		public static void Destroy(Object obj)
		{
			if (!obj) return;
			if (obj is GameObject) {
				((GameObject)obj).DestroyTree();
			} else if (!(obj is Transform)) {
				obj.destroyed = true;
				((Component)obj).gameObject.components.Remove((Component)obj);
			}
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			// Only a GameObject can be copied; a component passed here throws a cast error,
			// whereas Unity also clones a component with its object.
			GameObject copy = ((GameObject)original).Copy(null);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			copy.AwakeTree();
			return copy;
		}

		public static Object[] FindObjectsOfType(Type type)
		{
			Component[] found = Host.Scene().SelectMany(g => g.components).Where(type.IsInstanceOfType).ToArray();
			Array result = Array.CreateInstance(type, found.Length);
			Array.Copy(found, result, found.Length);
			return (Object[])result;
		}

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject ?? ((Component)target).gameObject;
			// Marks the root even when given a child, whereas Unity keeps only root objects and
			// warns otherwise.
			go.transform.Root().gameObject.kept = true;
		}
	}

	public class Component : Object
	{
		internal GameObject owner;

		public GameObject gameObject { get { return owner; } }
		public Transform transform { get { return owner.transform; } }
		public string tag { get { return owner.tag; } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public GUIText guiText { get { return GetComponent<GUIText>(); } }
		public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }
		public HingeJoint hingeJoint { get { return GetComponent<HingeJoint>(); } }
		public ConstantForce constantForce { get { return GetComponent<ConstantForce>(); } }
		public ParticleEmitter particleEmitter { get { return GetComponent<ParticleEmitter>(); } }

		public Component GetComponent(Type type)
		{
			return owner.GetComponent(type);
		}

		public T GetComponent<T>() where T : Component
		{
			return owner.GetComponent<T>();
		}

		// A copy for Instantiate: field values as they are.
		internal virtual Component Clone()
		{
			// References to other objects are copied as they are; Unity instead points references
			// within the copied hierarchy at the new copies.
			return (Component)MemberwiseClone();
		}
	}

	public class MonoBehaviour : Component
	{
		internal bool awoken;
		internal bool started;

		/// <summary>
		/// A plain field: changing it sends no OnEnable or OnDisable, as Unity's property does.
		/// </summary>
		public bool enabled = true;

		public void StartCoroutine(IEnumerator routine)
		{
			Host.StartCoroutine(this, routine);
		}

		public static void print(object message)
		{
			Console.WriteLine(message);
		}

		internal override Component Clone()
		{
			MonoBehaviour copy = (MonoBehaviour)base.Clone();
			copy.awoken = copy.started = false;
			return copy;
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool activeSelf = true;
		internal bool kept;
		internal bool prefab;

		internal string name;
		public int layer;
		public string tag = "Untagged";

		public Transform transform { get; private set; }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public GUIText guiText { get { return GetComponent<GUIText>(); } }
		public ParticleEmitter particleEmitter { get { return GetComponent<ParticleEmitter>(); } }

		public GameObject(string name = "GameObject")
		{
			this.name = name;
			transform = (Transform)Attach(new Transform());
			Host.objects.Add(this);
		}

		public bool activeInHierarchy
		{
			get { return activeSelf && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		// False for a prefab the host keeps out of the scene (Host.Prefab), and for what lies under it.
		internal bool inScene
		{
			get { return !destroyed && !transform.Root().gameObject.prefab; }
		}

		public void SetActive(bool value)
		{
			// Only Awake is sent; OnEnable and OnDisable are not.
			activeSelf = value;
			if (value) AwakeTree();
		}

		public Component GetComponent(Type type)
		{
			return components.FirstOrDefault(type.IsInstanceOfType);
		}

		public T GetComponent<T>() where T : Component
		{
			return (T)GetComponent(typeof(T));
		}

		public Component GetComponent(string type)
		{
			return components.FirstOrDefault(c => c.GetType().Name == type);
		}

		public Component AddComponent(Type type)
		{
			Component component = (Component)Activator.CreateInstance(type);
			// As the engine's serializer leaves them: public arrays and lists empty, strings "".
			foreach (var field in type.GetFields()) {
				if (field.GetValue(component) != null) continue;
				if (field.FieldType.IsArray) field.SetValue(component, Array.CreateInstance(field.FieldType.GetElementType(), 0));
				else if (field.FieldType == typeof(string)) field.SetValue(component, "");
				else if (field.FieldType.IsGenericType && field.FieldType.GetGenericTypeDefinition() == typeof(List<>)) field.SetValue(component, Activator.CreateInstance(field.FieldType));
			}
			Attach(component);
			AwakeTree();
			return component;
		}

		// The host's form of AddComponent.
		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		public void SendMessage(string methodName)
		{
			SendMessage(methodName, null);
		}

		public void SendMessage(string methodName, object value)
		{
			// A message no behaviour receives passes silently, whereas Unity's default
			// RequireReceiver logs an error.
			foreach (var behaviour in components.OfType<MonoBehaviour>().ToArray()) Host.Call(behaviour, methodName, value);
		}

		public static GameObject FindGameObjectWithTag(string tag)
		{
			return Host.Scene().FirstOrDefault(g => g.tag == tag);
		}

		internal Component Attach(Component component)
		{
			component.owner = this;
			components.Add(component);
			return component;
		}

		// Awake for each behaviour not yet awoken, here and below, once the object is active in the scene.
		internal void AwakeTree()
		{
			if (!activeInHierarchy || !inScene) return;
			foreach (var behaviour in components.OfType<MonoBehaviour>().ToArray()) {
				if (behaviour.awoken || behaviour.destroyed) continue;
				behaviour.awoken = true;
				Host.Call(behaviour, "Awake", null);
			}
			foreach (var child in transform.children.ToArray()) child.gameObject.AwakeTree();
		}

		internal void DestroyTree()
		{
			foreach (var child in transform.children.ToArray()) child.gameObject.DestroyTree();
			foreach (var component in components) component.destroyed = true;
			destroyed = true;
			transform.parent = null;
			Host.objects.Remove(this);
		}

		internal GameObject Copy(Transform parent)
		{
			GameObject copy = new GameObject(name) { layer = layer, tag = tag, activeSelf = activeSelf };
			copy.transform.parent = parent;
			copy.transform.localPosition = transform.localPosition;
			copy.transform.localRotation = transform.localRotation;
			copy.transform.localScale = transform.localScale;
			foreach (var component in components) if (!(component is Transform)) copy.Attach(component.Clone());
			foreach (var child in transform.children) child.gameObject.Copy(copy.transform);
			return copy;
		}
	}

	public sealed class Transform : Component
	{
		private Vector3 local;
		private Quaternion localRot = Quaternion.identity;
		private Vector3 scale = new Vector3(1, 1, 1);
		private Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();

		public Vector3 localPosition { get { return local; } set { local = value; } }
		public Quaternion localRotation { get { return localRot; } set { localRot = value; } }
		public Vector3 localScale { get { return scale; } set { scale = value; } }

		internal Vector3 lossyScale
		{
			get { return parentTransform == null ? scale : Vector3.Scale(parentTransform.lossyScale, scale); }
		}

		public Vector3 position
		{
			get { return parentTransform == null ? local : parentTransform.position + parentTransform.rotation * Vector3.Scale(parentTransform.lossyScale, local); }
			set { local = parentTransform == null ? value : Vector3.Unscale(Quaternion.Inverse(parentTransform.rotation) * (value - parentTransform.position), parentTransform.lossyScale); }
		}

		public Quaternion rotation
		{
			get { return parentTransform == null ? localRot : parentTransform.rotation * localRot; }
			set { localRot = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value; }
		}

		// Setting the parent keeps the world position and rotation.
		public Transform parent
		{
			get { return parentTransform; }
			set {
				Vector3 worldPosition = position;
				Quaternion worldRotation = rotation;
				if (parentTransform != null) parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null) value.children.Add(this);
				position = worldPosition;
				rotation = worldRotation;
			}
		}

		public Vector3 TransformDirection(Vector3 direction)
		{
			return rotation * direction;
		}

		internal Transform Root()
		{
			return parentTransform == null ? this : parentTransform.Root();
		}
	}
}
