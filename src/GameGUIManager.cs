using UnityEngine;

namespace TimeManagerEngine
{
	public class GameGUIManager : wqLocalSingletonBehaviour<GameGUIManager>
	{
		public GameObject uiBlocker;

		/// <summary>
		/// Shows or hides the blocker that stops clicks on the map.
		/// </summary>
		public void UIBlockerSetActive(bool active)
		{
			uiBlocker.SetActive(active);
		}
	}
}
