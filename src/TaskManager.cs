using System;
using System.Collections.Generic;

namespace TimeManagerEngine
{
	/// <summary>
	/// The level's goals: for each, its TaskType, the amount wanted and the amount reached.
	/// </summary>
	public class TaskManager : wqLocalSingletonBehaviour<TaskManager>
	{
		public int[] taskType = new int[0];
		public int[] taskAmount = new int[0];
		public int[] taskHaveAmount = new int[0];

		public event Action event_taskChanged;
		public event Action event_tasksCompleted;

		public void LoadData(List<LDTask> tasks)
		{
			taskType = new int[tasks.Count];
			taskAmount = new int[tasks.Count];
			taskHaveAmount = new int[tasks.Count];
			for (int i = 0; i < tasks.Count; i++)
			{
				taskType[i] = tasks[i].type;
				taskAmount[i] = tasks[i].amount;
			}
		}
	}
}
