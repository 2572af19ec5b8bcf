/*
 * Picks and starts the tutorial for the current level. When a level starts and tutorials are on,
 * it creates the prefab whose targetLevel equals the player's current level. The tutorial is
 * parented under this manager. It launches when the game time scale next changes to exactly 1.
 * Turning tutorials on reloads the scene, and turning them off hides and disables the tutorial.
 */
using UnityEngine;




namespace TimeManagerEngine {
public class TutorialsManager : wqLocalSingletonBehaviour< TutorialsManager > {

	private TutorialImplementation implementation;
	private bool needToLaunchTutorial;
	public bool NeedToLaunchTutorial {
		get {return needToLaunchTutorial; }
		set {needToLaunchTutorial = value;}
	}

	private bool gameTimeEventAssociated;

	[SerializeField] ImplementationPrefabDescription[] implementationsPrefabsDescriptions;
	
	private void Awake() {
		base.Awake();
		NeedToLaunchTutorial = false;
		GameLogicManager.I.event_levelStarted += LevelStarted_handler;
	}

	private void OnEnable() {
		Player.I.event_tutorial_enabled_changed += TutorialEnabledChanged_handler;
	}

	#region level started

	private void LevelStarted_handler( int targetLevel ) {
		// Removed at once, so only the first level start picks a tutorial.
		GameLogicManager.I.event_levelStarted -= LevelStarted_handler;
		if( !Player.I.TutorialEnabled ) {
			return;
		}

		var desc = implementationsPrefabsDescriptions.FirstOrDefault(x => x.targetLevel.Equals(Player.I.CurrentLevel));
		if(desc != null) {
			implementation = Instantiate(desc.targetPrefab).GetComponent<TutorialImplementation>();
			implementation.transform.parent = transform;
			// The z of -10 places the tutorial's objects in front of the manager.
			implementation.transform.localPosition = new Vector3(0, 0, -10f);

			gameTimeEventAssociated = true;
			// The tutorial is not launched here, and Launch waits for the time-scale event.
			AppTimer.I.event_GameTimeScaleChanged += GameTimeScaled_handler;
		}
	}
	#endregion

	#region   tutorial enabled changed handler, used to restart scene

	private void TutorialEnabledChanged_handler() {
		if( Player.I.TutorialEnabled ) {
			Application.LoadLevel( Application.loadedLevelName );
		}
		else {
			if(implementation != null) {
				implementation.HideCurrent();
				implementation.gameObject.SetActive(false);
			}			
			GameGUIManager.I.UIBlockerSetActive(false);
		}
	}
	#endregion


	private void OnDisable() {
		Player.I.event_tutorial_enabled_changed -= TutorialEnabledChanged_handler;
		if(gameTimeEventAssociated) {
			gameTimeEventAssociated = false;
			AppTimer.I.event_GameTimeScaleChanged -= GameTimeScaled_handler;
		}
	}

	private void GameTimeScaled_handler( float val ) {
		// Only exactly 1 launches. For example, a change to 0 is ignored and the handler stays
		// attached.
		if( val.Equals(1f)) {
			AppTimer.I.event_GameTimeScaleChanged -= GameTimeScaled_handler;
			LaunchImplementation();
		}
	}


	private void LaunchImplementation() {
		// Checked again because tutorials may have been turned off between level start and launch.
		if( !Player.I.TutorialEnabled ) {
			return;
		}
		implementation.Launch();
	}

	public bool HasImplementationForLevel( int level ) {
		// Uses the same targetLevel match as level start, but with the given level.
		return implementationsPrefabsDescriptions.FirstOrDefault(x => x.targetLevel.Equals(level) ) != null;
	}

	[System.Serializable]
	public class ImplementationPrefabDescription {
		public int targetLevel;
		public GameObject targetPrefab;
		public GameObject targePrefabWithTopBanner;
	}
}

}
