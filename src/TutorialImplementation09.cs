/*
 * Advances on the third queue click and on every dequeue click.
 */
using UnityEngine;

namespace TimeManagerEngine {
public class TutorialImplementation09 : TutorialImplementation {

	/// <summary>
	/// Only the exact value 3 advances, so later queue clicks do nothing.
	/// </summary>
	int resourcesPicked = 0;
	
	#region unity actions

	public void OnActionQueueButton_Clicked(tk2dUIItem btn) {
		ObjButton_Clicked(btn);
		resourcesPicked++;

		if(resourcesPicked == 3) {
			Next();
		}

	}

	public void OnActionDequeuButton_Clicked(tk2dUIItem btn) {
		ObjButton_Clicked(btn);
		Next();
	}

	#endregion
	
}

}
