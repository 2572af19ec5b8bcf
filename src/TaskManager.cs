using System;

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
	}
}
