using System;
using System.Collections.Generic;

namespace TimeManagerEngine
{
	/// <summary>
	/// Boosts the player can use once their cooldown, counted in game time from the level's
	/// start, has passed. A used boost is active for activeTime, then cools down again.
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
			public float RemainingActiveTime;

			public bool isReadyToUse
			{
				get { return RemainingCooldownTime <= 0f; }
			}

			public bool isActive
			{
				get { return RemainingActiveTime > 0f; }
			}
		}

		public float cooldownTime = 30f;
		public float activeTime = 10f;

		/// <summary>
		/// How many times faster workers walk or work while their boost is active.
		/// </summary>
		public float speedCoeff = 2f;

		public Dictionary<BoostType, Boost> boosts = new Dictionary<BoostType, Boost>
		{
			{ BoostType.FreezeTime, new Boost { type = BoostType.FreezeTime } },
			{ BoostType.MovementSpeed, new Boost { type = BoostType.MovementSpeed } },
			{ BoostType.WorkSpeed, new Boost { type = BoostType.WorkSpeed } }
		};

		public event Action<BoostType> event_boostUsed;

		public float MovementSpeedCoeff
		{
			get { return boosts[BoostType.MovementSpeed].isActive ? speedCoeff : 1f; }
		}

		public float WorkSpeedCoeff
		{
			get { return boosts[BoostType.WorkSpeed].isActive ? speedCoeff : 1f; }
		}

		public override void DoAwake()
		{
			foreach (var boost in boosts.Values)
			{
				boost.RemainingCooldownTime = cooldownTime;
			}
		}

		private void Update()
		{
			float dt = AppTimer.I.gameDTime;
			foreach (var boost in boosts.Values)
			{
				if (boost.isActive)
				{
					boost.RemainingActiveTime -= dt;
				}
				else if (!boost.isReadyToUse)
				{
					boost.RemainingCooldownTime -= dt;
				}
			}
		}

		/// <summary>
		/// A boost that is still cooling down is refused.
		/// </summary>
		public void UseBoost(BoostType type)
		{
			Boost boost = boosts[type];
			if (!boost.isReadyToUse)
			{
				return;
			}
			boost.RemainingActiveTime = activeTime;
			boost.RemainingCooldownTime = cooldownTime;
			if (event_boostUsed != null)
			{
				event_boostUsed(type);
			}
		}
	}
}
