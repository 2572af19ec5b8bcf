using System.Collections.Generic;
using UnityEngine;

namespace TimeManagerEngine {
/// <summary>
/// A level's tutorial: its steps are its child objects, shown one at a time. The level timer is
/// held while a step shows.
/// </summary>
public class TutorialImplementation : MonoBehaviour {

	[HideInInspector]
	public int currentStep;

	protected List<GameObject> steps = new List<GameObject>();

	protected virtual void Awake() {
		for(int i = 0; i < transform.childCount; i++) {
			steps.Add( transform.GetChild(i).gameObject );
		}
	}

	/// <summary>
	/// Shows the current step and blocks the UI; safe to call again.
	/// </summary>
	public virtual void Launch() {
		ShowCurrent();
		GameGUIManager.I.UIBlockerSetActive( true );
	}

	/// <summary>
	/// Goes on to the next step; after the last, the UI is unblocked and the tutorial ends.
	/// </summary>
	public void Next() {
		HideCurrent();
		currentStep++;
		if(currentStep < steps.Count) {
			ShowCurrent();
		}
		else {
			GameGUIManager.I.UIBlockerSetActive( false );
		}
	}

	private void ShowCurrent() {
		if(currentStep < steps.Count) {
			steps[currentStep].SetActive( true );
			SetTimerPaused( true );
		}
	}

	public void HideCurrent() {
		if(currentStep < steps.Count) {
			steps[currentStep].SetActive( false );
		}
		SetTimerPaused( false );
	}

	private static void SetTimerPaused( bool paused ) {
		TimerPanel timer = FindObjectOfType<TimerPanel>();
		if(timer) {
			timer.PauseTimer = paused;
		}
	}

	/// <summary>
	/// The click goes to the map object behind the button.
	/// </summary>
	public void ObjButton_Clicked( tk2dUIItem btn ) {
		foreach(RaycastHit hit in Physics.RaycastAll( btn.transform.position, btn.transform.forward )) {
			var obj = hit.transform.GetComponent<BaseObject>();
			if(obj != null) {
				GameLogicManager.I.ObjectClicked( obj );
				return;
			}
		}
	}

}

}
