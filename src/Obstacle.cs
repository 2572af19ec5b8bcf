namespace TimeManagerEngine
{
	/// <summary>
	/// An obstacle or a resource on the map.
	/// </summary>
	public class Obstacle : BaseMapObject
	{
		/// <summary>
		/// The object that made this resource, or Obj_None.
		/// </summary>
		public ObjectType creator = ObjectType.Obj_None;
	}
}
