using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace TimeManagerEngine
{
	/// <summary>
	/// Walks the path from its house to a target in game time, works there and comes home.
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

		[HideInInspector]
		public string currentAnimation;

		protected List<GameObject> animationRelatedObjects = new List<GameObject>();

		private PathInfo path;

		public event Action unitReturnedHome_event;

		protected virtual void Start()
		{
			PlayAnimation(ActionType.Act_None, "idle");
		}

		public virtual void StartRunToWorkObject(BaseObject objTowork)
		{
			target = objTowork;
			isAtHome = false;
			needToReturnHomeAfterWork = false;
			if (objectHouse == target)
			{
				path = new PathInfo();
				path.Add(target.ObjectPathPoint);
			}
			else
			{
				path = PathGraph.I.CalculatePath(objectHouse.ObjectPathPoint, target.ObjectPathPoint, false);
			}
			StartCoroutine(RunToWork());
		}

		private IEnumerator RunToWork()
		{
			yield return StartCoroutine(Walk(path.points));
			PlayAnimation(currentAction, null);
			target.WorkerArrived(this);
			ActionsQueueManager.I.WorkerArrived(this, currentAction, target);
		}

		/// <summary>
		/// At speed × the MovementSpeed boost, point by point, in game time.
		/// </summary>
		private IEnumerator Walk(List<PathPoint> points)
		{
			PlayAnimation(ActionType.Act_None, "walk");
			foreach (var point in points)
			{
				var to = new Vector3(point.position.x, point.position.y, transform.position.z);
				while (transform.position != to)
				{
					transform.position = Vector3.MoveTowards(transform.position, to, speed * BoostsManager.I.MovementSpeedCoeff * AppTimer.I.gameDTime);
					yield return null;
				}
			}
		}

		/// <summary>
		/// Called by the target when the work is done.
		/// </summary>
		public void WorkFinished()
		{
			OnWorkComplete();
		}

		/// <summary>
		/// Tells the queue, then goes home: walking when needToReturnHomeAfterWork, else at once.
		/// </summary>
		protected virtual void OnWorkComplete()
		{
			ActionsQueueManager.I.WorkerFinishedWork(this, currentAction, target);
			if (needToReturnHomeAfterWork)
			{
				StartCoroutine(ReturnHome());
			}
			else
			{
				transform.position = objectHouse.transform.position;
				CameHome();
			}
		}

		private IEnumerator ReturnHome()
		{
			var back = new List<PathPoint>(path.points);
			back.Reverse();
			yield return StartCoroutine(Walk(back));
			CameHome();
		}

		private void CameHome()
		{
			isAtHome = true;
			PlayAnimation(ActionType.Act_None, "idle");
			objectHouse.WorkerCameHome(this);
			if (unitReturnedHome_event != null)
			{
				unitReturnedHome_event();
			}
		}

		/// <summary>
		/// Hides the objects of the last animation, then shows the new one, plays it where the unit
		/// has an Animation, and plays its sound.
		/// </summary>
		private void PlayAnimation(ActionType action, string animName)
		{
			animationRelatedObjects.Do(a => a.SetActive(false));
			currentAnimation = GetAnimationNameAndEnableObjects(action, animName);
			var anim = GetComponentInChildren<Animation>();
			if (anim != null)
			{
				anim.Play(currentAnimation);
			}
			CallSoundAccordingToAnimation(currentAnimation);
		}

		protected virtual void CallSoundAccordingToAnimation(string animName)
		{
			if (animName == "work")
			{
				AudioManager.I.PlaySound(AudioClipId.sound_worker_build);
			}
		}

		/// <summary>
		/// The animation for an action: the given name, else "work".
		/// </summary>
		protected virtual string GetAnimationNameAndEnableObjects(ActionType action, string animName = null)
		{
			return string.IsNullOrEmpty(animName) ? "work" : animName;
		}
	}
}
