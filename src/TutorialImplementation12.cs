/*
 * Runs a gremlin and boost tutorial. The overridden Launch only hides the arrow and tip, resumes
 * the timer and listens for a boost being used. Update calls base.Launch once some boost is ready.
 * A gremlin spawn attaches the arrow to the gremlin and advances. Destroying a gremlin, clicking
 * the tip, using a boost and clicking OK each advance or hide a step.
 */
using UnityEngine;



namespace TimeManagerEngine {
public class TutorialImplementation12 : TutorialImplementation {


	bool gremlinWasCreatedHandlerCalled = false;
	[SerializeField] Transform arrow;
	[SerializeField] Transform tip;

	int currentStepNum = 0;

	private void OnEnable() {
		
		gremlinWasCreatedHandlerCalled = false;

		EnemyManager.I.gremlinWasCreated_event += GremlinWasCreated_handler;
		EnemyManager.I.gremlinWasDestroied_event += Next;
	}

	private void OnDisable() {
		// The created handler removes itself when it runs, so it is removed here only if it never
		// ran.
		if(!gremlinWasCreatedHandlerCalled) {
			if(EnemyManager.Inited) {
				EnemyManager.I.gremlinWasCreated_event -= GremlinWasCreated_handler;
			}
		}
		if(EnemyManager.Inited) {
			EnemyManager.I.gremlinWasDestroied_event -= Next;
		}
	}

	
	public override void Launch() {
		//hide this untill spawning
		arrow.gameObject.SetActive(false);
		GameGUIManager.I.UIBlockerSetActive(false);

		tip.gameObject.SetActive(false);
		TimerPanel pannel = FindObjectOfType<TimerPanel>();
		if(pannel) {
			pannel.PauseTimer = false;
		}

		//boosts event for hide tip
		BoostsManager.I.event_boostUsed += Handleevent_boostUsed;
	}

	private void GremlinWasCreated_handler(Gremlin gremlin) {
		gremlinWasCreatedHandlerCalled = true;
		GameGUIManager.I.UIBlockerSetActive(true);
		//spawn check
		EnemyManager.I.gremlinWasCreated_event -= GremlinWasCreated_handler;

		//show tutor finger
		arrow.gameObject.SetActive(true);
		tip.gameObject.SetActive(true);

		// Parenting keeps the arrow above the moving gremlin at a local offset of 200 up and 90
		// deep.
		arrow.parent = gremlin.transform;
		arrow.localPosition = new Vector3(0, 200, 90);

		Next();
	}


	#region actions

	private void OnTip_clicked( tk2dUIItem btn ) {
		// Moves the arrow back to the tip before the gremlin it followed goes away.
		arrow.parent = tip.transform;
		ObjButton_Clicked(btn);
		HideGremlinTutorial();
	}

	public void OnActionOKButton_Clicked( tk2dUIItem btn ) {
		HideCurrent();
		GameGUIManager.I.UIBlockerSetActive(false);
	}

	public void HideGremlinTutorial() {
		Next();
		arrow.gameObject.SetActive(false);
	}

	void Update() {
		if(currentStepNum == 0) {
			//wait for bonus clik
			foreach (var b in BoostsManager.I.boosts.Values) {
				if(b.isReadyToUse) {
					currentStepNum++;
					base.Launch();
				}
			}
		}
	}

	void Handleevent_boostUsed(BoostsManager.BoostType boostType) {
		Next();
		GameGUIManager.I.UIBlockerSetActive(false);
		BoostsManager.I.event_boostUsed -= Handleevent_boostUsed;
	}
	#endregion

}

}
