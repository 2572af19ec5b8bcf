using UnityEngine;

namespace TimeManagerEngine
{
	/// <summary>
	/// An animation clip of the map's fog.
	/// </summary>
	public class wqCustomClip : MonoBehaviour
	{
	}
}
