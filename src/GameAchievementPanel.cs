using System;
using UnityEngine;

namespace TimeManagerEngine
{
	/// <summary>
	/// The popup that shows an earned trophy.
	/// </summary>
	public class GameAchievementPanel : MonoBehaviour
	{
		public bool IsAnimate
		{
			get { throw new NotImplementedException(); }
		}

		public void Show(AchievementType type)
		{
			throw new NotImplementedException();
		}
	}
}
