/*
 * Advances a tutorial on object restorations and food amounts. The GameLogicManager's
 * after-created event and the Player's resource event are subscribed in Awake and removed in
 * OnDestroy. Flags make the combined HumoristHouse-and-Sawmill step and the Sleepyhead step run
 * once each.
 */
using UnityEngine;



namespace TimeManagerEngine {
public class TutorialImplementation06 : TutorialImplementation {

	bool firstStep = true;

	bool isHumoristHouseRestored;
	bool isSawmillRestored;
	bool isWizardHouseRestored;
	
	bool isShowHumoristTutorial;
	bool isShowSleepyheadTutorial;

	/// <summary>
	/// Disabled when the Sleepyhead step appears and enabled again only by its tutorial button.
	/// </summary>
	SphereCollider sleepyheadCollider;

	protected override void Awake() {
		base.Awake();
		
		GameLogicManager.I.event_afterObjectCreated += HandleRestoreObject;
		Player.I.event_resourcesAmountChanged += OnResourcesAmountChangedHandler;
	}
	
	#region actions

	public void OnTutorialButton_ClickedFromBeehive( tk2dUIItem btn ) {
		HideCurrent();
		ObjButton_Clicked(btn);
		GameGUIManager.I.UIBlockerSetActive(false);
	}
	
	public void OnTutorialButton_ClickedFromHumoristHouse( tk2dUIItem btn ) {
		HideCurrent();
		ObjButton_Clicked(btn);
		GameGUIManager.I.UIBlockerSetActive(false);
	}
	
	public void OnTutorialButton_ClickedFromHumoristHouse2( tk2dUIItem btn ) {
		HideCurrent();
		GameGUIManager.I.UIBlockerSetActive(false);
	}
	
	public void OnTutorialButton_ClickedFromSawmill( tk2dUIItem btn ) {
		ObjButton_Clicked(btn);
		Next();
	}

	public void OnTutorialButton_ClickedSleepyhead( tk2dUIItem btn ) {
		sleepyheadCollider.enabled = true;
		Next();
	}

	#endregion

	

	/// <summary>
	/// Beehive and HumoristHouse restorations each advance one step and the HumoristHouse and
	/// WizardHouse restorations set their flags; the combined step needs the HumoristHouse and
	/// Sawmill flags and is shown only once.
	/// </summary>
	private void HandleRestoreObject( BaseObject obj ) {
		if( obj.ObjectType == ObjectType.Obj_Behives ) {
			Next();
		}
		if( obj.ObjectType == ObjectType.Obj_HumoristHouse01 ) {
			isHumoristHouseRestored = true;
			Next();
		}
		if( obj.ObjectType == ObjectType.Obj_WizardHouse01 ) {
			isWizardHouseRestored = true;
		}
		if( obj.ObjectType == ObjectType.Obj_Sawmill01 ) {
			isSawmillRestored = true;
		}
		// If the HumoristHouse is restored after the Sawmill, one call runs Next twice, at the
		// step above and here.
		if( isHumoristHouseRestored && isSawmillRestored && !isShowHumoristTutorial ) {
			isShowHumoristTutorial = true;
			Next();
		}
	}

	private void OnResourcesAmountChangedHandler( ResourcesAmount resources ) {
		// Food must be at least 6, and the WizardHouse must already be restored.
		if( isWizardHouseRestored  && resources.food > 5 && !isShowSleepyheadTutorial ) {
			isShowSleepyheadTutorial = true;
			sleepyheadCollider = FindObjectOfType<Sleepyhead>().GetComponent<SphereCollider>();
			sleepyheadCollider.enabled = false;
			Next();
		}		
	}

	private void OnDestroy() {
		// Only the GameLogicManager is checked for Inited before unsubscribing.
		if(GameLogicManager.Inited) {
			GameLogicManager.I.event_afterObjectCreated -= HandleRestoreObject;
		}
		Player.I.event_resourcesAmountChanged -= OnResourcesAmountChangedHandler;
	}

}

}
