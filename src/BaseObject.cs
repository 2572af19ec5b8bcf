using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace TimeManagerEngine
{
	/// <summary>
	/// Any object of the level map: its type, id, level data and path point.
	/// </summary>
	public class BaseObject : MonoBehaviour
	{
		public int ObjectID;
		public int additionalInfo_1;
		public int additionalInfo_2;
		public Vector3 spawnPoint;
		public ActionType currentAction_passive;

		public ObjectType ObjectType { get; protected set; }

		public PathPoint ObjectPathPoint { get; set; }

		protected List<Unit> arrivedWorkers = new List<Unit>();

		/// <summary>
		/// How many arrived workers the work waits for.
		/// </summary>
		protected virtual int WorkersToStart
		{
			get { return 1; }
		}

		/// <summary>
		/// The click on the object's tk2dUIItem, sent by its SendMessageOnClickMethodName.
		/// </summary>
		private void HandleClick(tk2dUIItem item)
		{
			GameLogicManager.I.ObjectClicked(this);
		}

		/// <summary>
		/// The work starts once the workers it waits for are here.
		/// </summary>
		public void WorkerArrived(Unit worker)
		{
			arrivedWorkers.Add(worker);
			if (arrivedWorkers.Count == WorkersToStart)
			{
				StartCoroutine(Work(worker.currentAction));
			}
		}

		/// <summary>
		/// The action's time of game time, shortened by the WorkSpeed boost; then the object
		/// takes the result and each worker is done.
		/// </summary>
		private IEnumerator Work(ActionType action)
		{
			for (float left = GameConsts.GetActionTime(action); left > 0f; left -= AppTimer.I.gameDTime * BoostsManager.I.WorkSpeedCoeff)
			{
				yield return null;
			}
			var workers = new List<Unit>(arrivedWorkers);
			arrivedWorkers.Clear();
			WorkFinished(action);
			foreach (var worker in workers)
			{
				worker.WorkFinished();
			}
		}

		protected virtual void WorkFinished(ActionType action)
		{
		}

		/// <summary>
		/// An obstacle takes its path point until it goes; an object with a sprite animation
		/// plays it.
		/// </summary>
		public virtual void Init(ObjectType type)
		{
			ObjectType = type;
			if (IsObstacle && ObjectPathPoint != null)
			{
				ObjectPathPoint.obstacle = this;
			}
			tk2dSpriteAnimation library = AnimationsLibsManager.I.GetSpriteAnimationForObj(this);
			if (library != null)
			{
				var animator = GetComponent<tk2dSpriteAnimator>();
				animator.Library = library;
				animator.Play();
			}
		}

		/// <summary>
		/// Frees the path point; true when the object will be destroyed, after delay seconds.
		/// </summary>
		public virtual bool DeInit(bool destroy, float delay)
		{
			if (ObjectPathPoint != null && ObjectPathPoint.obstacle == this)
			{
				ObjectPathPoint.obstacle = null;
			}
			if (destroy)
			{
				Destroy(gameObject, delay);
			}
			return destroy;
		}

		public bool IsHall { get { return GameConsts.IsHall(ObjectType); } }
		public bool IsHouse { get { return GameConsts.IsHouse(ObjectType); } }
		public bool IsFiremanHouse { get { return GameConsts.IsFiremanHouse(ObjectType); } }
		public bool IsWizardHouse { get { return GameConsts.IsWizardHouse(ObjectType); } }
		public bool IsHumoristHouse { get { return GameConsts.IsHumoristHouse(ObjectType); } }
		public bool IsMill { get { return GameConsts.IsMill(ObjectType); } }
		public bool IsSawmill { get { return GameConsts.IsSawmill(ObjectType); } }
		public bool IsQuarry { get { return GameConsts.IsQuarry(ObjectType); } }
		public bool IsMine { get { return GameConsts.IsMine(ObjectType); } }
		public bool IsFarm { get { return GameConsts.IsFarm(ObjectType); } }
		public bool IsObstacle { get { return GameConsts.IsObstacle(ObjectType); } }
		public bool IsResource { get { return GameConsts.IsResource(ObjectType); } }
		public bool IsFern { get { return GameConsts.IsObst_Fern(ObjectType); } }
		public bool IsDeadTree { get { return GameConsts.IsDeadTree(ObjectType); } }
		public bool IsGardenTree { get { return GameConsts.IsGardenTree(ObjectType); } }
		public bool IsStoneheadge { get { return GameConsts.IsStoneheadge(ObjectType); } }
		public bool IsMagicTree { get { return GameConsts.IsMagicTree(ObjectType); } }
		public bool IsWaterColumn { get { return GameConsts.IsWaterColumn(ObjectType); } }
		public bool IsObst_Bees { get { return GameConsts.IsObst_Bees(ObjectType); } }
		public bool IsBeeHives { get { return GameConsts.IsBeeHives(ObjectType); } }
		public bool IsFishNet { get { return GameConsts.IsFishNet(ObjectType); } }
		public bool IsTower { get { return GameConsts.IsTower(ObjectType); } }
		public bool IsWharf { get { return GameConsts.IsWharf(ObjectType); } }
		public bool IsWaterlily { get { return GameConsts.IsWaterlily(ObjectType); } }
		public bool IsPortal { get { return GameConsts.IsPortal(ObjectType); } }
		public bool IsCableway { get { return GameConsts.IsCableway(ObjectType); } }
		public bool IsAltar { get { return GameConsts.IsAltar(ObjectType); } }
		public bool IsStatue { get { return GameConsts.IsStatue(ObjectType); } }
		public bool IsCastle { get { return GameConsts.IsCastle(ObjectType); } }
		public bool IsLantern { get { return GameConsts.IsLantern(ObjectType); } }
		public bool IsJackLantern { get { return GameConsts.IsJackLantern(ObjectType); } }
		public bool IsChristmasTree { get { return GameConsts.IsChristmasTree(ObjectType); } }
		public bool IsChristmasBall { get { return GameConsts.IsChristmasBall(ObjectType); } }
		public bool IsSleepyhead { get { return GameConsts.IsObst_Sleepyhead(ObjectType); } }
		public bool IsGremlin { get { return GameConsts.IsGremlin(ObjectType); } }
	}
}
