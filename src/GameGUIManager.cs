using System;

namespace TimeManagerEngine
{
	public class GameGUIManager : wqLocalSingletonBehaviour<GameGUIManager>
	{
		/// <summary>
		/// Shows or hides the blocker that stops clicks on the map.
		/// </summary>
		public void UIBlockerSetActive(bool active)
		{
			throw new NotImplementedException();
		}
	}
}
