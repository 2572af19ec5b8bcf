/*
 * Plays the button click sound on each click of this object's tk2dUIItem, which Awake requires.
 */
using UnityEngine;

namespace TimeManagerEngine
{
	public class ButtonSound : MonoBehaviour
	{
		private tk2dUIItem item;

		private void Awake()
		{
			item = GetComponent<tk2dUIItem>();
			item.OnClick += OnClick;
		}

		private void OnClick()
		{
			AudioManager.I.PlaySound(AudioClipId.sound_btn_click);
		}
	}
}
