/*
 * Sets the movement-speed boost's cooldown to 0.1 s, then advances once Update sees the speed
 * coefficient leave 1, which the firstStep flag limits to once.
 */
using UnityEngine;



namespace TimeManagerEngine {
public class TutorialImplementation07 : TutorialImplementation {

	bool firstStep = true;

	protected override void Awake() {
		base.Awake();
		BoostsManager.I.boosts[ BoostsManager.BoostType.MovementSpeed ].RemainingCooldownTime = 0.1f;
	}

	#region unity actions

	private void OnTutorialButton_Clicked( tk2dUIItem btn ) {
		ObjButton_Clicked(btn);
		Next();
	}

	void Update() {
		if(firstStep && BoostsManager.I.MovementSpeedCoeff != 1f) {
			HideCurrent();
			Next();
			firstStep = false;
		}
		
	}
	#endregion

}

}
