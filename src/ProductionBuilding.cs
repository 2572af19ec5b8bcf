using System;
using UnityEngine;

namespace TimeManagerEngine
{
	/// <summary>
	/// A mill, sawmill, quarry or mine that makes a product, one at a time.
	/// </summary>
	public class ProductionBuilding : BaseMapObject
	{
		[HideInInspector]
		public Obstacle product;

		public event Action productCreated_event;
	}
}
