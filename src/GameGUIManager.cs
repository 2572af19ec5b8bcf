using UnityEngine;

namespace TimeManagerEngine
{
	public class GameGUIManager : wqLocalSingletonBehaviour<GameGUIManager>
	{
		public GameObject uiBlocker;

		/// <summary>
		/// The level is over: the map stays blocked until the next level loads.
		/// </summary>
		public bool IsLevelEnded { get; private set; }

		/// <summary>
		/// Shows or hides the blocker that stops clicks on the map; after the level's end it stays.
		/// </summary>
		public void UIBlockerSetActive(bool active)
		{
			uiBlocker.SetActive(active || IsLevelEnded);
		}

		public void ShowLevelEnd()
		{
			IsLevelEnded = true;
			UIBlockerSetActive(true);
		}
	}
}
