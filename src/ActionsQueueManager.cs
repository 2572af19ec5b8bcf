/*
 * Queues player-ordered actions on objects and dispatches workers from houses to carry them out.
 * AddAction charges the non-worker part of the cost at once and puts a checkmark on the target.
 * Update sends workers from the nearest houses until each worker type in the cost is covered,
 * moving the action into actionsInProgress on the first worker sent. WorkerArrived and
 * WorkerFinishedWork then remove the checkmark and finally the action, while RemoveAction cancels
 * and refunds only an action no worker has left for.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace TimeManagerEngine
{
	public class ActionsQueueManager : wqLocalSingletonBehaviour<ActionsQueueManager>
	{
		/// <summary>
		/// One job: its cost and reward, its target and markers, and the workers sent so far, also
		/// counted per worker type.
		/// </summary>
		[Serializable]
		public class Action
		{
			public ResourcesAmount cost;

			public ResourcesAmount reward;

			public BaseObject target;

			public ActionType action;

			public GameObject gui_checkmark;

			public GameObject gui_circle;

			public List<Unit> usedWorkers = new List<Unit>();

			public ResourcesAmount usedWorkesCountByType = new ResourcesAmount();
		}

		/// <summary>
		/// Caps actionsQueue only; actions already in progress do not count toward it.
		/// </summary>
		public const int MaxActionsInQueue = 10;

		public GameObject prefab_checkmark;

		public GameObject prefab_circle;

		public List<Action> actionsQueue = new List<Action>();

		public List<Action> actionsInProgress = new List<Action>();

		public void AddAction(ActionType actType, BaseObject target)
		{
			// A target holds at most one action, queued or in progress, whatever its type.
			if (actionsQueue.Any(a => a.target == target) || actionsInProgress.Any(a => a.target == target) || actionsQueue.Count >= MaxActionsInQueue)
			{
				return;
			}
			Action action = new Action();
			action.cost = GameLogicManager.I.GetResourcesAmountForAction(actType, target);
			action.reward = GameLogicManager.I.GetReward(actType, target);
			// Hall actions keep their cost but give no reward.
			if (target.IsHall)
			{
				action.reward = new ResourcesAmount();
			}
			action.target = target;
			action.action = actType;
			action.gui_checkmark = Instantiate(prefab_checkmark);
			action.gui_checkmark.transform.parent = target.transform;
			if (target.IsGremlin)
			{
				action.gui_checkmark.transform.localPosition = new Vector3(0f, -24f, 42f);
			}
			else if (target.IsSleepyhead)
			{
				action.gui_checkmark.transform.localPosition = new Vector3(0f, 70f, -150f);
			}
			else if (target.IsCastle)
			{
				action.gui_checkmark.transform.localPosition = new Vector3(0f, 128f, -300f);
			}
			else
			{
				action.gui_checkmark.transform.localPosition = new Vector3(0f, 0f, -1f);
			}
			// Workers are zeroed out of the charge because they are not spent here; Update
			// dispatches them instead.
			Player.I.DecreaseResources(new ResourcesAmount(action.cost).ResetWorkers(), target.IsHall ? null : (target as BaseMapObject));
			if (target is BaseMapObject)
			{
				(target as BaseMapObject).currentAction_passive = actType;
			}
			actionsQueue.Add(action);
		}

		public void RemoveAction(ActionType actType, BaseObject target)
		{
			Action action = actionsQueue.FirstOrDefault(a => a.action == actType && a.target == target);
			Action actionInProgress = actionsInProgress.FirstOrDefault(a => a.action == actType && a.target == target);
			// Only a queued action with no worker sent can be cancelled; the refund mirrors the
			// charge made in AddAction.
			if (action != null && actionInProgress == null)
			{
				actionsQueue.Remove(action);
				Player.Instance.AddResources(new ResourcesAmount(action.cost).ResetWorkers());
				if (action.gui_checkmark != null)
				{
					Destroy(action.gui_checkmark);
				}
				action.target.currentAction_passive = ActionType.Act_None;
				if (action.target is BaseMapObject)
				{
					(action.target as BaseMapObject).neededWorkers = 0;
				}
			}
		}

		private void Update()
		{
			if (actionsQueue.Count == 0)
			{
				return;
			}
			// Works on a copy of the player's resources: the loop stops once the copy has no
			// workers and skips any action whose worker cost it cannot cover.
			ResourcesAmount resourcesHave = new ResourcesAmount(Player.I.ResourcesHave);
			for (int i = 0; i < actionsQueue.Count && resourcesHave.haveWorkers; i++)
			{
				Action curAction = actionsQueue[i];
				if (!resourcesHave.IsEnoughWorkers(curAction.cost))
				{
					continue;
				}
				if (curAction.target is BaseMapObject)
				{
					(curAction.target as BaseMapObject).neededWorkers = curAction.cost.worker + curAction.cost.fireman + curAction.cost.wizard + curAction.cost.humorist;
				}
				Dictionary<House, PathInfo> housesWithPathes = new Dictionary<House, PathInfo>();
				// The path-to-house map is inverted so houses can be ordered by path length;
				// Dictionary.Add requires each house to appear under only one path.
				Dictionary<PathInfo, House> pathesWithHouses = ObjectsManager.I.GetPathesToPerformAction(curAction.target, curAction.cost.WorkersTypes);
				pathesWithHouses.Do(a => housesWithPathes.Add(a.Value, a.Key));
				List<House> sortedHouses = housesWithPathes.Keys.SortBy((a, b) => housesWithPathes[a].length < housesWithPathes[b].length).ToList();
				foreach (House house in sortedHouses)
				{
					// Draws workers from this house until it has none free or the action's count
					// for the house's worker type reaches the cost.
					while (house.haveFreeWorkers && curAction.usedWorkesCountByType[house.workerType] < curAction.cost[house.workerType])
					{
						if (house.workerType == ResourceType.Res_Humorist)
						{
							AudioManager.I.PlaySound(AudioClipId.sound_humorist_start_walk);
						}
						curAction.usedWorkers.Add(house.SendWorker(curAction.target, curAction.action));
						curAction.usedWorkesCountByType[house.workerType]++;
						// Runs on the first worker sent: the action goes in progress and gets a
						// progress circle.
						if (actionsInProgress.FirstOrDefault(a => a == curAction) == null)
						{
							actionsInProgress.Add(curAction);
							curAction.gui_circle = Instantiate(prefab_circle);
							curAction.gui_circle.transform.parent = curAction.target.transform;
							curAction.gui_circle.transform.localPosition = new Vector3(0f, 0f, -0.5f);
							// The circle is placed relative to the target, then reparented to the
							// checkmark, so destroying the checkmark removes it too.
							curAction.gui_circle.transform.parent = curAction.gui_checkmark.transform;
							if (curAction.target is Castle || curAction.target is Gremlin || curAction.target.ObjectType == ObjectType.Obst_Slepyhead || curAction.target.ObjectType == ObjectType.Obst_Slepyhead2)
							{
								curAction.gui_circle.transform.localPosition = new Vector3(0f, 0f, 1f);
							}
						}
					}
					// Once every worker type is covered the action leaves the queue; i-- keeps the
					// next queued action from being skipped.
					if (curAction.usedWorkesCountByType.IsEnoughWorkers(curAction.cost))
					{
						actionsQueue.Remove(curAction);
						i--;
						break;
					}
				}
			}
		}

		public void WorkerFinishedWork(Unit worker, ActionType actType, BaseObject target)
		{
			Action action = actionsInProgress.FirstOrDefault(a => a.action == actType && a.target == target);
			if (action == null)
			{
				return;
			}
			action.usedWorkers.Remove(worker);
			// The action ends with its last sent worker; the checkmark may already be gone from
			// WorkerArrived.
			if (action.usedWorkers.Count == 0)
			{
				if (target is BaseMapObject)
				{
					(target as BaseMapObject).currentAction_passive = ActionType.Act_None;
				}
				actionsInProgress.Remove(action);
				if (action.gui_checkmark != null)
				{
					Destroy(action.gui_checkmark);
				}
			}
		}

		public void WorkerArrived(Unit worker, ActionType actType, BaseObject target)
		{
			Action action = actionsInProgress.FirstOrDefault(a => a.action == actType && a.target == target);
			// Map objects lose the checkmark only once all their workers have arrived; any other
			// target loses it on the first arrival.
			if (action != null && action.gui_checkmark != null)
			{
				if (target is BaseMapObject)
				{
					if ((target as BaseMapObject).IsAllWorkersArrived)
					{
						Destroy(action.gui_checkmark);
					}
				}
				else
				{
					Destroy(action.gui_checkmark);
				}
			}
		}
	}
}
