namespace TimeManagerEngine
{
	/// <summary>
	/// A cableway that workers restore.
	/// </summary>
	public class Cableway : BaseMapObject
	{
	}
}
