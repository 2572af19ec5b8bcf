namespace TimeManagerEngine
{
	/// <summary>
	/// A map object of a level file.
	/// </summary>
	public class LDObject
	{
		public int id;
		public int type;
		public float pos_x;
		public float pos_y;
		public int object_pointId;
		public int additionalInfo_1;
		public int additionalInfo_2;
		public LDVector spawnPoint;
	}
}
