using System.Collections.Generic;
using UnityEngine;

namespace TimeManagerEngine
{
	/// <summary>
	/// The level's clock, which gives the stars.
	/// </summary>
	public class TimerPanel : MonoBehaviour
	{
		public bool PauseTimer;

		private List<float> starTimes = new List<float>();

		public void LoadData(List<float> times)
		{
			starTimes = new List<float>(times);
		}
	}
}
