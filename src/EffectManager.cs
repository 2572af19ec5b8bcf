/*
 * Creates an empty object for each effect, named after its type and placed under the manager, then
 * destroys it later.
 */
using UnityEngine;

namespace TimeManagerEngine
{
	/// <summary>
	/// Makes short-lived effect objects (blank placeholders).
	/// </summary>
	public class EffectManager : wqLocalSingletonBehaviour<EffectManager>
	{
		public float effectTime = 1f;

		public void CreateEffect(EffectType type, Vector3 position)
		{
			var effect = new GameObject(type.ToString());
			effect.transform.parent = transform;
			effect.transform.position = position;
			// With the default effectTime of 1, each effect object lasts one second.
			Destroy(effect, effectTime);
		}
	}
}
