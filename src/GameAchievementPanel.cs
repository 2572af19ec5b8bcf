using System.Collections;
using UnityEngine;

namespace TimeManagerEngine
{
	/// <summary>
	/// The popup that shows an earned trophy's title and body keys for showTime seconds.
	/// </summary>
	public class GameAchievementPanel : MonoBehaviour
	{
		public float showTime = 3f;

		[HideInInspector]
		public string title;

		[HideInInspector]
		public string body;

		public bool IsAnimate { get; private set; }

		public void Show(AchievementType type)
		{
			GameConsts.GetTrophieStrings(type, out title, out body);
			StartCoroutine(Showing());
		}

		private IEnumerator Showing()
		{
			IsAnimate = true;
			yield return new WaitForSeconds(showTime);
			IsAnimate = false;
		}
	}
}
