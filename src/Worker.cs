/*
 * Drives a worker unit that shows a tool and plays a matching animation for each action, and that
 * on finishing work shows a reward icon and flags a trip home. Its three tools start hidden and
 * are registered with the base Unit as animation-related objects. The Spawn_*Effect methods place
 * effects at the tool transforms and are invoked through WorkerAnimationEvents.
 */
using UnityEngine;

namespace TimeManagerEngine
{
	public class Worker : Unit 
	{
		public GameObject 	pick;
		public GameObject 	hammer;
		public GameObject 	axe;
		
		public Transform		pickEffectTransform;
		public Transform		hummerEffectTransform;
		public Transform		axeEffectTransform;
		
		public tk2dBaseSprite ico_res;

		Vector3 effectPos = Vector3.zero;

		protected override void Start () 
		{
			base.Start ();
			
			pick.SetActive(false);
			hammer.SetActive(false);
			axe.SetActive(false);
			ico_res.gameObject.SetActive(false);
			
			animationRelatedObjects.Add(pick);
			animationRelatedObjects.Add(hammer);
			animationRelatedObjects.Add(axe);
		}
		
		public override void StartRunToWorkObject (BaseObject objTowork)
		{
			ico_res.gameObject.SetActive(false);
			
			base.StartRunToWorkObject (objTowork);
		}

		protected override void CallSoundAccordingToAnimation(string animName)
		{
		}

		protected override void OnWorkComplete()
		{
			ResourcesAmount reward = GameLogicManager.I.GetReward(currentAction, target);
			if(target.IsResource)
			{
				AudioManager.I.PlaySound(AudioClipId.sound_resources_picked);
			}
	
			// A non-empty reward, or finished work on the worker's own house, sets
			// needToReturnHomeAfterWork before the base completion runs.
			if(reward.haveResources)
			{
				// icon 에 몇번째 리소스를 보여줄지 선택
				for(int i= (int)ResourceType.Res_Wood; i<= (int)ResourceType.Res_Stone; i++)
				{	
					// The first nonzero resource from Res_Wood through Res_Stone picks the sprite
					// by its lower-cased enum name, so Res_Wood gives res_wood. If none is
					// nonzero, the icon is shown without a new sprite.
					if(reward[i]!=0)
					{
						ico_res.SetSprite(((ResourceType)i).ToString().ToLower());
						break;
					}
				}
				
				ico_res.gameObject.SetActive(true);
				
				needToReturnHomeAfterWork = true;
			}
			
			if(objectHouse == target)
			{
				needToReturnHomeAfterWork = true;
			}
			
			base.OnWorkComplete();
		}
		
		/// <summary>
		/// Enables the tool for the action and returns its animation name. For obstacle removal,
		/// substrings of the lower-cased target type choose the tool, so a type containing wood
		/// gets the axe with Hammer. Unmatched cases fall back to the base implementation.
		/// </summary>
		protected override string GetAnimationNameAndEnableObjects (ActionType action, string animName = null)
		{
			string anim = null;
	
			if(action == ActionType.Act_Obj_Build || action == ActionType.Act_Obj_Upgrade)
			{
				hammer.SetActive(true);
				anim = "Hammer_2";
			}
			else if(action == ActionType.Act_Obst_Remove)
			{
				string objName = target.ObjectType.ToString().ToLower();
				
				if(objName.Contains("wood"))
				{
					axe.SetActive(true);
					anim = "Hammer";
				}
				else if(objName.Contains("stone"))
				{
					pick.SetActive(true);
					anim = "Pick";
				}
				else if(objName.Contains("swamp") || objName.Contains("pit") || objName.Contains("bridge"))
				{
					hammer.SetActive(true);
					anim = "Hammer_2";
				}
			}
			else if(action == ActionType.Act_Obj_Work)
			{
				anim = "take";
			}
			else if(action == ActionType.Acr_Obj_Enable)
			{
				hammer.SetActive(true);
				anim = "Hammer_2";
			}
			
			if(string.IsNullOrEmpty(anim))
				anim = base.GetAnimationNameAndEnableObjects (action, animName);
			
			return anim;
		}

		public void Spawn_PickEffect()
		{
			effectPos = pickEffectTransform.position;
			// Each effect spawns at its tool transform, shifted 20 units toward negative z.
			effectPos.z -= 20;
			EffectManager.I.CreateEffect(EffectType.kEffect_StoneDestruction, effectPos);
		}
		
		public void Spawn_HummerEffect()
		{
			effectPos = hummerEffectTransform.position;
			effectPos.z -= 20;
			EffectManager.I.CreateEffect(EffectType.kEffect_WorkSpark, effectPos);
		}
		
		public void Spawn_AxeEffect()
		{
			effectPos = axeEffectTransform.position;
			effectPos.z -= 20;
			EffectManager.I.CreateEffect(EffectType.kEffect_WoodDestruction, effectPos);
		}
	}
}
