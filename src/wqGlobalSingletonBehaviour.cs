using UnityEngine;

namespace TimeManagerEngine
{
	/// <summary>
	/// One instance for the whole game: it survives scene loads, and a second copy (after a scene
	/// reload) destroys itself.
	/// </summary>
	public class wqGlobalSingletonBehaviour<T> : MonoBehaviour where T : wqGlobalSingletonBehaviour<T>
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
			if (instance != null && instance != this)
			{
				Destroy(gameObject);
				return;
			}
			instance = (T)this;
			DontDestroyOnLoad(gameObject);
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
