using UnityEngine;

namespace TimeManagerEngine
{
	/// <summary>
	/// The level's clock, which gives the stars.
	/// </summary>
	public class TimerPanel : MonoBehaviour
	{
		public bool PauseTimer;
	}
}
