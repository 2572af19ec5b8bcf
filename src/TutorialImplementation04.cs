/*
 * Pauses game time during a queue tutorial. The first queue click advances and starts a waiter
 * that, once a Worker exists and 0.1 s have passed, sets the time scale to 0. A dequeue click, or
 * turning the tutorial off, sets the scale back to 1.
 */
using UnityEngine;

using System.Collections;


namespace TimeManagerEngine {

public class TutorialImplementation04 : TutorialImplementation {

	bool m_IsNeedToRunWaiter = true;

	#region unity actions

	public void OnActionQueueButton_Clicked(tk2dUIItem btn) {
		ObjButton_Clicked(btn);
		Next();
		if(m_IsNeedToRunWaiter) {
			StartCoroutine( Waiter() );
		}

	}

	public void OnActionDequeuButton_Clicked(tk2dUIItem btn) {
		ObjButton_Clicked(btn);
		Next();

		AppTimer.I.gameTimeScale = 1f;
		Player.I.event_tutorial_enabled_changed -= TutorialEnabledChangedHandler;
	}

	#endregion
	
	private IEnumerator Waiter() {
		while(FindObjectOfType<Worker>() == null) {
			yield return null;
		}

		yield return new WaitForSeconds(0.1f);
		
		m_IsNeedToRunWaiter = false;
		AppTimer.I.gameTimeScale = 0f;
		Player.I.event_tutorial_enabled_changed += TutorialEnabledChangedHandler;
	}

	/// <summary>
	/// Removes itself on any change, but only disabling the tutorial restores normal time.
	/// </summary>
	private void TutorialEnabledChangedHandler() {
		if(Player.I.TutorialEnabled) {
			// do nothing
		}
		else {
			AppTimer.Instance.gameTimeScale = 1f;
		}
		Player.I.event_tutorial_enabled_changed -= TutorialEnabledChangedHandler;
	}

}

}
