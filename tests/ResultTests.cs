/*
 * Tests for what finished actions do to map objects: resource rewards and removal, products from
 * production buildings and altars, removed obstacles, demolition, upgrades that keep their workers
 * or product, building on places, restoration, staged growth, beehives and farms. Most tests load
 * a level with Play, look objects up by id with Obj and apply an action's result at once with
 * Finish. Engine.Run then advances time where removal or production happens later, and == null
 * checks tell whether Unity has destroyed an object.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;
using static TimeManagerEngine.Tests.TestGame;

namespace TimeManagerEngine.Tests
{
	public class ResultTests
	{
		[Fact]
		public void TakingAResourceGivesItsRewardAndRemovesIt()
		{
			Play(1);
			BaseObject food = Obj(4);
			Finish(4, ActionType.Act_Res_Take);
			// The reward is 2 food, and the object leaves the id lookup at once but is destroyed
			// only after a short delay.
			Assert.Equal(2, Player.I.ResourcesHave.food);
			Assert.Null(Obj(4));
			Engine.Run(0.2f);
			Assert.True(food == null);
		}

		[Fact]
		public void ProductsComeOneAtATimeAndGiveTheirMakersReward()
		{
			Play(5);
			var mill = (ProductionBuilding)Obj(3);
			// The level 5 mill makes its first product within 10.1 s, recorded with the mill as
			// its creator.
			Engine.Run(10.1f);
			Obstacle product = mill.product;
			Assert.Equal(ObjectType.Res_Food, product.ObjectType);
			Assert.Equal(ObjectType.Obj_Mill01, product.creator);
			Engine.Run(10.1f);
			// While a product lies untaken, the mill makes no second one.
			Assert.Same(product, mill.product);

			Finish(product.ObjectID, ActionType.Act_Res_Take);
			Assert.Equal(2, Player.I.ResourcesHave.food);
			// Once the product is taken, a new one appears within about 10 s.
			Engine.Run(10.2f);
			Assert.NotSame(product, mill.product);
			Assert.NotNull(mill.product);
		}

		[Fact]
		public void ARestoredAltarMakesProductsWithTheAltarReward()
		{
			Play(15);
			var altar = (Altar)Obj(7);
			Engine.Run(10.1f);
			// An altar that is not yet restored makes no product.
			Assert.Null(altar.product);
			Finish(7, ActionType.Act_Obj_Build);
			Engine.Run(10.1f);
			Finish(altar.product.ObjectID, ActionType.Act_Res_Take);
			// After one altar product is taken the gem count is expected to be 4.
			Assert.Equal(2 + 2, Player.I.ResourcesHave.gem);
		}

		[Fact]
		public void RemovedObstaclesGoButAFernStays()
		{
			Play(14);
			PathPoint lilyPoint = Obj(7).ObjectPathPoint;
			Finish(7, ActionType.Act_Obst_Remove);
			Finish(8, ActionType.Act_Obst_Remove);
			Assert.Null(Obj(7));
			// Removing the obstacle also frees its path point.
			Assert.False(lilyPoint.IsObstaclePoint);
			// The fern stays on the map with its own type after the remove action.
			Assert.Equal(ObjectType.Obst_Fern01, Obj(8).ObjectType);
		}

		[Fact]
		public void TheWaterlilyPlaysItsLibraryAndTheFernNone()
		{
			Play(14);
			var lily = Obj(7).GetComponent<tk2dSpriteAnimator>();
			Assert.True(lily.Playing);
			// The waterlily's animator plays from the "waterlily" library, while the fern's plays
			// nothing.
			Assert.Equal("waterlily", lily.Library.name);
			Assert.False(Obj(8).GetComponent<tk2dSpriteAnimator>().Playing);
		}

		[Fact]
		public void ADemolishedBuildingBecomesABuildingPlaceWithNothingToBuild()
		{
			Play(5);
			PathPoint point = Obj(3).ObjectPathPoint;
			// Demolishing is refused for objects that are neither houses nor production buildings.
			Assert.Contains("is no house or production building", Example.Program.Run(new[] { "demolish", "2" }));
			Example.Program.Run(new[] { "demolish", "3" });
			// Demolition takes game time; the building then becomes a building place on the same
			// path point.
			RunUntil(() => Obj(3) is BuildingArea);
			Assert.Equal(ObjectType.Obj_BuildingPlace, Obj(3).ObjectType);
			Assert.Same(point, Obj(3).ObjectPathPoint);
			Click(3);
			// A building place left by demolition offers nothing to build, so a click starts no
			// action.
			Assert.Equal(ActionType.Act_None, Obj(3).currentAction_passive);

			Unit worker = ((House)Obj(1)).workers[0];
			// The worker is waited for at home so that demolishing its house destroys it.
			RunUntil(() => worker.isAtHome);
			Example.Program.Run(new[] { "demolish", "1" });
			RunUntil(() => Obj(1) is BuildingArea);
			Engine.Frame(0f);
			// The worker is destroyed on the next frame, and the player's worker count falls to 0.
			Assert.True(worker == null);
			Assert.Equal(0, Player.I.ResourcesHave.worker);
		}

		[Fact]
		public void AnUpgradedHouseKeepsItsWorkersAndAddsTheNewLevels()
		{
			Play(1);
			Unit worker = ((House)Obj(1)).workers[0];
			Finish(1, ActionType.Act_Obj_Upgrade);
			var house = (House)Obj(1);
			Assert.Equal(ObjectType.Obj_House02, house.ObjectType);
			Assert.Same(worker, house.workers[0]);
			// The upgraded house keeps its worker instance and adds one, making 2 workers, while
			// WorkerFullCount counts only the one worker made by the upgrade.
			Assert.Equal(2, house.workers.Count);
			Assert.Equal(2, Player.I.ResourcesHave.worker);
			Assert.Equal(1, Player.I.WorkerFullCount);
			Engine.Run(0.1f);
			// The kept worker is not destroyed along with the old house.
			Assert.True(worker != null);
		}

		[Fact]
		public void AnUpgradedProductionBuildingKeepsItsProduct()
		{
			Play(5);
			Engine.Run(10.1f);
			Obstacle product = ((ProductionBuilding)Obj(3)).product;
			Finish(3, ActionType.Act_Obj_Upgrade);
			var mill = (ProductionBuilding)Obj(3);
			Assert.Equal(ObjectType.Obj_Mill02, mill.ObjectType);
			// The upgraded mill keeps the same product instance, which survives the swap.
			Assert.Same(product, mill.product);
			Engine.Run(0.1f);
			Assert.True(product != null);
		}

		[Fact]
		public void BuildingOnABuildingPlaceMakesItsBuilding()
		{
			Play(1);
			Finish(6, ActionType.Act_Obj_Build);
			Assert.Equal(ObjectType.Obj_Sawmill01, Obj(6).ObjectType);
			// Level 1 starts with 6 wood, so the sawmill build leaves 7.
			Assert.Equal(7, Player.I.ResourcesHave.wood);

			Play(6);
			Finish(4, ActionType.Act_Obj_Build);
			var house = (House)Obj(4);
			Assert.Equal(ObjectType.Obj_HumoristHouse01, house.ObjectType);
			Assert.Equal(1, Player.I.ResourcesHave.humorist);
			Assert.Equal(1, Player.I.HumoristFullCount);
			// Building on the level 6 place makes a humorist house, adds one humorist, and leaves
			// 4 food.
			Assert.Equal(4, Player.I.ResourcesHave.food);
		}

		[Fact]
		public void EachRestorableObjectIsRestoredByItsBuild()
		{
			// Each pair is a level and an object id; the list is grouped by level.
			var restorables = new[] { new[] { 3, 2 }, new[] { 13, 5 }, new[] { 13, 7 }, new[] { 14, 3 }, new[] { 14, 4 }, new[] { 14, 5 }, new[] { 14, 6 },
				new[] { 15, 6 }, new[] { 15, 8 }, new[] { 16, 6 }, new[] { 16, 7 }, new[] { 17, 2 } };
			int level = 0;
			foreach (int[] levelAndId in restorables)
			{
				// A level is loaded only when the level changes, so objects of one level are
				// restored in turn on the same map.
				if (level != levelAndId[0])
				{
					Play(level = levelAndId[0]);
				}
				Finish(levelAndId[1], ActionType.Act_Obj_Build);
				Assert.True(((BaseMapObject)Obj(levelAndId[1])).restored, Obj(levelAndId[1]).ObjectType + " is not restored");
				// A restored object shows a sprite whose name ends in "_restored".
				Assert.EndsWith("_restored", Obj(levelAndId[1]).GetComponent<tk2dBaseSprite>().spriteName);
			}
		}

		/// <summary>
		/// Plays the level, finishes the actions on the object in turn, and gives its state after each.
		/// </summary>
		private static string Grow(int level, int id, params ActionType[] actions)
		{
			Play(level);
			var states = new List<string>();
			foreach (ActionType action in actions)
			{
				Finish(id, action);
				// The private "state" field is read by reflection and turned into its name.
				states.Add(Field<object>(Obj(id), "state").ToString());
			}
			return string.Join(" ", states);
		}

		[Fact]
		public void StagedObjectsGrowAndLightUp()
		{
			Assert.Equal("sprout tree enable", Grow(17, 3, ActionType.Act_Obj_Build, ActionType.Act_Obj_Upgrade, ActionType.Acr_Obj_Enable));
			// On level 18 a second build, not the enable action, lights the tree.
			Assert.Equal("sprout tree enable", Grow(18, 2, ActionType.Act_Obj_Build, ActionType.Act_Obj_Upgrade, ActionType.Act_Obj_Build));
			Assert.Equal("sprout tree", Grow(13, 6, ActionType.Act_Obj_Build, ActionType.Act_Obj_Upgrade));
			Assert.Equal("sprout tree", Grow(6, 10, ActionType.Act_Obj_Build, ActionType.Act_Obj_Upgrade));
		}

		[Fact]
		public void RestoredBeehivesSendTheirBeesAway()
		{
			Play(6);
			BaseObject bees = Obj(3);
			Finish(2, ActionType.Act_Obj_Build);
			// Restoring beehive 2 hides bee object 3 and drops it from the lookup at once, and
			// destroys it within 0.6 s.
			Assert.False(bees.gameObject.activeSelf);
			Assert.Null(Obj(3));
			Engine.Run(0.6f);
			Assert.True(bees == null);
		}

		[Fact]
		public void ARestoredFarmIsWorkedForFood()
		{
			Play(2);
			var farm = (Farm)Obj(6);
			// The farm is restored by the upgrade action, and working it then gives 3 food.
			Finish(6, ActionType.Act_Obj_Upgrade);
			Assert.True(farm.restored);
			Finish(6, ActionType.Act_Obj_Work);
			Assert.Equal(3, Player.I.ResourcesHave.food);
		}
	}
}
