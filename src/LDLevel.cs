using System.Collections.Generic;

namespace TimeManagerEngine
{
	/// <summary>
	/// A level file, Levels/level_NN.txt.
	/// </summary>
	public class LDLevel
	{
		public List<LDGridCell> grid_cells = new List<LDGridCell>();
		public List<LDEnvObject> env_objects = new List<LDEnvObject>();
		public List<LDPathPoint> path_points = new List<LDPathPoint>();
		public List<LDObject> objects = new List<LDObject>();
		public List<LDTask> tasks = new List<LDTask>();

		/// <summary>
		/// The materials the level starts with.
		/// </summary>
		public ResourcesAmount resources = new ResourcesAmount();

		/// <summary>
		/// The level times, in seconds, for three, two and one stars.
		/// </summary>
		public List<float> star_times = new List<float>();
		public List<LDEnemy> enemies = new List<LDEnemy>();

		public void Clear()
		{
			grid_cells.Clear();
			env_objects.Clear();
			path_points.Clear();
			objects.Clear();
			tasks.Clear();
			resources = new ResourcesAmount();
			star_times.Clear();
			enemies.Clear();
		}
	}
}
