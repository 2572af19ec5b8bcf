using System;
using System.Collections.Generic;

namespace TimeManagerEngine
{
	/// <summary>
	/// Boosts the player can use once their cooldown has passed.
	/// </summary>
	public class BoostsManager : wqLocalSingletonBehaviour<BoostsManager>
	{
		public enum BoostType
		{
			None,
			FreezeTime,
			MovementSpeed,
			WorkSpeed
		}

		public class Boost
		{
			public BoostType type;
			public float RemainingCooldownTime;

			public bool isReadyToUse
			{
				get { throw new NotImplementedException(); }
			}
		}

		public Dictionary<BoostType, Boost> boosts = new Dictionary<BoostType, Boost>
		{
			{ BoostType.FreezeTime, new Boost { type = BoostType.FreezeTime } },
			{ BoostType.MovementSpeed, new Boost { type = BoostType.MovementSpeed } },
			{ BoostType.WorkSpeed, new Boost { type = BoostType.WorkSpeed } }
		};

		public event Action<BoostType> event_boostUsed;

		public float MovementSpeedCoeff
		{
			get { throw new NotImplementedException(); }
		}

		public void UseBoost(BoostType type)
		{
			throw new NotImplementedException();
		}
	}
}
