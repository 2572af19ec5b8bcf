/*
 * Tests for the level tutorials: which tutorial the manager makes, the on and off switch, and each
 * level's steps driven by example commands. PlayTutorial runs the commands "press", "wait",
 * "click" and "boost" through the example program, then checks the end state: the step reached,
 * the last step hidden, the UI blocker and time scale matching whether the level ended, and the
 * level timer not paused. The tutorial is looked up anew on each access, so tests see it destroyed
 * or recreated after a switch or a reload.
 */
using UnityEngine;
using Xunit;
using static TimeManagerEngine.Tests.TestGame;

namespace TimeManagerEngine.Tests
{
	public class TutorialTests
	{
		/// <summary>
		/// Found anew on each read, so it gives null once the tutorial object is gone.
		/// </summary>
		private static TutorialImplementation Tutorial
		{
			get { return Object.FindObjectOfType<TutorialImplementation>(); }
		}

		/// <summary>
		/// Plays the level's tutorial with example commands, separated by ';', and checks that it
		/// reached its last step and left the game going on, or stopped at the level's end.
		/// </summary>
		private static void PlayTutorial(int level, string commands, bool finished = true, bool levelEnds = false)
		{
			Play(level);
			// On levels 12, 14 and 19 the first step waits for the boosts, so it is hidden right
			// after Play; on other levels it is already shown.
			bool waitsForTheBoosts = level == 12 || level == 14 || level == 19;
			Assert.NotEqual(waitsForTheBoosts, Tutorial.transform.GetChild(0).gameObject.activeSelf);
			foreach (string command in commands.Split(';'))
			{
				// Each command is split on spaces; a "no button" reply would mean a press named a
				// button the current step does not have.
				string shown = Example.Program.Run(command.Trim().Split(' '));
				Assert.DoesNotContain("no button", shown);
			}
			// currentStep equal to the child count means the last step was passed; one less means
			// the tutorial stopped on its last step, e.g. 5 or 4 for a tutorial of 5 steps.
			Assert.Equal(finished ? Tutorial.transform.childCount : Tutorial.transform.childCount - 1, Tutorial.currentStep);
			Assert.False(Tutorial.transform.GetChild(Tutorial.transform.childCount - 1).gameObject.activeSelf);
			Assert.Equal(levelEnds, GameGUIManager.I.uiBlocker.activeSelf);
			Assert.False(Object.FindObjectOfType<TimerPanel>().PauseTimer);
			// Time scale is 0 when the level has ended and 1 while play goes on.
			Assert.Equal(levelEnds ? 0f : 1f, AppTimer.I.gameTimeScale);
		}

		[Fact]
		public void TheManagerMakesTheLevelsTutorialAndFollowsTheSwitch()
		{
			Start(2);
			Assert.IsType<TutorialImplementation02>(Tutorial);
			// Before the first 1.1 s run the first step is hidden; after it the step shows and
			// blocks map clicks.
			Assert.False(Tutorial.transform.GetChild(0).gameObject.activeSelf);
			Engine.Run(1.1f);
			Assert.True(Tutorial.transform.GetChild(0).gameObject.activeSelf);
			Assert.True(GameGUIManager.I.uiBlocker.activeSelf);
			Assert.Contains("the map is blocked", Example.Program.Run(new[] { "click", "2" }));

			// Switching off removes the tutorial, lifts the blocker and unpauses the timer, and it
			// stays off across a level reload.
			Example.Program.Run(new[] { "tutorial", "off" });
			Assert.Null(Tutorial);
			Assert.False(GameGUIManager.I.uiBlocker.activeSelf);
			Assert.False(Object.FindObjectOfType<TimerPanel>().PauseTimer);
			Example.Program.Run(new[] { "level", "2" });
			Assert.Null(Tutorial);
			Example.Program.Run(new[] { "tutorial", "on" });
			Assert.IsType<TutorialImplementation02>(Tutorial);
			// Level 1 has no tutorial even with the switch on.
			Example.Program.Run(new[] { "level", "1" });
			Assert.Null(Tutorial);
		}

		[Fact]
		public void Tutorial02TakesBuildsRepairsAndUpgrades()
		{
			// This tutorial ends with the level itself, so it stops on its last step with the
			// level complete.
			PlayTutorial(2, "press Food1; wait 12; press Wood; wait 12; press BuildingArea; wait 20; press Food2; wait 15; press Farm; wait 15;" +
				"press Product; press FarmWork; wait 40; press House; wait 15; press OK", false, true);
		}

		[Fact]
		public void Tutorial03WaitsForTheWorkerAndTwoResources()
		{
			PlayTutorial(3, "press Pavilion; wait 10; press Resource1; press Resource2");
		}

		[Fact]
		public void Tutorial04FreezesTimeWhileQueueingAndDequeueing()
		{
			PlayTutorial(4, "press Queue; wait 1; press Queue2; press Dequeue");
		}

		[Fact]
		public void Tutorial06FollowsTheRestoredBuildingsAndTheFood()
		{
			PlayTutorial(6, "press Beehive; wait 15; press HumoristHouse; wait 15; press Sawmill; wait 15; press HumoristOK; wait 15; click 6; click 8; wait 20;" +
				"press Sleepyhead");
			// Finishing this tutorial leaves the sleepyhead's collider enabled.
			Assert.True(Object.FindObjectOfType<Sleepyhead>().GetComponent<SphereCollider>().enabled);
		}

		[Fact]
		public void Tutorial07WaitsForTheMovementBoost()
		{
			PlayTutorial(7, "press Food; wait 0.5; boost MovementSpeed");
		}

		[Fact]
		public void Tutorial08OpensTheMarketAtFourStone()
		{
			PlayTutorial(8, "press OK; click 3; click 4; wait 25; press Market");
		}

		[Fact]
		public void Tutorial09QueuesThreeAndDequeuesOne()
		{
			PlayTutorial(9, "press Queue1; press Queue2; press Queue3; press Dequeue");
			// Dequeue cancels the queued action on object 4.
			Assert.Equal(ActionType.Act_None, Obj(4).currentAction_passive);
		}

		[Fact]
		public void Tutorial10WaitsForTheHall()
		{
			PlayTutorial(10, "press Hall; wait 15");
		}

		[Fact]
		public void Tutorial12ShowsTheBoostsThenTheGremlin()
		{
			PlayTutorial(12, "wait 30; boost MovementSpeed; press GremlinsOK; wait 15; press Tip; press GremlinOK; wait 20");
		}

		[Fact]
		public void Tutorial14And19WaitForTheirBoost()
		{
			// Tutorials 14 and 19 stop on their last step, which waits for the boost.
			PlayTutorial(14, "wait 30; boost WorkSpeed", false);
			PlayTutorial(19, "wait 30; boost MovementSpeed; boost FreezeTime", false);
			// Once hidden by its OK button, the step stays hidden while the boost waits.
			PlayTutorial(14, "wait 31; press OK; wait 1", false);
			PlayTutorial(19, "wait 31; press OK; wait 1", false);
		}
	}
}
