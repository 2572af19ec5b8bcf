using System;
using System.Collections.Generic;

namespace TimeManagerEngine
{
	/// <summary>
	/// The map's decorations.
	/// </summary>
	public class EnvironmentManager : wqLocalSingletonBehaviour<EnvironmentManager>
	{
		public void LoadData(List<LDEnvObject> envObjects)
		{
			throw new NotImplementedException();
		}
	}
}
