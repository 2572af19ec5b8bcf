/*
 * Launch only unblocks the UI and resumes the timer; the base launch is held back until a
 * WorkSpeed boost is ready. Using that boost hides the step and detaches the handler, and
 * destroying a gremlin advances.
 */
using UnityEngine;




namespace TimeManagerEngine {
public class TutorialImplementation14 : TutorialImplementation {

	bool isUsedBonus = false;
	bool isLaunched = false;

	private void OnEnable() {
		EnemyManager.I.gremlinWasDestroied_event += Next;
	}

	private void OnDisable() {
		if(EnemyManager.Inited) {
			EnemyManager.I.gremlinWasDestroied_event -= Next;
		}
	}

	public override void Launch() {
		GameGUIManager.I.UIBlockerSetActive(false);
		TimerPanel pannel = FindObjectOfType<TimerPanel>();
		if(pannel) {
			pannel.PauseTimer = false;
		}
	}

	#region actions

	public void OnActionOKButton_Clicked( tk2dUIItem btn ) {
		HideCurrent();
		GameGUIManager.I.UIBlockerSetActive(false);
	}
	#endregion

	/// <summary>
	/// Runs each frame until the tutorial is launched for the ready WorkSpeed boost.
	/// </summary>
	void Update() {
		if(!isUsedBonus && !isLaunched) {
			foreach (var b in BoostsManager.I.boosts.Values) {
				if(b.type == BoostsManager.BoostType.WorkSpeed && b.isReadyToUse == true) {
					base.Launch();
					BoostsManager.I.event_boostUsed += Handleevent_boostUsed;
					// isLaunched stops a second subscription in later frames.
					isLaunched = true;
				}
			}
		}
	}

	/// <summary>
	/// Other boost types are ignored and leave the handler attached.
	/// </summary>
	void Handleevent_boostUsed(BoostsManager.BoostType boostType) {
		if(boostType == BoostsManager.BoostType.WorkSpeed) {
			isUsedBonus = true;
			HideCurrent();
			GameGUIManager.I.UIBlockerSetActive(false);
			BoostsManager.I.event_boostUsed -= Handleevent_boostUsed;
		}
	}
}

}
