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
		public List<LDObject> objects = new List<LDObject>();

		public void Clear()
		{
			grid_cells.Clear();
			env_objects.Clear();
			objects.Clear();
		}
	}
}
