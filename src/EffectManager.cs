using System;
using UnityEngine;

namespace TimeManagerEngine
{
	public class EffectManager : wqLocalSingletonBehaviour<EffectManager>
	{
		public void CreateEffect(EffectType type, Vector3 position)
		{
			throw new NotImplementedException();
		}
	}
}
