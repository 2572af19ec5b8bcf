/*
 * Launch only unblocks the UI and resumes the timer. The base launch waits for a ready FreezeTime
 * boost, and using that boost hides the step and detaches the boost handler. Destroying a gremlin
 * advances.
 */
using UnityEngine;




namespace TimeManagerEngine {
public class TutorialImplementation19 : TutorialImplementation {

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

	void Update() {
		if(!isUsedBonus && !isLaunched) {
			foreach (var b in BoostsManager.I.boosts.Values) {
				if(b.type == BoostsManager.BoostType.FreezeTime && b.isReadyToUse == true) {
					base.Launch();
					// isLaunched stops later frames from adding the handler again.
					BoostsManager.I.event_boostUsed += Handleevent_boostUsed;
					isLaunched = true;
				}
			}
		}
	}

	/// <summary>
	/// Other boost types are ignored and leave the handler attached.
	/// </summary>
	void Handleevent_boostUsed(BoostsManager.BoostType boostType) {
		if(boostType == BoostsManager.BoostType.FreezeTime) {
			isUsedBonus = true;
			HideCurrent();
			GameGUIManager.I.UIBlockerSetActive(false);
			BoostsManager.I.event_boostUsed -= Handleevent_boostUsed;
		}
	}
}

}
