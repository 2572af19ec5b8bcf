using System;
using System.Collections.Generic;

namespace TimeManagerEngine
{
	/// <summary>
	/// The map's ground cells.
	/// </summary>
	public class HexGrid : wqLocalSingletonBehaviour<HexGrid>
	{
		public void LoadData(List<LDGridCell> cells)
		{
			throw new NotImplementedException();
		}
	}
}
