using UnityEngine;

namespace TimeManagerEngine
{
	/// <summary>
	/// One instance per scene. I finds the scene's instance when its Awake has not run yet, so
	/// the order of Awakes does not matter.
	/// </summary>
	public class wqLocalSingletonBehaviour<T> : MonoBehaviour where T : wqLocalSingletonBehaviour<T>
	{
		private static T instance;

		public static T I
		{
			get
			{
				if (instance == null)
				{
					instance = FindObjectOfType<T>();
				}
				return instance;
			}
		}

		public static T Instance
		{
			get { return I; }
		}

		public static bool Inited
		{
			get { return instance != null; }
		}

		protected virtual void Awake()
		{
			instance = (T)this;
			DoAwake();
		}

		public virtual void DoAwake()
		{
		}

		protected virtual void OnDestroy()
		{
			DoDestroy();
		}

		public virtual void DoDestroy()
		{
			if (instance == this)
			{
				instance = null;
			}
		}
	}
}
