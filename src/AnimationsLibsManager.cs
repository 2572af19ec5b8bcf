/*
 * Maps an object to its sprite animation library: waterlilies get the serialized one, all others
 * null.
 */
using UnityEngine;

namespace TimeManagerEngine
{
	public class AnimationsLibsManager : wqGlobalSingletonBehaviour<AnimationsLibsManager>
	{
		[SerializeField]
		private tk2dSpriteAnimation waterlilySpriteAnimation;

		public tk2dSpriteAnimation GetSpriteAnimationForObj(BaseObject obj)
		{
			if (obj.IsWaterlily)
			{
				return waterlilySpriteAnimation;
			}
			return null;
		}
	}
}
