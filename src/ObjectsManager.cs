/*
 * Builds and tracks every placed map object of a level and applies the results of finished actions
 * to them. LoadData instantiates objects from saved records using prefabs chosen by GetPrefab,
 * parents them under this transform and files them into objectsList plus per-kind lookups for
 * houses, water columns, halls, beehives and bees. HandleWorkFinished settles the reward for a
 * completed action, removes cleared objects, restores or swaps objects through CreateBuilding, and
 * keeps the lookups in step. GetPathesToPerformAction and PathExists ask the path graph which
 * houses can reach a target and whether their workers suffice. LoadData only appends, so loading
 * again without ClearAll keeps the earlier objects.
 */
using System.Linq;
using System.Collections.Generic;
using UnityEngine;

namespace TimeManagerEngine
{
    public class ObjectsManager : wqLocalSingletonBehaviour<ObjectsManager>
    {
        /// <summary>
        /// GetPrefab falls back to this prefab when none of its type tests matches.
        /// </summary>
        public GameObject                   prefab_baseObject;
        public GameObject                   prefab_worker;
		public GameObject                   prefab_fireman;
		public GameObject                   prefab_wizard;
		public GameObject                   prefab_humorist;

        /// <summary>
        /// Indexed by the type's offset from Obj_House01, so the entry order must follow the
        /// ObjectType enum order; the second house type maps to index 1. The other per-kind prefab
        /// lists below are indexed the same way from their own first type.
        /// </summary>
        public List<GameObject>             prefabs_houses;
		public List<GameObject>             prefabs_wizardHouses;
		public List<GameObject>             prefabs_firemanHouses;
		public List<GameObject>             prefabs_humoristHouses;
        public GameObject                   prefab_hall;

        public List<GameObject>             prefabs_mills;
        public List<GameObject>             prefabs_sawmills;
        public List<GameObject>             prefabs_quarries;
        public List<GameObject>             prefabs_mines;
        public GameObject                   prefab_obstacle;

        public GameObject                   prefab_buildingArea;
        public GameObject                   prefab_farm;
		public GameObject 					prefab_lantern;
		public GameObject 					prefab_jackLantern;
		public GameObject 					prefab_christmasTree;
		public GameObject 					prefab_christmasBall;
		
        public GameObject                   prefab_deadTree;
        public GameObject                   prefab_gardenTree;
        public GameObject                   prefab_stoneHeadge;
        public GameObject                   prefab_waterColumn;
        public GameObject                   prefab_magicTree;
        public GameObject                   prefab_bees;
        public GameObject                   prefab_beehives;
        
        public GameObject                   prefab_fishnet;
        public GameObject                   prefab_tower;
        public GameObject                   prefab_wharf;
        public GameObject                   prefab_waterlily;
        public GameObject                   prefab_portal;
        public GameObject                   prefab_altar;
        public GameObject                   prefab_castle;
		public GameObject					prefab_kraken;
        public GameObject                   prefab_statue;
        public GameObject                   prefab_cableway;
		
		public GameObject					prefab_fern;
		public GameObject					prefab_gremlin;
		public GameObject					prefab_chest;
		public GameObject 					prefab_sleepyhead;
		public GameObject 					prefab_sleepyhead2;
		public GameObject 					prefab_troll;
		public GameObject 					prefab_troll2;
		public GameObject 					prefab_ghost;
		public GameObject 					prefab_wolf;
		public GameObject 					prefab_idol;
		public GameObject 					prefab_bear;

		public wqCustomClip					clip_fog_alpha;
		public wqCustomClip					clip_fog_scale;

		/// <summary>
		/// The attribute applies to objectsList only. The list holds every object made by LoadData
		/// or CreateBuilding; GetObjectById searches it and ClearAll destroys what it holds.
		/// </summary>
		[HideInInspector]
		public List<BaseObject>	objectsList = new List<BaseObject>();
        public List<House> housesList = new List<House>();
		public List<Fireman> firemans;
        public List<WaterColumn> waterColumnsList = new List<WaterColumn>();
        /// <summary>
        /// Filled only by LoadData; CreateBuilding adds new houses to housesList but never adds
        /// halls here.
        /// </summary>
        public List<BaseMapObject> hallsList;
        /// <summary>
        /// Keyed by additionalInfo_2, which pairs a beehive with its bee swarm; building the hive
        /// in HandleWorkFinished uses the shared key to remove the matching bees. On a duplicate
        /// key the first object loaded is kept.
        /// </summary>
        public Dictionary<int, Beehives> beehivesList = new Dictionary<int, Beehives>();
        public Dictionary<int, Bees> beesList = new Dictionary<int, Bees>();

        /// <summary>
        /// Each object is deinitialised before its GameObject is destroyed, and then every lookup
        /// is emptied. hallsList and firemans are cleared without null checks, so they must already
        /// exist.
        /// </summary>
        public void ClearAll()
        {
            foreach (var obj in objectsList)
            {
                // Teardown passes false and 0, the same arguments DeInitHouses uses; in-game
                // removals in HandleWorkFinished pass true.
                obj.DeInit(false, 0);
                // DestroyImmediate removes the GameObject within this call rather than at the end
                // of the frame, so the scene no longer holds it when the lists are cleared below.
                DestroyImmediate(obj.gameObject);
            }

            objectsList.Clear();
            housesList.Clear();
            waterColumnsList.Clear();
            beehivesList.Clear();
            beesList.Clear();
            hallsList.Clear();
            firemans.Clear();
        }

		/// <summary>
		/// Deinitialises each house but leaves it in housesList and objectsList and does not
		/// destroy it.
		/// </summary>
		public void DeInitHouses()
		{
			foreach (var house in housesList)
			{
				house.DeInit(false,0);
			}
		}
		
        /// <summary>
        /// Each record becomes a live object: its type is normalised, a prefab is picked, the
        /// instance is placed and parented here, and its id, extra info, spawn point and path point
        /// are copied. Init then runs, and the object is filed into the lookups that match its
        /// kind. Records are handled in list order.
        /// </summary>
        public void LoadData(List<LDObject> objects)
        {
            // A single Vector3 is reused for every record; as a struct it is passed to Instantiate
            // by value, so later records do not move earlier objects.
            var pos = Vector3.zero;
            foreach (var obj in objects)
            {
                pos.x = obj.pos_x;
                pos.y = obj.pos_y;
                // Depth follows the y coordinate. With this transform at z = 0, an object at y =
                // 250 gets z = 0.00025 and one at y = 300 gets z = 0.0003, so objects lower on the
                // map get a smaller z.
                pos.z = this.transform.position.z + pos.y * 0.000001f;

                // The stored type is rewritten through GameConsts.UpdateObjType before use, and
                // the rewritten value is written back into the record.
                obj.type = GameConsts.UpdateObjType(obj.type);
                // A type that matches no rule in GetPrefab gets the generic prefab_baseObject.
                var prefab = GetPrefab((ObjectType) obj.type);
                var go = GameObject.Instantiate(prefab, pos, Quaternion.identity) as GameObject;
                go.transform.parent = transform;
                var baseObj = go.GetComponent<BaseObject>();
                baseObj.ObjectID = obj.id;
                baseObj.additionalInfo_1 = obj.additionalInfo_1;
                baseObj.additionalInfo_2 = obj.additionalInfo_2;

                // A missing spawn point becomes Vector3.zero, because a Vector3 field cannot hold
                // null.
                if(obj.spawnPoint != null)
                {
                    baseObj.spawnPoint = new Vector3(obj.spawnPoint.x, obj.spawnPoint.y, obj.spawnPoint.z);
                }
                else
                {
                    baseObj.spawnPoint = Vector3.zero;
                }

                // Links the object to its path-graph node by the saved point id;
                // GetHousesWithPathesTo later routes between these nodes.
                baseObj.ObjectPathPoint = PathGraph.I.GetPathPointById(obj.object_pointId);

                // Init runs only after the id, extra info, spawn point and path point are set, and
                // before the object is filed into the lookups.
                baseObj.Init((ObjectType) obj.type);
                objectsList.Add(baseObj);

                // All four house kinds share housesList. Loaded houses get InitWorkers(null),
                // whereas upgrades and new builds pass in the house they replace.
                if (baseObj.IsHouse || baseObj.IsFiremanHouse || baseObj.IsWizardHouse || baseObj.IsHumoristHouse)
                {
					housesList.Add(baseObj as House);
					(baseObj as House).InitWorkers(null);
                }
                if (baseObj.IsWaterColumn)
                {
                    waterColumnsList.Add(baseObj as WaterColumn);
                }
                // Only the first hive for each additionalInfo_2 value is indexed; later duplicates
                // stay in objectsList but cannot be reached through beehivesList.
                if (baseObj.IsBeeHives && !beehivesList.ContainsKey(baseObj.additionalInfo_2))
                {
                    beehivesList.Add(baseObj.additionalInfo_2, baseObj as Beehives);
                }
                if (baseObj.IsObst_Bees && !beesList.ContainsKey(baseObj.additionalInfo_2))
                {
                    beesList.Add(baseObj.additionalInfo_2, baseObj as Bees);
                }
                if(baseObj.IsHall)
                {
                    hallsList.Add(baseObj as BaseMapObject);
                }
            }
        }

        /// <summary>
        /// Tests run in a fixed order and the first match wins. An obstacle kind with its own
        /// prefab must therefore be tested before the general IsObstacle and IsResource case, and
        /// any type matching nothing falls back to prefab_baseObject.
        /// </summary>
        public GameObject GetPrefab(ObjectType objType)
        {
            if (GameConsts.IsHall(objType))
            {
                return prefab_hall;
            }
            if (GameConsts.IsHouse(objType))
            {
                // The index is the enum offset from the first type of its kind: Obj_House01 maps
                // to 0 and the next value to 1. A type past the end of the list throws
                // ArgumentOutOfRangeException.
                return prefabs_houses[objType - ObjectType.Obj_House01];
            }
            if (GameConsts.IsWizardHouse(objType))
            {
                return prefabs_wizardHouses[objType - ObjectType.Obj_WizardHouse01];
            }
            if (GameConsts.IsFiremanHouse(objType))
            {
                return prefabs_firemanHouses[objType - ObjectType.Obj_FiremanHouse01];
            }
            if (GameConsts.IsHumoristHouse(objType))
            {
                return prefabs_humoristHouses[objType - ObjectType.Obj_HumoristHouse01];
            }
            // A production building that is not a mill, sawmill, quarry or mine does not return
            // here and falls through to the later tests.
            if (GameConsts.IsProductionBuilding(objType))
            {
                if (GameConsts.IsMill(objType))
                {
                    return prefabs_mills[objType - ObjectType.Obj_Mill01];
                }
                if (GameConsts.IsSawmill(objType))
                {
                    return prefabs_sawmills[objType - ObjectType.Obj_Sawmill01];
                }
                if (GameConsts.IsQuarry(objType))
                {
                    return prefabs_quarries[objType - ObjectType.Obj_Quarry01];
                }
                if (GameConsts.IsMine(objType))
                {
                    return prefabs_mines[objType - ObjectType.Obj_Mine01];
                }
            }
            if (GameConsts.IsFarm(objType))
            {
                return prefab_farm;
            }
			if (GameConsts.IsLantern(objType))
			{
				return prefab_lantern;
			}
			
			if (GameConsts.IsJackLantern(objType))
			{
				return prefab_jackLantern;
			}
			
			if (GameConsts.IsChristmasTree(objType))
			{
				return prefab_christmasTree;
			}
			
			if (GameConsts.IsChristmasBall(objType))
			{
				return prefab_christmasBall;
			}

			if(GameConsts.IsObst_Sleepyhead(objType))
			{
				// Only Obst_Slepyhead itself gets the first prefab; every other type accepted by
				// IsObst_Sleepyhead gets prefab_sleepyhead2. The troll case below splits the same
				// way.
				if (objType == ObjectType.Obst_Slepyhead)
				{
					return prefab_sleepyhead;
				}
				
				return prefab_sleepyhead2;
			}
			
			if(GameConsts.IsObst_Troll(objType))
			{
				if (objType == ObjectType.Obst_Troll)
				{
					return prefab_troll;
				}
				
				return prefab_troll2;
			}
			
			if(GameConsts.IsObst_Ghost(objType))
			{
				return prefab_ghost;
			}
			
			if(GameConsts.IsObst_Wolf(objType))
			{
				return prefab_wolf;
			}
			
			if(GameConsts.IsObst_Idol(objType))
			{
				return prefab_idol;
			}
			
			if(GameConsts.IsObst_Bear(objType))
			{
				return prefab_bear;
			}
            // Obstacles and resources with no dedicated prefab above all share prefab_obstacle.
            if (GameConsts.IsObstacle(objType) || GameConsts.IsResource(objType))
            {
                return prefab_obstacle;
            }

            if (objType == ObjectType.Obj_BuildingPlace)
            {
                return prefab_buildingArea;
            }

            if (GameConsts.IsDeadTree(objType))
            {
                return prefab_deadTree;
            }
            if (GameConsts.IsGardenTree(objType))
            {
                return prefab_gardenTree;
            }
            if (GameConsts.IsStoneheadge(objType))
            {
                return prefab_stoneHeadge;
            }
            if (GameConsts.IsWaterColumn(objType))
            {
                return prefab_waterColumn;
            }
            if (GameConsts.IsMagicTree(objType))
            {
                return prefab_magicTree;
            }
            if (GameConsts.IsObst_Bees(objType))
            {
                return prefab_bees;
            }
            if (GameConsts.IsBeeHives(objType))
            {
                return prefab_beehives;
            }
            
            if (GameConsts.IsFishNet(objType))
            {
                return prefab_fishnet;
            }
            if (GameConsts.IsTower(objType))
            {
                return prefab_tower;
            }
			
			if (GameConsts.IsCastle(objType))
            {
                return prefab_castle;
            }
			
            if (GameConsts.IsWharf(objType))
            {
                return prefab_wharf;
            }
            if (GameConsts.IsWaterlily(objType))
            {
                return prefab_waterlily;
            }
            if (GameConsts.IsPortal(objType))
            {
                return prefab_portal;
            }
            if (GameConsts.IsCableway(objType))
            {
                return prefab_cableway;
            }
             if (GameConsts.IsAltar(objType))
            {
                return prefab_altar;
            }
            if (GameConsts.IsStatue(objType))
            {
                return prefab_statue;
            }

			// The enemy gremlin and chest are matched by exact enum value rather than by a
			// GameConsts test.
			if (objType == ObjectType.kObject_Enemy_Gremlin)
			{
				return prefab_gremlin;
			}
			
			if (objType == ObjectType.kObject_Enemy_Chest)
			{
				return prefab_chest;
			}
			
            return prefab_baseObject;
        }

        /// <summary>
        /// Maps each house that can reach target to its path; a null houses list means all of
        /// housesList. An empty result means no listed house can reach the target.
        /// </summary>
        private Dictionary<PathInfo, House> GetHousesWithPathesTo(BaseObject target, List<House> houses, bool ignoreObstacles = false)
        {
            var rez = new Dictionary<PathInfo, House>();
            if (houses == null)
            {
                houses = housesList;
            }

            foreach (var house in houses)
            {
                PathInfo path = null;
                // A house that is itself the target gets a one-point path of length 1 and skips
                // the graph search.
                if (house == target)
                {
                    path = new PathInfo();
                    path.Add(target.ObjectPathPoint);
                    path.length = 1f;
                }
                else
                {
                    path = PathGraph.I.CalculatePath(house.ObjectPathPoint, target.ObjectPathPoint, ignoreObstacles);
                }
                
                // A length equal to the PNT_NO_WAY sentinel marks an unreachable house, and that
                // house is dropped. Mathf.Approximately is used because both values are floats.
                if (!Mathf.Approximately(path.length, PathPointToFind.PNT_NO_WAY))
                {
                    // PathInfo does not override equality, so keys compare by reference and every
                    // new path is a distinct key.
                    rez.Add(path, house);
                }
            }

            return rez;
        }

        /// <summary>
        /// For each needed worker type, housesList is filtered to houses with that workerType, and
        /// their reachable paths are merged into one dictionary. If a type is listed twice, the
        /// same houses are added again under fresh PathInfo keys and appear twice in the result.
        /// </summary>
        public Dictionary<PathInfo, House> GetPathesToPerformAction(BaseObject objToWork, List<ResourceType> neededHouseTypes, bool ignoreObstacles = false)
        {
            var rez = new Dictionary<PathInfo, House>();

            foreach (var curHouseType in neededHouseTypes)
            {
                var suitableHouses = housesList.Where(a => a.workerType == curHouseType).ToList();
                var housesWithPath = GetHousesWithPathesTo(objToWork, suitableHouses, ignoreObstacles);
                housesWithPath.Do(a => rez.Add(a.Key, a.Value));
            }

            return rez;
        }

        /// <summary>
        /// Passes false for ignoreObstacles, sums workersCount per workerType over every reachable
        /// house, and lets IsEnoughWorkers compare those totals with the request. For example, two
        /// reachable houses of one type with 2 and 3 workers contribute 5 toward that type.
        /// </summary>
        public bool PathExists(BaseObject objToWork, ResourcesAmount workersAmount)
        {
            var housesWithPath = GetPathesToPerformAction(objToWork, workersAmount.WorkersTypes, false);
            var workers = new ResourcesAmount();

            housesWithPath.Values.Do(a => { workers[a.workerType] += a.workersCount; });
            return workers.IsEnoughWorkers(workersAmount);
        }

        /// <summary>
        /// The reward is looked up first and can then be changed. A hall resource take moves
        /// resources directly and clears it, resources with a creator take the creator's reward,
        /// and building a house clears it. The action blocks below are independent ifs tested in
        /// order.
        /// </summary>
        public void HandleWorkFinished(BaseMapObject obj, ActionType action)
        {
            var reward = GameLogicManager.I.GetReward(action, obj);
            // Taking from a hall does not destroy the hall. The action's resource amount, with
            // workers reset, is deducted against the hall and added to the player, and no separate
            // reward is given.
            if(obj.IsHall && action==ActionType.Act_Res_Take)
            {
                Player.I.DecreaseResources(GameLogicManager.I.GetResourcesAmountForAction(action, obj).ResetWorkers(), obj);
                Player.I.AddResources(GameLogicManager.I.GetResourcesAmountForAction(action, obj).ResetWorkers());
                reward = null;
            }
            else
            {
                reward = GameLogicManager.I.GetReward(action, obj);
            }

            if (action == ActionType.Act_Obst_Remove || action == ActionType.Act_Res_Take)
            {
                // A hall survives Act_Res_Take, while any other object is announced to game logic
                // before being deinitialised. A fern is never deinitialised or removed here, and
                // other objects leave objectsList only when DeInit returns true.
                if(!obj.IsHall) // destroy obstacle or resource
                {
                    GameLogicManager.I.BeforeObjectDestroyed(obj);
                    if (!obj.IsFern)
                        if (obj.DeInit(true, 0.1f))
                            objectsList.Remove(obj);
                }
            }

            // For a resource made by another object, the reward comes from the creator. Altar-made
            // resources use the altar reward keyed by the resource's own type, and all others use
            // the creator type's Act_Res_Product reward.
            if (action == ActionType.Act_Res_Take &&
                !obj.IsHall && 
                (obj as Obstacle).creator != ObjectType.Obj_None)
            {
                if ((obj as Obstacle).creator == ObjectType.Obj_Altar)
                {
                    reward = ObjectsDataManager.I.GetAltarReward(obj.ObjectType);
                }
                else
                {
                    reward = ObjectsDataManager.I.GetReward((obj as Obstacle).creator, ActionType.Act_Res_Product);
                }
            }

            // The old object leaves housesList and objectsList before DeInit. CreateBuilding then
            // gives the replacement Obj_BuildingPlace the old position, ObjectID and path point.
            if (action == ActionType.Act_Obj_Demolish) //obj destroyed, building area created
            {
                GameLogicManager.I.BeforeObjectDestroyed(obj);
                if (obj.IsHouse || obj.IsFiremanHouse || obj.IsWizardHouse || obj.IsHumoristHouse)
                {
                    housesList.Remove(obj as House);
                }
                objectsList.Remove(obj);
                obj.DeInit(true, 0);
                CreateBuilding(obj, ObjectType.Obj_BuildingPlace);
            }

            // Farms, garden trees, jack lanterns, Christmas trees and Christmas balls upgrade in
            // place by changing state. Every other object is replaced by the type GetUpgradeType
            // returns for it.
            if (action == ActionType.Act_Obj_Upgrade)
            {
                BaseMapObject newBuilding = null;
                if(obj.IsFarm)
                {
                    newBuilding = obj;
                    (obj as Farm).Restore();
                }
                else if (obj.IsGardenTree)
                {
                    newBuilding = obj;
                    (obj as GardenTree).SetState(GardenTree.State.tree);
                }
                else if (obj.IsJackLantern)
                {
                    (obj as JackLantern).SetState(JackLantern.State.tree);
                    newBuilding = obj;
                }
                else if (obj.IsChristmasTree)
                {
                    (obj as ChristmasTree).SetState(ChristmasTree.State.tree);
                    newBuilding = obj;
                }
				else if (obj.IsChristmasBall)
                {
                    (obj as ChristmasBall).SetState(ChristmasBall.State.tree);
                    newBuilding = obj;
                }
                else
                {
                    // CreateBuilding gives the replacement the old position, ObjectID and path
                    // point, so GetObjectById finds the new building under the same id.
                    var newObjType = GameConsts.GetUpgradeType(obj.ObjectType);

                    obj.DeInit(true, 0);
                    objectsList.Remove(obj);
                    newBuilding = CreateBuilding(obj, newObjType);

                    // The kind checks here read obj, the replaced instance. InitWorkers receives
                    // the old house, and then the matching Player full count is raised for worker,
                    // humorist or wizard houses, with a profile save after each; fireman houses
                    // raise no count.
                    if (obj.IsHouse || obj.IsFiremanHouse || obj.IsWizardHouse || obj.IsHumoristHouse)
                    {
                        (newBuilding as House).InitWorkers(obj as House);
                        housesList.Remove(obj as House);
						
						if (obj.IsHouse)
						{
							++Player.I.WorkerFullCount;
							PlayerProfile.I.Save();
						}
						
						if (obj.IsHumoristHouse)
						{
							++Player.I.HumoristFullCount;
							PlayerProfile.I.Save();
						}
						
						if (obj.IsWizardHouse)
						{
							++Player.I.WizardFullCount;
							PlayerProfile.I.Save();
						}
                    }
                    else if (obj.IsMill || obj.IsMine || obj.IsSawmill || obj.IsQuarry)
                    {
                        // The upgraded production building keeps the old spawn point and takes
                        // over the old product, which is re-parented under the new building's
                        // transform.
                        var resProd = newBuilding as ProductionBuilding;
                        resProd.spawnPoint = obj.spawnPoint;

                        resProd.product = (obj as ProductionBuilding).product;
                        if (resProd.product != null)
                        {
                            resProd.product.transform.parent = resProd.transform;
                        }
                    }
                }

                // Game logic is notified of the resulting object whether it was changed in place
                // or newly created.
                GameLogicManager.I.AfterObjectCreated(newBuilding);

            }

            // Only jack lanterns and Christmas trees react to Acr_Obj_Enable; any other object
            // just receives the reward at the end.
            if (action == ActionType.Acr_Obj_Enable)
            {
				if (obj.IsJackLantern)
				{
					(obj as JackLantern).SetState(JackLantern.State.enable);
					GameLogicManager.I.AfterObjectCreated(obj);
				}
				
				if (obj.IsChristmasTree)
				{
					(obj as ChristmasTree).SetState(ChristmasTree.State.enable);
					GameLogicManager.I.AfterObjectCreated(obj);
				}
				
            }
            
            // Most restorable kinds are restored or activated in place. Jack lanterns and
            // Christmas trees step from stone to sprout or from tree to enable, and Christmas
            // balls only from stone to sprout. Any other object is handled as a building area.
            if (action == ActionType.Act_Obj_Build)
            {
                BaseMapObject newBuilding = null;
                if (obj.IsDeadTree)
                {
                    (obj as DeadTree).Restore();
                    newBuilding = obj;
                }
                else if (obj.IsGardenTree)
                {
                    (obj as GardenTree).SetState(GardenTree.State.sprout);
                    newBuilding = obj;
                }
                else if (obj.IsStoneheadge)
                {
                    (obj as Stoneheadge).Restore();
                    newBuilding = obj;
                }
                else if (obj.IsMagicTree)
                {
                    (obj as MagicTree).Restore();
                    newBuilding = obj;
                }
                else if (obj.IsWaterColumn)
                {
                    (obj as WaterColumn).Restore();
                    newBuilding = obj;
                }
                else if (obj.IsBeeHives)
                {
                    (obj as Beehives).Restore();
                    newBuilding = obj;
                    // Building the hive removes the bee swarm with the same additionalInfo_2 key.
                    // The swarm leaves objectsList only if its DeInit returns true, and its
                    // beesList entry remains.
                    if (beesList.ContainsKey(obj.additionalInfo_2))
                    {
                        beesList[obj.additionalInfo_2].HideBees();
                        if (beesList[obj.additionalInfo_2].DeInit(true, 0.5f))
                            objectsList.Remove(beesList[obj.additionalInfo_2]);
                    }
                }
                else if (obj.IsFishNet)
                {
                    (obj as FishNet).Restore();
                    newBuilding = obj;
                }
                else if (obj.IsTower)
                {
                    (obj as Tower).Restore();
                    newBuilding = obj;
                }
                else if (obj.IsWharf)
                {
                    (obj as Wharf).Restore();
                    newBuilding = obj;
                }
                else if (obj.IsPortal)
                {
                    (obj as Portal).Activate();
                    newBuilding = obj;
                }
                else if (obj.IsCableway)
                {
                    (obj as Cableway).Restore();
                    newBuilding = obj;
                }
                else if (obj.IsAltar)
                {
                    (obj as Altar).Restore();
                    newBuilding = obj;
                }
                else if (obj.IsStatue)
                {
                    (obj as Statue).Restore();
                    newBuilding = obj;
                }
                else if (obj.IsCastle)
				{
				    (obj as Castle).Restore();
				    newBuilding = obj;
				}
				else if (obj.IsLantern)
				{
				    (obj as Lantern).Restore();
				    newBuilding = obj;
				}
				else if (obj.IsJackLantern)
				{
				    var jackLantern = obj as JackLantern;
				    // A lantern in a state other than stone or tree is left as it is, but
				    // AfterObjectCreated still runs for it below.
				    if (jackLantern.state == JackLantern.State.stone)
				    {
				        jackLantern.SetState(JackLantern.State.sprout);
				    }
                    else if (jackLantern.state == JackLantern.State.tree)
                    {
                        jackLantern.SetState(JackLantern.State.enable);
                    }
				    newBuilding = obj;
				}
				else if (obj.IsChristmasTree)
				{
				    var christmasTree = obj as ChristmasTree;
				    if (christmasTree.state == ChristmasTree.State.stone)
				    {
				        christmasTree.SetState(ChristmasTree.State.sprout);
				    }
                    else if (christmasTree.state == ChristmasTree.State.tree)
                    {
                        christmasTree.SetState(ChristmasTree.State.enable);
                    }
				    newBuilding = obj;
				}
				else if (obj.IsChristmasBall)
				{
				    var christmasBall = obj as ChristmasBall;
				    if (christmasBall.state == ChristmasBall.State.stone)
				    {
				        christmasBall.SetState(ChristmasBall.State.sprout);
				    }
				    newBuilding = obj;
				}
				else // building!
                {
					// Anything not matched above must be a BuildingArea. The new building takes
					// the area's position, ObjectID and path point through CreateBuilding, and its
					// spawn point on the next lines.
					var newObjType = (obj as BuildingArea).objToBuild;

                    obj.DeInit(true, 0);
                    objectsList.Remove(obj);
                    newBuilding = CreateBuilding(obj, newObjType);
                    newBuilding.spawnPoint = obj.spawnPoint;

                    // Building a house clears the reward and raises the humorist or wizard full
                    // count. Unlike an upgrade, building a worker house does not raise
                    // WorkerFullCount.
                    if (newBuilding.IsHouse || newBuilding.IsFiremanHouse || newBuilding.IsWizardHouse || newBuilding.IsHumoristHouse)
                    {
                        (newBuilding as House).InitWorkers(obj as House);
                        reward = null;
						
						if (newBuilding.IsHumoristHouse)
						{
							++Player.I.HumoristFullCount;
							PlayerProfile.I.Save();
						}
						
						if (newBuilding.IsWizardHouse)
						{
							++Player.I.WizardFullCount;
							PlayerProfile.I.Save();
						}
                    }
                }

                GameLogicManager.I.AfterObjectCreated(newBuilding);
            }

            // Working a farm reruns InitFarm; other Act_Obj_Work targets only receive the reward.
            if (action == ActionType.Act_Obj_Work && obj.IsFarm)
            {
                (obj as Farm).InitFarm();
            }

            // The finished action's reward is granted here, once.
            if (reward != null)
            {
                Player.I.AddResources(reward);
            }
        }

        public void HandleWorkStarted(BaseMapObject obj, ActionType action)
        {
        }

        /// <summary>
        /// Instantiates the prefab for objType at insteadOf's position under this transform, copies
        /// its ObjectID and path point, runs Init, and registers the result in objectsList and, for
        /// the four house kinds, housesList. Removing insteadOf and copying its spawn point are
        /// left to the caller.
        /// </summary>
        private BaseMapObject CreateBuilding(BaseObject insteadOf, ObjectType objType)
        {
            var prefab = GetPrefab(objType);
            var go = GameObject.Instantiate(prefab, insteadOf.transform.position, Quaternion.identity) as GameObject;
            go.transform.parent = transform;
            var baseObj = go.GetComponent<BaseObject>();
            baseObj.ObjectID = insteadOf.ObjectID;
            baseObj.ObjectPathPoint = insteadOf.ObjectPathPoint;

            baseObj.Init(objType);
            objectsList.Add(baseObj);

            if (GameConsts.IsHouse(objType) || GameConsts.IsFiremanHouse(objType) || GameConsts.IsWizardHouse(objType) || GameConsts.IsHumoristHouse(objType))
            {
                housesList.Add(baseObj as House);
            }

            return baseObj as BaseMapObject;
        }

        void OnBGColliderClicked()
        {
            GameLogicManager.I.ResetSelectedObject();
        }

        /// <summary>
        /// Searches objectsList linearly and returns the first match, or null when no object has
        /// the id.
        /// </summary>
        public BaseObject GetObjectById(int id)
        {
            return objectsList.FirstOrDefault(a => a.ObjectID == id);
        }
    }
}
