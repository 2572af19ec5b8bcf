/*
 * Builds one empty, named object for each level decoration, as a child of the manager.
 */
using System.Collections.Generic;
using UnityEngine;

namespace TimeManagerEngine
{
	/// <summary>
	/// The map's decorations: a placeholder object each.
	/// </summary>
	public class EnvironmentManager : wqLocalSingletonBehaviour<EnvironmentManager>
	{
		public void LoadData(List<LDEnvObject> envObjects)
		{
			foreach (var envObject in envObjects)
			{
				var go = new GameObject(envObject.name);
				go.transform.parent = transform;
				// A local position, so decorations move with the manager; z is always zero.
				go.transform.localPosition = new Vector3(envObject.pos_x, envObject.pos_y, 0f);
			}
		}
	}
}
