using System.Collections.Generic;
using UnityEngine;

namespace TimeManagerEngine
{
	/// <summary>
	/// The map's ground: a placeholder object a cell.
	/// </summary>
	public class HexGrid : wqLocalSingletonBehaviour<HexGrid>
	{
		public void LoadData(List<LDGridCell> cells)
		{
			foreach (var cell in cells)
			{
				var go = new GameObject("cell");
				go.transform.parent = transform;
				go.transform.localPosition = new Vector3(cell.pos_x, cell.pos_y, 0f);
			}
		}
	}
}
