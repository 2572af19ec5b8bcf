using System;
using UnityEngine;

namespace TimeManagerEngine
{
	/// <summary>
	/// A mill, sawmill, quarry or mine: it makes a product, a resource that workers take, after
	/// its production time of game time, one at a time.
	/// </summary>
	public class ProductionBuilding : BaseMapObject
	{
		public ObjectType productType = ObjectType.Res_Wood;
		public float productionTime = 10f;

		[HideInInspector]
		public Obstacle product;

		protected bool producing;
		private float produced;
		private int productsMade;

		public event Action productCreated_event;

		public override void Init(ObjectType type)
		{
			base.Init(type);
			producing = true;
		}

		/// <summary>
		/// The next product is started once the last one is taken.
		/// </summary>
		private void Update()
		{
			if (!producing || product != null)
			{
				return;
			}
			produced += AppTimer.I.gameDTime;
			if (produced >= productionTime)
			{
				produced = 0f;
				CreateProduct();
			}
		}

		private void CreateProduct()
		{
			Vector3 position = spawnPoint == Vector3.zero ? transform.position + Vector3.right * 60f : spawnPoint;
			var go = Instantiate(ObjectsManager.I.prefab_obstacle, position, Quaternion.identity) as GameObject;
			go.transform.parent = transform;
			product = go.GetComponent<Obstacle>();
			product.ObjectID = ObjectID * 100 + ++productsMade;
			product.ObjectPathPoint = ObjectPathPoint;
			product.creator = ObjectType;
			product.Init(productType);
			ObjectsManager.I.objectsList.Add(product);
			if (productCreated_event != null)
			{
				productCreated_event();
			}
		}
	}
}
