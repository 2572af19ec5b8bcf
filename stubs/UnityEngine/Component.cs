// Stand-in for Unity's Component, Behaviour and MonoBehaviour: not the real Unity engine.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Component : Object
	{
		private GameObject owner;

		public GameObject gameObject
		{
			get { return owner; }
			internal set
			{
				owner = value;
				name = value.name;
			}
		}

		public Transform transform
		{
			get { return owner.transform; }
		}

		public T GetComponent<T>() where T : class
		{
			return owner.GetComponent<T>();
		}

		/// <summary>
		/// On this object or its active children, depth first.
		/// </summary>
		public T GetComponentInChildren<T>() where T : class
		{
			T found = GetComponent<T>();
			foreach (Transform child in transform.children)
			{
				if (found == null && child.gameObject.activeInHierarchy)
				{
					found = child.GetComponentInChildren<T>();
				}
			}
			return found;
		}
	}

	public class Behaviour : Component
	{
		[SerializeField]
		private bool m_Enabled = true;

		internal bool awoken;
		internal bool started;
		internal bool enabledCalled;

		public bool enabled
		{
			get { return m_Enabled; }
			set
			{
				if (m_Enabled != value)
				{
					m_Enabled = value;
					Engine.EnabledChanged(this);
				}
			}
		}

		internal bool isActiveAndEnabled
		{
			get { return m_Enabled && gameObject.activeInHierarchy; }
		}
	}

	public class MonoBehaviour : Behaviour
	{
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			return Engine.StartCoroutine(this, routine, null);
		}

		/// <summary>
		/// Starts the method of that name, at any access level; StopCoroutine(name) stops it.
		/// </summary>
		public Coroutine StartCoroutine(string methodName)
		{
			var routine = (IEnumerator)Engine.FindMethod(GetType(), methodName).Invoke(this, null);
			return Engine.StartCoroutine(this, routine, methodName);
		}

		public void StopCoroutine(Coroutine routine)
		{
			if (routine != null)
			{
				routine.stopped = true;
			}
		}

		public void StopCoroutine(string methodName)
		{
			Engine.StopCoroutines(this, methodName);
		}
	}

	public class Transform : Component
	{
		internal readonly List<Transform> children = new List<Transform>();
		private Transform parentValue;

		[SerializeField]
		private Vector3 m_LocalPosition;

		public Vector3 localPosition
		{
			get { return m_LocalPosition; }
			set { m_LocalPosition = value; }
		}

		/// <summary>
		/// Adds only the parent's position, ignoring rotation and scale, unlike Unity, whose world
		/// position applies the whole parent transform.
		/// </summary>
		public Vector3 position
		{
			get { return parentValue == null ? m_LocalPosition : parentValue.position + m_LocalPosition; }
			set { m_LocalPosition = parentValue == null ? value : value - parentValue.position; }
		}

		/// <summary>
		/// Setting the parent keeps the world position.
		/// </summary>
		public Transform parent
		{
			get { return parentValue; }
			set
			{
				Vector3 world = position;
				if (parentValue != null)
				{
					parentValue.children.Remove(this);
				}
				parentValue = value;
				if (value != null)
				{
					value.children.Add(this);
				}
				position = world;
			}
		}

		internal Transform root
		{
			get { return parentValue == null ? this : parentValue.root; }
		}

		public int childCount
		{
			get { return children.Count; }
		}

		public Transform GetChild(int index)
		{
			return children[index];
		}

		/// <summary>
		/// Always the world z axis in this stub; Unity's forward follows the object's rotation.
		/// </summary>
		public Vector3 forward
		{
			get { return Vector3.forward; }
		}
	}
}
