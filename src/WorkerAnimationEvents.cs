/*
 * Relays animation event calls to the target Worker's effect spawners and plays a sound with each;
 * Spawn_TakeEffect only plays a sound. Unity animation events call these methods by name, so
 * renaming one breaks its event.
 */
using UnityEngine;

namespace TimeManagerEngine
{
    public class WorkerAnimationEvents : MonoBehaviour
    {
        public Worker target;

		public void Spawn_PickEffect()
		{
			target.Spawn_PickEffect();
			AudioManager.I.PlaySound(AudioClipId.sound_worker_mine);
		}

		public void Spawn_HummerEffect()
		{
			target.Spawn_HummerEffect();
			AudioManager.I.PlaySound(AudioClipId.sound_worker_build);
		}
		
		public void Spawn_AxeEffect()
		{
			target.Spawn_AxeEffect();
			AudioManager.I.PlaySound(AudioClipId.sound_worker_cut);
		}
		
		public void Spawn_TakeEffect()
		{
			AudioManager.I.PlaySound(AudioClipId.sound_farming_resources);
		}
    }
}
