/*
 * Tests for progress that outlasts a level: stars stored per level, game time stopping at a
 * level's end, trophies for made and removed objects, Christmas toys and expert trophies, the
 * all-trophies award and its switch, boost cooldowns and the gremlin. Finish applies an action's
 * result straight through ObjectsManager.HandleWorkFinished without a worker walking there, while
 * "click" commands and RunUntil let workers do the work in game time. ForgetPlayer drops the
 * Player singleton so that the next Player.I reloads what was saved, which checks persistence.
 * Player.I.levelStars is indexed by level minus one.
 */
using System.Collections.Generic;
using Xunit;
using UnityEngine;
using static TimeManagerEngine.Tests.TestGame;

namespace TimeManagerEngine.Tests
{
	public class ProgressTests
	{
		private static string Command(params string[] words)
		{
			return Example.Program.Run(words);
		}

		/// <summary>
		/// A trophy counts as earned only when its slot in the achievements array holds 1.
		/// </summary>
		private static bool Earned(AchievementType type)
		{
			return Player.I.achievements[(int)type] == 1;
		}

		/// <summary>
		/// Level 1's goals: food taken, the wood removed, the sawmill built.
		/// </summary>
		private static void PlayLevelOne()
		{
			// Clicks the food, the wood and the building place, the three goals of level 1, then
			// waits up to 60 s of game time for the level to change.
			Command("click", "4");
			Command("click", "2");
			Command("click", "6");
			RunUntil(() => Player.I.CurrentLevel == 2, 60f);
		}

		[Fact]
		public void ALevelPlayedToItsEndStoresItsStarsAndMovesOn()
		{
			Play(1);
			Click(4);
			// The food goal must reach 2 of 2 before the wood goal is checked at 0 of 1.
			RunUntil(() => Command("show").Contains("task gather_food: 2/2"));
			Assert.Contains("task remove_wood: 0/1", Command("show"));
			Command("click", "2");
			Command("click", "6");
			RunUntil(() => Player.I.CurrentLevel == 2, 60f);
			// Played straight through, level 1 stores 3 stars, and its worker is gone once the
			// next level loads.
			Assert.Equal(3, Player.I.levelStars[0]);
			Assert.Equal(0, Player.I.ResourcesHave.worker);

			// A reloaded player still holds level 2 and the 3 stars, so both were saved.
			ForgetPlayer();
			Assert.Equal(2, Player.I.CurrentLevel);
			Assert.Equal(3, Player.I.levelStars[0]);

			Command("level", "1");
			Engine.Run(70f);
			// After 70 s idle on level 1, the level offers only 2 stars.
			Assert.Equal(2, Player.I.currStarsAmount);
			PlayLevelOne();
			// A replay worth fewer stars keeps the stored 3, so the best result stays.
			Assert.Equal(3, Player.I.levelStars[0]);
			// Lowering the stored stars to 1 shows that a better replay, worth 2 stars, does
			// replace them.
			Player.I.levelStars[0] = 1;
			Command("level", "1");
			Engine.Run(70f);
			PlayLevelOne();
			Assert.Equal(2, Player.I.levelStars[0]);
		}

		[Fact]
		public void PlayStopsAtTheLevelsEndUntilTheNextLevelLoads()
		{
			Play(1);
			PlayLevelOne();
			float gameTime = AppTimer.I.gameTime;
			Engine.Run(5f);
			// Once the level is complete, game time no longer advances.
			Assert.Equal(gameTime, AppTimer.I.gameTime);
			// Clicks on the map are answered with a notice while the level waits to be left.
			Assert.Contains("the level is complete", Command("click", "5"));
			Assert.Contains("level complete", Command("show"));

			Command("level", "5");
			Engine.Run(1.1f);
			// Loading another level lifts the UI blocker, and game time runs again after the 1.1 s
			// start.
			Assert.False(GameGUIManager.I.uiBlocker.activeSelf);
			Assert.True(AppTimer.I.gameTime > gameTime);
		}

		[Fact]
		public void MadeAndRemovedObjectsEarnTheirTrophiesOnce()
		{
			Play(1);
			// One short of 50, so the upgrade that adds a worker must earn the Worker trophy.
			Player.I.WorkerFullCount = 49;
			Finish(2, ActionType.Act_Obst_Remove);
			Finish(3, ActionType.Act_Obst_Remove);
			Finish(6, ActionType.Act_Obj_Build);
			Finish(1, ActionType.Act_Obj_Upgrade);
			Assert.True(Earned(AchievementType.Sinker) && Earned(AchievementType.Builder) && Earned(AchievementType.Worker));
			// earnedList keeps the order in which the trophies were earned.
			Assert.Equal(new[] { AchievementType.Sinker, AchievementType.Builder, AchievementType.Worker }, AchievementManager.I.earnedList);

			var panel = AchievementManager.I.panel;
			// The panel shows the first queued title on the next frame, keeps it past 2 s, and by
			// 3.1 s has moved to a later one.
			Engine.Frame(0f);
			Assert.Equal("achievements_txt_goal01_name", panel.title);
			Engine.Run(2f);
			Assert.Equal("achievements_txt_goal01_name", panel.title);
			Engine.Run(1.1f);
			Assert.Equal("achievements_txt_goal03_name", panel.title);

			Command("level", "6");
			// Both counts are set one short of 50, so building the humorist house and the wizard
			// building on level 6 earns both trophies.
			Player.I.HumoristFullCount = 49;
			Player.I.WizardFullCount = 49;
			Finish(4, ActionType.Act_Obj_Build);
			Finish(6, ActionType.Act_Obj_Build);
			Assert.True(Earned(AchievementType.Humourist) && Earned(AchievementType.Wizard50));

			Command("level", "18");
			Finish(2, ActionType.Act_Obj_Build);
			Finish(2, ActionType.Act_Obj_Upgrade);
			// On level 18 building and upgrading object 2 are not enough; only the enable action
			// earns ChristmasTree.
			Assert.False(Earned(AchievementType.ChristmasTree));
			Finish(2, ActionType.Acr_Obj_Enable);
			Assert.True(Earned(AchievementType.ChristmasTree));
			ForgetPlayer();
			// After a reload both trophies are still earned, so they were saved.
			Assert.True(Earned(AchievementType.ChristmasTree) && Earned(AchievementType.Worker));
		}

		[Fact]
		public void LevelsGiveChristmasToysAndExpertTrophies()
		{
			Start();
			// Levels 6 to 12 each hold one ChristmasBall, and the toy trophies are consecutive in
			// the enum, so level 6 earns FirstChristmasToy and level 12 earns FirstChristmasToy +
			// 6.
			for (int level = 6; level <= 12; level++)
			{
				Command("level", level.ToString());
				var ball = (ChristmasBall)ObjectsManager.I.objectsList.Find(a => a is ChristmasBall);
				Finish(ball.ObjectID, ActionType.Act_Obj_Build);
				Finish(ball.ObjectID, ActionType.Act_Obj_Upgrade);
				Assert.True(Earned(AchievementType.FirstChristmasToy + level - 6));
			}
			// Exactly 7 slots hold 1, so nothing besides the toys was earned along the way.
			Assert.Equal(7, System.Array.FindAll(Player.I.achievements, a => a == 1).Length);

			// With levels 2 to 4 at 3 stars, level 5 set to 3 and level 1 finished, Expert01 is
			// earned but not yet Expert02.
			for (int i = 1; i <= 3; i++)
			{
				Player.I.levelStars[i] = 3;
			}
			FinishLevelOne(() => Player.I.levelStars[4] = 3);
			Assert.True(Earned(AchievementType.Expert01));
			Assert.False(Earned(AchievementType.Expert02));
			// Indices 5 to 18 are levels 6 to 19, so every level but the first now has 3 stars.
			for (int i = 5; i < 19; i++)
			{
				Player.I.levelStars[i] = 3;
			}
			// Level 1's stars are cleared just before its last goal, so the expert trophies depend
			// on the stars that finishing the level writes.
			FinishLevelOne(() => Player.I.levelStars[0] = 0);
			Assert.True(Earned(AchievementType.Expert02) && Earned(AchievementType.Expert03));
		}

		/// <summary>
		/// Loads level 1 and meets its goals, the last one after the given change.
		/// </summary>
		private static void FinishLevelOne(System.Action beforeTheLastGoal)
		{
			Command("level", "1");
			// Finish applies each goal at once, so no game time passes on this level.
			Finish(4, ActionType.Act_Res_Take);
			Finish(2, ActionType.Act_Obst_Remove);
			beforeTheLastGoal();
			Finish(6, ActionType.Act_Obj_Build);
		}

		[Fact]
		public void AllTrophiesComeWithTheTwentiethAndNoneWhenTrophiesAreOff()
		{
			Play(1);
			// Every trophy of the first 19 slots except Sinker is marked, along with
			// ChristmasTree, so removing an obstacle earns the last one and with it AllTrophies.
			for (int i = 0; i < 19; i++)
			{
				Player.I.achievements[i] = i == (int)AchievementType.Sinker ? 0 : 1;
			}
			Player.I.achievements[(int)AchievementType.ChristmasTree] = 1;
			Finish(2, ActionType.Act_Obst_Remove);
			Assert.True(Earned(AchievementType.AllTrophies));

			Play(1);
			// With the trophies switch off, even the first obstacle removal earns nothing.
			ProjectSettings.I.isTrophiesEnabled = false;
			Command("level", "1");
			Finish(2, ActionType.Act_Obst_Remove);
			Assert.False(Earned(AchievementType.Sinker));
			ProjectSettings.I.isTrophiesEnabled = true;
		}

		[Fact]
		public void BoostsWaitForTheirCooldownAndWorkWhileActive()
		{
			Play(1);
			BoostsManager boosts = BoostsManager.I;
			var used = new List<BoostsManager.BoostType>();
			// Collects every boost the manager reports as used.
			boosts.event_boostUsed += used.Add;
			// Right after the start the boost is still cooling down, so the request is ignored and
			// the coefficient stays 1.
			Command("boost", "MovementSpeed");
			Assert.Empty(used);
			Assert.Equal(1f, boosts.MovementSpeedCoeff);

			RunUntil(() => boosts.boosts[BoostsManager.BoostType.MovementSpeed].isReadyToUse);
			// The first use becomes possible after about 30 s of game time.
			Assert.InRange(AppTimer.I.gameTime, 30f, 30.2f);
			Command("boost", "MovementSpeed");
			Command("boost", "WorkSpeed");
			Command("boost", "FreezeTime");
			Assert.Equal(3, used.Count);
			Assert.True(boosts.MovementSpeedCoeff > 1f && boosts.WorkSpeedCoeff > 1f);
			// The first use of each boost earns its own trophy.
			Assert.True(Earned(AchievementType.Pupil) && Earned(AchievementType.Boatman) && Earned(AchievementType.TimeMasters));
			// While FreezeTime is active the level timer does not move for 5 s.
			float levelTime = Object.FindObjectOfType<TimerPanel>().levelTime;
			Engine.Run(5f);
			Assert.Equal(levelTime, Object.FindObjectOfType<TimerPanel>().levelTime);

			// About 10 s after use the movement boost has ended and its coefficient is back to 1.
			Engine.Run(5.1f);
			Assert.Equal(1f, boosts.MovementSpeedCoeff);
			// A second request right after is ignored, because the 30 s cooldown starts again.
			Command("boost", "MovementSpeed");
			Assert.Equal(3, used.Count);
			Engine.Run(30f);
			Assert.True(boosts.boosts[BoostsManager.BoostType.MovementSpeed].isReadyToUse);
		}

		[Fact]
		public void AGremlinAppearsAndAWorkerRemovesIt()
		{
			Play(12);
			// One short of 100, so removing this gremlin earns Gremlin100.
			Player.I.GremlinFullCount = 99;
			Gremlin created = null;
			int destroyed = 0;
			EnemyManager.I.gremlinWasCreated_event += a => created = a;
			EnemyManager.I.gremlinWasDestroied_event += () => destroyed++;
			// On level 12 the first gremlin appears between 44.7 s and 45 s of running.
			Engine.Run(44.7f);
			Assert.Null(created);
			Engine.Run(0.3f);
			Assert.NotNull(created);
			// Clicking the gremlin sends a worker to remove it.
			Click(created.ObjectID);
			RunUntil(() => destroyed == 1);
			Assert.Equal(100, Player.I.GremlinFullCount);
			Assert.True(Earned(AchievementType.Gremlin100));
			// The gremlin object is destroyed only on the frame after the removal event.
			Engine.Frame(0f);
			Assert.True(created == null);
		}
	}
}
