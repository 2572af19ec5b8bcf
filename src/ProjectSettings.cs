/*
 * A single game-wide instance, kept across scene loads, holding the trophies switch.
 */
namespace TimeManagerEngine
{
	public class ProjectSettings : wqGlobalSingletonBehaviour<ProjectSettings>
	{
		public bool isTrophiesEnabled = true;
	}
}
