/*
 * Advances a tutorial after a pavilion click sends the house's first worker out and back home,
 * then again on the second resource click. Start polls each frame until a House exists before
 * caching that worker.
 */
using UnityEngine;

using System.Collections;

using System.Collections.Generic;

namespace TimeManagerEngine {

public class TutorialImplementation03 : TutorialImplementation {
	

	private bool cachedWorkerEventAssociated = false;

	private House cachedHouse;
	private Worker cachedWorker;

	[SerializeField] GameObject arrowTimer;
	
	/// <summary>
	/// Shared by both resource buttons, so the second click on either of them calls Next, and later
	/// clicks do nothing.
	/// </summary>
	int countResClick = 0;

	protected override void Awake() {
		base.Awake();
		cachedWorkerEventAssociated = false;
		TimerPanel timerPanel = FindObjectOfType<TimerPanel>();
		// Places the timer arrow 300 units to the right of the TimerPanel.
		arrowTimer.transform.position = timerPanel.transform.position + Vector3.right * 300f;
	}

	IEnumerator Start() {
		cachedHouse = null;
		while (cachedHouse == null) {
			yield return null;
			cachedHouse = FindObjectOfType< House >();
		}
		cachedWorker = cachedHouse.workers[0] as Worker;
	}
	

	#region unity actions

	public void OnActionPavilionButton_Clicked(tk2dUIItem btn) {
		ObjButton_Clicked(btn);
		HideCurrent();
		
		if(!cachedWorkerEventAssociated) {
			cachedWorker.unitReturnedHome_event += HandleWorkerReturnedHome;
			cachedWorkerEventAssociated = true;
		}
	}
	
	
	public void OnActionRes1Button_Clicked( tk2dUIItem btn ) {
		ObjButton_Clicked(btn);
		countResClick ++;
		if(countResClick==2){
			Next();
		}
	}
	
	public void OnActionRes2Button_Clicked( tk2dUIItem btn ) {
		ObjButton_Clicked(btn);
		countResClick ++;
		if(countResClick==2){
			Next();
		}
	}

	#endregion

	#region handlers

	/// <summary>
	/// One-shot: removes itself and clears the flag before advancing.
	/// </summary>
	private void HandleWorkerReturnedHome() {
		cachedWorkerEventAssociated = false;
		cachedWorker.unitReturnedHome_event -= HandleWorkerReturnedHome;
		Next();
	}

	#endregion
}

}
