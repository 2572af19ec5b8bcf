/*
 * Tracks level goals in three parallel arrays filled by LoadData, listening from DoAwake to the
 * player's resource changes and to objects being created or about to be destroyed. Gather goals
 * copy the current amount, so they can go down, while other goals gain one per matching event.
 * Every update that changes a count goes through Changed, which raises event_taskChanged and, the
 * first time every count reaches its amount, event_tasksCompleted, once until the next LoadData.
 */
using System;
using System.Collections.Generic;

namespace TimeManagerEngine
{
	/// <summary>
	/// The level's goals: for each, its TaskType, the amount wanted and the amount reached.
	/// gather_* follow the player's amounts, the goals of made objects count their creation, and
	/// the goals of removed objects count their removal.
	/// </summary>
	public class TaskManager : wqLocalSingletonBehaviour<TaskManager>
	{
		/// <summary>
		/// Index i of each array describes the same goal, and taskType holds TaskType values as
		/// ints.
		/// </summary>
		public int[] taskType = new int[0];
		public int[] taskAmount = new int[0];
		public int[] taskHaveAmount = new int[0];

		private bool completed;

		public event Action event_taskChanged;
		public event Action event_tasksCompleted;

		public override void DoAwake()
		{
			Player.I.event_resourcesAmountChanged += HandleResourcesChanged;
			GameLogicManager.I.event_afterObjectCreated += HandleObjectCreated;
			GameLogicManager.I.event_beforeObjectDestroyed += HandleObjectDestroyed;
		}

		public override void DoDestroy()
		{
			Player.I.event_resourcesAmountChanged -= HandleResourcesChanged;
			if (GameLogicManager.Inited)
			{
				GameLogicManager.I.event_afterObjectCreated -= HandleObjectCreated;
				GameLogicManager.I.event_beforeObjectDestroyed -= HandleObjectDestroyed;
			}
			base.DoDestroy();
		}

		public void LoadData(List<LDTask> tasks)
		{
			// Fresh arrays restart every reached count at zero; goals of the same type are kept
			// and counted separately.
			taskType = new int[tasks.Count];
			taskAmount = new int[tasks.Count];
			taskHaveAmount = new int[tasks.Count];
			for (int i = 0; i < tasks.Count; i++)
			{
				taskType[i] = tasks[i].type;
				taskAmount[i] = tasks[i].amount;
			}
			completed = false;
			// Seeds the gather goals from the amounts already held, raising Changed only if one of
			// them is not zero.
			HandleResourcesChanged(Player.I.ResourcesHave);
		}

		private void HandleResourcesChanged(ResourcesAmount resources)
		{
			bool changed = false;
			for (int i = 0; i < taskType.Length; i++)
			{
				var task = (TaskType)taskType[i];
				// A gather goal reads the resource whose index is its TaskType value minus one, so
				// gather_food through gather_gem must each be one above Res_Food through Res_Gem,
				// in the same order.
				if (task >= TaskType.gather_food && task <= TaskType.gather_gem && taskHaveAmount[i] != resources[taskType[i] - 1])
				{
					taskHaveAmount[i] = resources[taskType[i] - 1];
					changed = true;
				}
			}
			if (changed)
			{
				Changed();
			}
		}

		private void HandleObjectCreated(BaseObject obj)
		{
			Count(obj, CreatedFor);
		}

		private void HandleObjectDestroyed(BaseObject obj)
		{
			Count(obj, RemovedFor);
		}

		private void Count(BaseObject obj, Func<TaskType, BaseObject, bool> countsFor)
		{
			bool changed = false;
			for (int i = 0; i < taskType.Length; i++)
			{
				// Every matching goal gains one per event with no cap, so a count can pass its
				// amount.
				if (countsFor((TaskType)taskType[i], obj))
				{
					taskHaveAmount[i]++;
					changed = true;
				}
			}
			if (changed)
			{
				Changed();
			}
		}

		private void Changed()
		{
			if (event_taskChanged != null)
			{
				event_taskChanged();
			}
			// Any goal still short ends the check after event_taskChanged has fired; a gather
			// count falling back later does not undo completion.
			for (int i = 0; i < taskType.Length; i++)
			{
				if (taskHaveAmount[i] < taskAmount[i])
				{
					return;
				}
			}
			// An empty goal list never completes.
			if (!completed && taskType.Length > 0)
			{
				completed = true;
				if (event_tasksCompleted != null)
				{
					event_tasksCompleted();
				}
			}
		}

		/// <summary>
		/// Whether a made object counts for the task; a staged object counts at its last stage.
		/// </summary>
		private static bool CreatedFor(TaskType task, BaseObject obj)
		{
			ObjectType type = obj.ObjectType;
			// With that order the TaskType value is two above the matching ObjectType value across
			// the range, so adding a value to either enum inside it shifts every match after it.
			if (task >= TaskType.build_worker_house01 && task <= TaskType.build_mine03)
			{
				// Both enums list houses, wizard and fireman houses, mills, sawmills, quarries
				// and mines, three levels each, in the same order.
				return (int)type == (int)task - 2;
			}
			if (task >= TaskType.build_humorist_house01 && task <= TaskType.build_humorist_house03)
			{
				// Matches by position: build_humorist_house03 is two past house01, so it wants
				// Obj_HumoristHouse01 + 2.
				return type == ObjectType.Obj_HumoristHouse01 + (task - TaskType.build_humorist_house01);
			}
			switch (task)
			{
				case TaskType.restore_beehive: return type == ObjectType.Obj_Behives;
				case TaskType.enable_portal: return type == ObjectType.Obj_Portal;
				case TaskType.restore_wharf: return type == ObjectType.Obj_Wharf;
				case TaskType.burn_signal_fire: return type == ObjectType.Obj_Tower;
				case TaskType.restore_tree: return type == ObjectType.Obj_DeadTree;
				case TaskType.build_megalith: return type == ObjectType.Obj_Stoneheadge;
				case TaskType.restore_farm: return GameConsts.IsFarm(type);
				case TaskType.restore_net: return type == ObjectType.Obj_FishNet;
				case TaskType.restore_altar: return type == ObjectType.Obj_Altar;
				case TaskType.plant_big_tree: return type == ObjectType.Obj_MagicTree;
				case TaskType.build_statue: return type == ObjectType.Obj_Statue;
				case TaskType.build_cableway: return type == ObjectType.Obj_Cableway;
				case TaskType.restore_castle: return type == ObjectType.Obj_Castle;
				case TaskType.build_lantern: return type == ObjectType.kObject_Obj_Lantern01;
				case TaskType.build_watercolumn: return type == ObjectType.Obj_WaterColumn;
				// Staged objects count only if their state is the final one when the created event
				// arrives.
				case TaskType.plant_tree: return obj is GardenTree && (obj as GardenTree).state == GardenTree.State.tree;
				case TaskType.build_jack_lantern: return obj is JackLantern && (obj as JackLantern).state == JackLantern.State.enable;
				case TaskType.build_christmas_tree: return obj is ChristmasTree && (obj as ChristmasTree).state == ChristmasTree.State.enable;
				case TaskType.build_christmas_ball: return obj is ChristmasBall && (obj as ChristmasBall).state == ChristmasBall.State.tree;
				default: return false;
			}
		}

		private static bool RemovedFor(TaskType task, BaseObject obj)
		{
			ObjectType type = obj.ObjectType;
			// Called before the object is destroyed, so its type is still readable; bridges and
			// keys count here too, on removal.
			switch (task)
			{
				case TaskType.remove_stone: return GameConsts.IsObst_Stone(type);
				case TaskType.remove_wood: return GameConsts.IsObst_Wood(type);
				case TaskType.remove_swamp: return GameConsts.IsObst_Swamp(type);
				case TaskType.remove_pit: return GameConsts.IsObst_Pit(type);
				case TaskType.build_bridge: return GameConsts.IsObst_Bridge(type);
				case TaskType.remove_troll: return GameConsts.IsObst_Troll(type);
				case TaskType.remove_ghost: return GameConsts.IsObst_Ghost(type);
				case TaskType.remove_wolf: return GameConsts.IsObst_Wolf(type);
				case TaskType.remove_bear: return GameConsts.IsObst_Bear(type);
				case TaskType.remove_idol: return GameConsts.IsObst_Idol(type);
				case TaskType.gather_key: return GameConsts.IsKey(type);
				default: return false;
			}
		}
	}
}
