/*
 * Tests the action queue in played levels. Each test loads a level with Play, clicks map objects
 * by number with Click, and advances frames with Engine.Run or RunUntil. It then checks worker and
 * wood counts on Player, checkmark children, and the queue's two lists.
 */
using UnityEngine;
using Xunit;
using static TimeManagerEngine.Tests.TestGame;

namespace TimeManagerEngine.Tests
{
	public class ActionTests
	{
		private static ActionsQueueManager Queue
		{
			get { return ActionsQueueManager.I; }
		}

		[Fact]
		public void AClickedObstacleIsClearedByAWorkerWhoWalksHome()
		{
			Play(1);
			var house = (House)Obj(1);
			Unit worker = house.workers[0];
			// Clicking Obj(2) gives it a checkmark child, sends the worker away from home and
			// takes the only free worker, so the count drops to 0.
			Click(2);
			BaseObject wood = Obj(2);
			Assert.True(HasChild(wood, "checkmark(Clone)"));
			Assert.False(worker.isAtHome);
			Assert.Equal(0, Player.I.ResourcesHave.worker);

			RunUntil(() => worker.currentAnimation == "Hammer");
			// A zero-length frame raises frameCount but not Time.time, so anything waiting only
			// for the next frame runs before the checkmark is checked.
			Engine.Frame(0f);
			Assert.False(HasChild(wood, "checkmark(Clone)"));
			Engine.Run(2.5f);
			Assert.NotNull(Obj(2));
			// The obstacle still stands after 2.5 s of hammering and must be gone within one more
			// second, with wood at 7.
			RunUntil(() => Obj(2) == null, 1f);
			Assert.Equal(7, Player.I.ResourcesHave.wood);
			Engine.Run(0.2f);
			Assert.True(wood == null);
			Assert.False(worker.isAtHome);
			// The worker count returns to 1 only once the worker is home, not when the obstacle
			// disappears.
			RunUntil(() => worker.isAtHome);
			Assert.Equal(1, Player.I.ResourcesHave.worker);
			Assert.Equal(7, Player.I.ResourcesHave.wood);
		}

		[Fact]
		public void AQueuedActionIsChargedAtOnceAndRefundedWhenClickedAgain()
		{
			Play(1);
			Click(2);
			// With the only worker busy, this click queues the action and takes 1 wood at once (6
			// to 5); clicking again refunds it (5 to 6).
			Click(7);
			Assert.Equal(5, Player.I.ResourcesHave.wood);
			Assert.Equal(ActionType.Act_Obst_Remove, Obj(7).currentAction_passive);
			Click(7);
			Assert.Equal(6, Player.I.ResourcesHave.wood);
			Assert.Equal(ActionType.Act_None, Obj(7).currentAction_passive);
			Assert.False(HasChild(Obj(7), "checkmark(Clone)"));
			Assert.Single(Queue.actionsInProgress);
			Assert.Empty(Queue.actionsQueue);
		}

		[Fact]
		public void TheNearestHouseByPathSendsTheWorker()
		{
			Play(19);
			Click(9);
			// Neither Obj(1) nor Obj(6) may send the worker; each keeps two workers at home.
			Assert.Equal(2, ((House)Obj(1)).workers.FindAll(a => a.isAtHome).Count);
			Assert.Equal(2, ((House)Obj(6)).workers.FindAll(a => a.isAtHome).Count);
		}

		[Fact]
		public void TheQueueTakesOneActionATargetAndTenAtMost()
		{
			Play(18);
			// With no free workers, nothing starts, so every accepted action stays in
			// actionsQueue.
			Player.I.ResourcesHave.worker = 0;
			foreach (BaseObject obj in ObjectsManager.I.objectsList)
			{
				Queue.AddAction(ActionType.Act_Obst_Remove, obj);
			}
			// A second action for the same target is refused, and the queue holds
			// MaxActionsInQueue.
			Queue.AddAction(ActionType.Act_Obst_Remove, Obj(1));
			Assert.Equal(ActionsQueueManager.MaxActionsInQueue, Queue.actionsQueue.Count);
			// Obj(11) is expected to get no passive action, because its action is refused.
			Assert.Equal(ActionType.Act_None, Obj(11).currentAction_passive);
		}

		[Fact]
		public void AnActionNeedingTwoWorkersWaitsUntilTwoAreFree()
		{
			Play(4);
			Click(2);
			Click(5);
			Engine.Run(3f);
			// After 3 s, one worker is free, but the two-worker action still waits in the queue.
			Assert.Single(Queue.actionsQueue);
			Assert.Equal(1, Player.I.ResourcesHave.worker);
			RunUntil(() => Queue.actionsQueue.Count == 0);
			Assert.Equal(2, Queue.actionsInProgress[0].usedWorkers.Count);
			Assert.Equal(2, ((BaseMapObject)Obj(5)).neededWorkers);
			Assert.All(((House)Obj(1)).workers, a => Assert.Equal(ActionType.Act_Obst_Remove, a.currentAction));
		}
	}
}
