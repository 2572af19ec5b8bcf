/*
 * A three-part vector as stored in level files, as in spawnPoint.
 */
namespace TimeManagerEngine
{
	public class LDVector
	{
		public float x;
		public float y;
		public float z;
	}
}
