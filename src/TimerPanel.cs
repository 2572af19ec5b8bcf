using System.Collections.Generic;
using UnityEngine;

namespace TimeManagerEngine
{
	/// <summary>
	/// The level's clock in game time, held while PauseTimer or the FreezeTime boost is on. The
	/// stars are the level's star times not yet passed.
	/// </summary>
	public class TimerPanel : MonoBehaviour
	{
		public bool PauseTimer;

		[HideInInspector]
		public float levelTime;

		private List<float> starTimes = new List<float>();

		public void LoadData(List<float> times)
		{
			starTimes = new List<float>(times);
			levelTime = 0f;
			Player.I.currStarsAmount = starTimes.Count;
		}

		private void Update()
		{
			if (PauseTimer || BoostsManager.I.boosts[BoostsManager.BoostType.FreezeTime].isActive)
			{
				return;
			}
			levelTime += AppTimer.I.gameDTime;
			Player.I.currStarsAmount = starTimes.FindAll(a => levelTime <= a).Count;
		}
	}
}
