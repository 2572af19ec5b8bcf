using System;
using UnityEngine;

namespace TimeManagerEngine
{
	/// <summary>
	/// A map object that workers come to and work on; an object to restore is restored by its
	/// Build.
	/// </summary>
	public class BaseMapObject : BaseObject
	{
		public int neededWorkers;

		[HideInInspector]
		public bool restored;

		public event Action workFinished_event;

		public bool IsAllWorkersArrived
		{
			get { return arrivedWorkers.Count >= neededWorkers; }
		}

		protected override int WorkersToStart
		{
			get { return neededWorkers; }
		}

		protected override void WorkFinished(ActionType action)
		{
			ObjectsManager.I.HandleWorkFinished(this, action);
			if (workFinished_event != null)
			{
				workFinished_event();
			}
		}

		public virtual void Restore()
		{
			restored = true;
			ShowState("restored");
		}

		/// <summary>
		/// Shows the sprite of the object's state, when it has a sprite.
		/// </summary>
		protected void ShowState(string state)
		{
			var sprite = GetComponent<tk2dBaseSprite>();
			if (sprite != null)
			{
				sprite.SetSprite(ObjectType.ToString().ToLower() + "_" + state);
			}
		}
	}
}
