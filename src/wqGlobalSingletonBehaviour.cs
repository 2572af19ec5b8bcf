namespace TimeManagerEngine
{
	/// <summary>
	/// One instance for the whole game: it survives scene loads, and a second copy (after a scene
	/// reload) destroys itself.
	/// </summary>
	public class wqGlobalSingletonBehaviour<T> : wqLocalSingletonBehaviour<T> where T : wqGlobalSingletonBehaviour<T>
	{
		protected override void Awake()
		{
			if (Inited && I != this)
			{
				Destroy(gameObject);
				return;
			}
			DontDestroyOnLoad(gameObject);
			base.Awake();
		}
	}
}
