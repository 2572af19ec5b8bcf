using System;
using System.Collections.Generic;
using UnityEngine;

namespace TimeManagerEngine
{
	/// <summary>
	/// Walks from its house to a target, works there and comes home.
	/// </summary>
	public class Unit : MonoBehaviour
	{
		public float speed = 150f;

		[HideInInspector]
		public House objectHouse;

		[HideInInspector]
		public BaseObject target;

		[HideInInspector]
		public ActionType currentAction;

		[HideInInspector]
		public bool needToReturnHomeAfterWork;

		[HideInInspector]
		public bool isAtHome = true;

		protected List<GameObject> animationRelatedObjects = new List<GameObject>();

		public event Action unitReturnedHome_event;

		protected virtual void Start()
		{
		}

		public virtual void StartRunToWorkObject(BaseObject objTowork)
		{
			throw new NotImplementedException();
		}

		protected virtual void CallSoundAccordingToAnimation(string animName)
		{
			throw new NotImplementedException();
		}

		protected virtual void OnWorkComplete()
		{
			throw new NotImplementedException();
		}

		protected virtual string GetAnimationNameAndEnableObjects(ActionType action, string animName = null)
		{
			throw new NotImplementedException();
		}
	}
}
