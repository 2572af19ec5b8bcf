using System;
using UnityEngine;

namespace TimeManagerEngine
{
	/// <summary>
	/// A level's tutorial: its steps are its child objects, shown one at a time.
	/// </summary>
	public class TutorialImplementation : MonoBehaviour
	{
		protected virtual void Awake()
		{
			throw new NotImplementedException();
		}

		public virtual void Launch()
		{
			throw new NotImplementedException();
		}

		public void Next()
		{
			throw new NotImplementedException();
		}

		public void HideCurrent()
		{
			throw new NotImplementedException();
		}

		public void ObjButton_Clicked(tk2dUIItem btn)
		{
			throw new NotImplementedException();
		}
	}
}
