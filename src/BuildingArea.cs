namespace TimeManagerEngine
{
	/// <summary>
	/// A place to build on; objToBuild comes from additionalInfo_1.
	/// </summary>
	public class BuildingArea : BaseMapObject
	{
		public ObjectType objToBuild;

		public override void Init(ObjectType type)
		{
			base.Init(type);
			objToBuild = (ObjectType)additionalInfo_1;
		}
	}
}
