namespace TimeManagerEngine
{
	public enum AudioClipId
	{
		sound_btn_click,
		sound_resources_picked,
		sound_humorist_start_walk,
		sound_worker_mine,
		sound_worker_build,
		sound_worker_cut,
		sound_farming_resources,
		/// <summary>
		/// GameScene makes this the music and every other id a sound.
		/// </summary>
		music_game
	}
}
