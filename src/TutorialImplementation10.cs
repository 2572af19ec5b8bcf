/*
 * Advances once the Hall under the clicked button finishes its work. The hall is found by raycast,
 * subscribed to once, and released in the handler or in OnDisable.
 */
using UnityEngine;



namespace TimeManagerEngine {
public class TutorialImplementation10 : TutorialImplementation {

	private Hall cachedHall;
	
	private bool workFinishedEventAssociated = false ;

	void Start() {
		workFinishedEventAssociated = false;
	}

	private void OnDisable() {
		if(cachedHall != null && workFinishedEventAssociated) {
			workFinishedEventAssociated = false;
			cachedHall.workFinished_event -= WorkFinished_handler;
		}
	}

	#region actions

	private void OnHallBtn_clicked( tk2dUIItem btn ) {
		
		RaycastHit[] hits = Physics.RaycastAll(btn.transform.position, btn.transform.forward, 1000);
		
		for (int i = 0; i < hits.Length; i++)
		{
			// Each hit overwrites the cache, so if no hit has a Hall it ends null and nothing is
			// subscribed.
			cachedHall = hits[i].collider.GetComponent<Hall>();
			if(cachedHall != null)
			{
				break;
			}
		}

		ObjButton_Clicked(btn);
		HideCurrent();
		if(cachedHall != null) {
			workFinishedEventAssociated = true;
			cachedHall.workFinished_event += WorkFinished_handler;
		}
		GameGUIManager.I.UIBlockerSetActive(false);
	}
	#endregion


	private void WorkFinished_handler() {
		workFinishedEventAssociated = false;
		cachedHall.workFinished_event -= WorkFinished_handler;
		Next();
	}

}

}
