/*
 * Drives a tutorial sequence from clicks, worker trips, building work and production events. Start
 * waits for a House, caches its first worker and a BuildingArea, and listens for the house's work
 * to finish. Resource clicks attach a one-shot returned-home handler that advances, or that first
 * waits for a product once a building area was clicked. When the building area's work finishes,
 * the component listens to the ProductionBuilding instead, and a product plus a farm click advance
 * together. Each subscription has a flag, so OnDestroy removes only the handlers still attached.
 */
using UnityEngine;

using System.Collections;

using System.Collections.Generic;

namespace TimeManagerEngine {

public class TutorialImplementation02 : TutorialImplementation {

	/// <summary>
	/// Count of resource picks shared by the resource buttons; buttons 2 and 3 ignore clicks until
	/// it is above zero.
	/// </summary>
	private int resourcesPicked = 0;
	/// <summary>
	/// Separate count for HandleRes2Clicked; the second click hides the step and starts waiting for
	/// the workers.
	/// </summary>
	private int resourcedPicked2 = 0;

	// cache block
	
	//< restore building
	private House cachedHouse;
	private Worker cachedWorker;
	private BuildingArea cachedBuildingArea;
	private ProductionBuilding cachedProductionBuilding;
	//> restore building

	// for event associations
	private bool cachedWorkerEventAssociated = false;
	/// <summary>
	/// Each of these flags is true only while its handler is subscribed, and it is cleared wherever
	/// that handler is removed.
	/// </summary>
	private bool cachedBuildingAreaEventAssociated = false;
	private bool productCreatedEventAssociated = false;
	private bool houseWasUpgradedEventAssociated = false;
	// end of cache block
	
	private bool m_IsNeedToWaitForProduct = false;
	
	// return block
	private int returnedToHomeCount = 0;
	// end of return block

	// farm var
	private bool isFarmClicked;
	/// <summary>
	/// Farm click and wood product can come in either order; whichever arrives second calls Next.
	/// </summary>
	private bool isWoodCreated;
	
	protected override void Awake() {
		base.Awake();
		cachedWorkerEventAssociated = false;
		resourcesPicked=0;
		resourcedPicked2 = 0;

		returnedToHomeCount = 0;
	}

	/// <summary>
	/// The House may spawn after this tutorial, so polling goes on frame by frame until one exists;
	/// the worker is then taken as the first in the house, and the house's upgrade is watched.
	/// </summary>
	IEnumerator Start() {
		cachedHouse = null;
		while (cachedHouse == null) {
			yield return null;
			cachedHouse = FindObjectOfType< House >();
		}
		// Only the first worker in the house is tracked for returned-home events.
		cachedWorker = cachedHouse.workers[0] as Worker;
		cachedBuildingArea = FindObjectOfType<BuildingArea>();
		cachedHouse.workFinished_event += HandleHouseWasUpgradedEvent;
		houseWasUpgradedEventAssociated = true;
	}

	private void OnDestroy() {
		
		// The flags stop a handler that was never added from being removed, and the null checks
		// cover objects that were never found.
		if( cachedWorkerEventAssociated && (cachedWorker != null) ) {
			cachedWorker.unitReturnedHome_event -= HandleWorkerReturnedHome;
		}

		if(cachedBuildingArea != null && cachedBuildingAreaEventAssociated) {
			cachedBuildingArea.workFinished_event -= HandleBuildingAreaWorkFinished;
		}

		if(cachedProductionBuilding != null && productCreatedEventAssociated) {
			cachedProductionBuilding.productCreated_event -= ShowNextWhenFarmCollectedAndWoodProduced;
		}

		if(cachedHouse != null && houseWasUpgradedEventAssociated) {
			cachedHouse.workFinished_event -= HandleHouseWasUpgradedEvent;
		}
	}

	#region handlers

	private void HandleButtonOKAndHide() {
		HideCurrent();
		GameGUIManager.I.UIBlockerSetActive(false);
	}

	/// <summary>
	/// Runs once per subscription, because it removes itself and clears the flag so the next
	/// resource click can add it again.
	/// </summary>
	private void HandleWorkerReturnedHome() {
		++returnedToHomeCount;
		if(returnedToHomeCount == 0) {
			return;
		}
	
		cachedWorkerEventAssociated = false;
		cachedWorker.unitReturnedHome_event -= HandleWorkerReturnedHome;

		if(m_IsNeedToWaitForProduct) {
			WaitForEndProduction();
		}

		else {
			Next();
		}
	}
	#endregion

	#region no data actions

	private void HandleButtonAndHide(tk2dUIItem btn) {
		ObjButton_Clicked(btn);
		HideCurrent();
	}

	private void OnResourceChain_Clicked(tk2dUIItem btn) {
		ObjButton_Clicked(btn);
		resourcesPicked++;
		// The flag keeps repeated clicks from stacking several subscriptions, each of which would
		// call Next.
		if(!cachedWorkerEventAssociated) {
			cachedWorker.unitReturnedHome_event += HandleWorkerReturnedHome;
			cachedWorkerEventAssociated = true;
		}
	}

	private void OnResource1Button_Clicked(tk2dUIItem btn) {
		ObjButton_Clicked(btn);
		resourcesPicked++;
		HideCurrent();
		if(!cachedWorkerEventAssociated) {
			cachedWorker.unitReturnedHome_event += HandleWorkerReturnedHome;
			cachedWorkerEventAssociated = true;
		}
	}


	private void OnResource2Button_Clicked(tk2dUIItem btn) {
		// Clicks before any pick are ignored. For example, Resource1 makes the count 1, then
		// Resource2 makes it 2 and hides the step.
		if(resourcesPicked <= 0) {
			return;
		}
		ObjButton_Clicked(btn);
		resourcesPicked++;
		if(resourcesPicked == 2) {
			HideCurrent();
		}
		if(!cachedWorkerEventAssociated) {
			cachedWorker.unitReturnedHome_event += HandleWorkerReturnedHome;
			cachedWorkerEventAssociated = true;
		}
	}

	

	private void OnResource3Button_Clicked(tk2dUIItem btn) {
		if(resourcesPicked <= 0) {
			return;
		}
		ObjButton_Clicked(btn);
		resourcesPicked++;
		HideCurrent();
		
		// The product wait is cleared only when this click adds the handler.
		if(!cachedWorkerEventAssociated) {
			m_IsNeedToWaitForProduct = false;
			cachedWorker.unitReturnedHome_event += HandleWorkerReturnedHome;
			cachedWorkerEventAssociated = true;
		}
	}

	private void OnBuildingArea_Clicked(tk2dUIItem btn) {
		// Takes the first BuildingArea hit along the button's forward ray; if no hit has one, the
		// area found in Start stays cached.
		RaycastHit[] hits = Physics.RaycastAll(btn.transform.position, btn.transform.forward);
		foreach(RaycastHit rh in hits) {
			BuildingArea ba = rh.transform.GetComponent<BuildingArea>();
			if(ba != null) {
				cachedBuildingArea = ba;
				break;
			}
		}
		HandleButtonAndHide(btn);
		cachedBuildingArea.workFinished_event += HandleBuildingAreaWorkFinished;
		cachedBuildingAreaEventAssociated = true;
		m_IsNeedToWaitForProduct  = true;
	}

	private void OnRepairFarm_Clicked(tk2dUIItem item) {
		ObjButton_Clicked(item);
		isFarmClicked = true;
		if(isWoodCreated) {
			Next();
		}
		else {
			HideCurrent();
		}
		GameGUIManager.I.UIBlockerSetActive(false);
	}
	
	#endregion

	/// <summary>
	/// Moves from the building area to the ProductionBuilding's product event and detaches the
	/// worker handler before advancing.
	/// </summary>
	private void HandleBuildingAreaWorkFinished() {
		cachedBuildingArea.workFinished_event -= HandleBuildingAreaWorkFinished;
		cachedBuildingAreaEventAssociated = false;
		cachedProductionBuilding = FindObjectOfType<ProductionBuilding>();
		// Detaching here lets the next resource click attach the worker handler again, once.
		cachedWorker.unitReturnedHome_event -= HandleWorkerReturnedHome;
		cachedWorkerEventAssociated = false;
		cachedProductionBuilding.productCreated_event += ShowNextWhenFarmCollectedAndWoodProduced;
		productCreatedEventAssociated = true;
		Next();
	}

	private void WaitForEndProduction() {
		StartCoroutine( WaitForProduct() );
	}

	/// <summary>
	/// If there is no production building, it advances at once; otherwise it polls every frame
	/// until a product exists.
	/// </summary>
	private IEnumerator WaitForProduct() {
		ProductionBuilding production = FindObjectOfType< ProductionBuilding >();
		
		if(production == null) {
			m_IsNeedToWaitForProduct = false;
			Next();
			yield break;
		} 
		
		while( production.product == null ) {
			yield return null;
		}
		
		m_IsNeedToWaitForProduct = false;
		
		Next();
	}

	private void HandleRes2Clicked( tk2dUIItem btn ) {
		ObjButton_Clicked(btn);
		resourcedPicked2++;
		if(resourcedPicked2 == 2) {
			HideCurrent();
			StartCoroutine( WaitAllWorkersArrive() );
		}
	}

	/// <summary>
	/// Waits one second before polling, then checks each frame until no worker in the house is away
	/// from home.
	/// </summary>
	private IEnumerator WaitAllWorkersArrive() {
		yield return new WaitForSeconds(1f);
		while( cachedHouse.workers.FirstOrDefault( x => x.isAtHome == false ) ) {
			yield return null;
		}
		Next();
	}

	private void ShowNextWhenFarmCollectedAndWoodProduced() {
		StartCoroutine( ShowNextWhenFarmCollectedAndWoodProducedCoroutine() );
	}

	/// <summary>
	/// Waits one frame, then detaches itself and records the wood; Next runs here only if the farm
	/// was already clicked.
	/// </summary>
	private IEnumerator ShowNextWhenFarmCollectedAndWoodProducedCoroutine() {
		yield return null;
		cachedProductionBuilding.productCreated_event -= ShowNextWhenFarmCollectedAndWoodProduced;
		productCreatedEventAssociated = false;
		isWoodCreated = true;
		if(isFarmClicked) {
			Next();
		}
	}

	/// <summary>
	/// Detaches both the worker handler and itself before advancing, so no resource-return handler
	/// fires afterwards.
	/// </summary>
	private void HandleHouseWasUpgradedEvent() {
		cachedWorker.unitReturnedHome_event -= HandleWorkerReturnedHome;
		cachedWorkerEventAssociated = false;
		cachedHouse.workFinished_event -= HandleHouseWasUpgradedEvent;
		houseWasUpgradedEventAssociated = false;
		Next();
	}


}

}
