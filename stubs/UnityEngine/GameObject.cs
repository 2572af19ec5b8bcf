// Stand-in for UnityEngine.GameObject: not the real Unity engine.
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool isAsset;
		internal bool keepOnLoad;
		private bool activeSelfValue = true;

		public GameObject(string name) : this(name, false)
		{
		}

		internal GameObject(string name, bool asset)
		{
			this.name = name;
			isAsset = asset;
			components.Add(new Transform { gameObject = this });
			if (!asset)
			{
				Engine.Register(this);
			}
		}

		/// <summary>
		/// Stand-in only: makes a prefab, a GameObject that is an asset. It is not in the scene,
		/// runs no messages and is not found; Instantiate makes a live copy of it.
		/// </summary>
		public static GameObject CreatePrefab(string name, Transform parent = null)
		{
			var go = new GameObject(name, true);
			if (parent != null)
			{
				go.transform.parent = parent;
			}
			return go;
		}

		/// <summary>
		/// The first active scene object of that name, or null.
		/// </summary>
		public static GameObject Find(string name)
		{
			return Engine.FindByName(name);
		}

		public Transform transform
		{
			get { return (Transform)components[0]; }
		}

		public bool activeSelf
		{
			get { return activeSelfValue; }
		}

		public bool activeInHierarchy
		{
			get
			{
				Transform parent = transform.parent;
				return activeSelfValue && !destroyed && (parent == null || parent.gameObject.activeInHierarchy);
			}
		}

		public void SetActive(bool value)
		{
			if (value == activeSelfValue)
			{
				return;
			}
			bool wasActive = activeInHierarchy;
			activeSelfValue = value;
			if (!isAsset && wasActive != activeInHierarchy)
			{
				Engine.ActiveChanged(this, value);
			}
		}

		public T AddComponent<T>() where T : Component, new()
		{
			var component = new T();
			component.gameObject = this;
			Engine.FillEmptyFields(component);
			components.Add(component);
			if (!isAsset && activeInHierarchy)
			{
				Engine.Awaken(component);
			}
			return component;
		}

		public T GetComponent<T>() where T : class
		{
			foreach (Component component in components)
			{
				if (component is T && !component.destroyed)
				{
					return component as T;
				}
			}
			return null;
		}

		/// <summary>
		/// Calls the method on every MonoBehaviour of this object, at any access level; a method
		/// with no parameter is called without the value.
		/// </summary>
		public void SendMessage(string methodName, object value = null)
		{
			foreach (Component component in components.ToArray())
			{
				if (component is MonoBehaviour && !component.destroyed)
				{
					MethodInfo method = Engine.FindMethod(component.GetType(), methodName);
					if (method != null)
					{
						method.Invoke(component, method.GetParameters().Length == 0 ? null : new[] { value });
					}
				}
			}
		}
	}
}
