namespace TimeManagerEngine
{
	/// <summary>
	/// An altar: once restored it makes resources, which give the altar's reward.
	/// </summary>
	public class Altar : ProductionBuilding
	{
		public override void Init(ObjectType type)
		{
			base.Init(type);
			producing = false;
		}

		public override void Restore()
		{
			base.Restore();
			producing = true;
		}
	}
}
