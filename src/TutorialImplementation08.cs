/*
 * Advances on a market click, and once when stone reaches 4 or more; the resource handler removes
 * itself on that change.
 */
using UnityEngine;



namespace TimeManagerEngine {
public class TutorialImplementation08 : TutorialImplementation {

	protected override void Awake() {
		base.Awake();
		Player.I.event_resourcesAmountChanged += OnResourcesAmountChangedHandler;
	}

	#region unity actions

	public void OnActionMarketButton_Clicked(tk2dUIItem btn) {
		ObjButton_Clicked(btn);
		Next();
	}
	
	public void OnActionOkButton_Clicked() {
		HideCurrent();
		GameGUIManager.I.UIBlockerSetActive(false);
	}

	#endregion
	
	private void OnResourcesAmountChangedHandler(ResourcesAmount resources) {
		// Detaching before Next keeps later resource changes from advancing again.
		if(resources.stone >= 4) {
			Player.I.event_resourcesAmountChanged -= OnResourcesAmountChangedHandler;
			Next();
		}
	}

	private void OnDestroy() {
		Player.I.event_resourcesAmountChanged -= OnResourcesAmountChangedHandler;
	}

}

}
