namespace TimeManagerEngine
{
	public enum ActionType
	{
		/// <summary>
		/// Program.Show treats this as no queued action.
		/// </summary>
		Act_None,
		Act_Obj_Build,
		Act_Obj_Upgrade,
		Act_Obj_Work,
		Act_Obj_Demolish,
		Act_Res_Take,
		Act_Obst_Remove,
		Act_Obj_SpeedUpProduction,
		Acr_Obj_Enable,
		Act_Res_Product
	}
}
