using System;
using System.Collections.Generic;
using UnityEngine;

namespace TimeManagerEngine
{
	/// <summary>
	/// A house of workersCount workers of one type. Its workers at home count as the player's
	/// free workers while the house works.
	/// </summary>
	public class House : BaseMapObject
	{
		public ResourceType workerType = ResourceType.Res_Worker;
		public int workersCount = 1;

		[NonSerialized]
		public List<Unit> workers = new List<Unit>();

		private bool working;

		public bool haveFreeWorkers
		{
			get { return working && workers.Any(a => a.isAtHome); }
		}

		/// <summary>
		/// Takes the old house's workers, and makes the rest from ObjectsManager's prefab for the
		/// worker type.
		/// </summary>
		public void InitWorkers(House oldHouse)
		{
			if (oldHouse != null)
			{
				workers.AddRange(oldHouse.workers);
				oldHouse.workers.Clear();
			}
			while (workers.Count < workersCount)
			{
				var go = Instantiate(WorkerPrefab(), transform.position, Quaternion.identity) as GameObject;
				go.transform.parent = ObjectsManager.I.transform;
				workers.Add(go.GetComponent<Unit>());
			}
			foreach (var worker in workers)
			{
				worker.objectHouse = this;
			}
			working = true;
			Player.I.AddResources(FreeWorkers());
		}

		private GameObject WorkerPrefab()
		{
			switch (workerType)
			{
				case ResourceType.Res_Fireman: return ObjectsManager.I.prefab_fireman;
				case ResourceType.Res_Wizard: return ObjectsManager.I.prefab_wizard;
				case ResourceType.Res_Humorist: return ObjectsManager.I.prefab_humorist;
				default: return ObjectsManager.I.prefab_worker;
			}
		}

		/// <summary>
		/// The workers at home, as an amount of the worker type.
		/// </summary>
		private ResourcesAmount FreeWorkers()
		{
			return Workers(workers.FindAll(a => a.isAtHome).Count);
		}

		private ResourcesAmount Workers(int count)
		{
			var amount = new ResourcesAmount();
			amount[workerType] = count;
			return amount;
		}

		/// <summary>
		/// The house stops: its workers at home are no longer the player's free workers.
		/// </summary>
		public override bool DeInit(bool destroy, float delay)
		{
			if (working)
			{
				working = false;
				Player.I.DecreaseResources(FreeWorkers(), this);
			}
			return base.DeInit(destroy, delay);
		}

		/// <summary>
		/// Workers that no new house took over go with their house.
		/// </summary>
		private void OnDestroy()
		{
			foreach (var worker in workers)
			{
				if (worker != null)
				{
					Destroy(worker.gameObject);
				}
			}
		}

		/// <summary>
		/// A free worker leaves for the target: one fewer free worker.
		/// </summary>
		public Unit SendWorker(BaseObject target, ActionType action)
		{
			Unit worker = workers.FirstOrDefault(a => a.isAtHome);
			Player.I.DecreaseResources(Workers(1), this);
			worker.currentAction = action;
			worker.StartRunToWorkObject(target);
			return worker;
		}

		/// <summary>
		/// A worker back home is a free worker again while the house works.
		/// </summary>
		public void WorkerCameHome(Unit worker)
		{
			if (working)
			{
				Player.I.AddResources(Workers(1));
			}
		}
	}
}
